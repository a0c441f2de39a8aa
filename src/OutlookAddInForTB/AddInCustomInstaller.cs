/*
 * Runs as a setup-time installer hook that is found through RunInstaller. After the standard
 * install it compares the stored add-in version setting with the running assembly's version, and
 * calls Upgrade on the settings when the two differ.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration.Install;
using System.Reflection;

namespace OutlookAddInForTB
{
    [RunInstaller(true)]
    public partial class AddInCustomInstaller : Installer
    {
        public AddInCustomInstaller()
        {
            InitializeComponent();
        }

        private void UpgradeVersion()
        {
            Assembly curAssembly = Assembly.GetExecutingAssembly();
            System.Version curVersion = curAssembly.GetName().Version;
            if (Properties.Settings.Default.AddInVersion != curVersion.ToString())
            {
                Properties.Settings.Default.Upgrade();
            }
        }

        public override void Install(System.Collections.IDictionary stateSaver)
        {
            base.Install(stateSaver);
            UpgradeVersion();
        }
    }
}
