using System;
using System.Diagnostics;
using System.Drawing;
using System.Net;
using System.Reflection;
using System.Deployment.Application;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Outlook = Microsoft.Office.Interop.Outlook;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Win32;
using OutlookAddInForTB.Properties;
using OutlookAddInForTB.Utils;
using SelleNo.Outlook;
using Exception = System.Exception;

namespace OutlookAddInForTB
{
    [Microsoft.VisualStudio.Tools.Applications.Runtime.StartupObject(0)]
    [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
    public sealed partial class TBOutlookAddin : Microsoft.Office.Tools.Outlook.OutlookAddInBase
    {
        #region Product Subtypes
        // Spesific product that this add-in currently running with
        public enum Product { SelleNo, PRINOZA };
        public static Product ActiveProduct
        {
            get
            {
                Product retProduct = Product.SelleNo;

                try
                {
                    UriBuilder uri = new UriBuilder(Settings.Default.SitePath);

                    // The scheme of SelleNo are only http or https
                    // So if we have other protocol - then this is PRINOZA product
                    if (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps)
                    {
                        retProduct = Product.PRINOZA;
                    }
                }
                catch (Exception exp)
                {
                    TBOutlookAddInErrors.WriteToLog(exp);
                }

                return retProduct;
            }
        }
        #endregion

        #region Properties
        private Version OutlookVersion
        {
            get
            {
                if (Application.Version.StartsWith("12"))
                {
                    return Version.Outlook2007;
                }
                else if (Application.Version.StartsWith("14"))
                {
                    return Version.Outlook2010;
                }
                else if (Application.Version.StartsWith("15"))
                {
                    return Version.Outlook2013;
                }
                else if (Application.Version.StartsWith("16"))
                {
                    return Version.Outlook2016;
                }
                return Version.UnSupportedVersion;
            }
        }

        public static string TBAddInVersion
        {
            get
            {
                string version;
                if (ApplicationDeployment.IsNetworkDeployed)
                {
                    version = ApplicationDeployment.CurrentDeployment.CurrentVersion.ToString();
                }
                else
                {
                    Assembly assembly = Assembly.GetExecutingAssembly();
                    version = assembly.GetName().Version.ToString();
                }
                return version;
            }
        }

        internal static string BrandName
        {
            get { return "SelleNo"; }
        }

        // Set by the booking dialog for the mail being filed
        internal int PaxFileNumber { get; set; }

        internal bool IsPaxFileCompleted { get; set; }

        internal string FormData
        {
            get
            {
                return string.Join("|", new[] { PaxFileNumber.ToString(), IsPaxFileCompleted.ToString() });
            }
        }
        #endregion

        #region Private Methods

        #region Customize Tools bar
        // Id of Office's built-in Tools menu
        private const int ToolsMenuId = 30007;
        private const string cbSelleNoOptionsMenuButtonTag = "SelleNoOptionsMenuButton";
        // Kept so that the button's Click event lives as long as the add-in
        private CommandBarButton cbSelleNoOptionsMenuButton;

        private void CustomizeToolsMenuBar()
        {
            //Remove existing menu item
            RemoveMenuItem(Application.ActiveExplorer().CommandBars.ActiveMenuBar,
                                MsoControlType.msoControlButton, missing,
                                cbSelleNoOptionsMenuButtonTag, true, true);

            // Create new menu item
            AddSelleNoOptionsMenuItem();
        }

        private static void RemoveMenuItem(CommandBar commandBar, MsoControlType controlType, object id, object tag, object visible, object recursive)
        {
            bool controlAlreadyDeleted = false;
            while (!controlAlreadyDeleted)
            {
                CommandBarButton control =
                    (CommandBarButton)commandBar.FindControl(controlType, id, tag, visible, recursive);

                if (control != null)
                {
                    control.Delete(true);
                }
                else
                {
                    controlAlreadyDeleted = true;
                }
            }
        }

        private void AddSelleNoOptionsMenuItem()
        {
            var toolsMenu = (CommandBarPopup)ThisExplorer.CommandBars.ActiveMenuBar.FindControl(
                MsoControlType.msoControlPopup, ToolsMenuId, missing, missing, missing);
            cbSelleNoOptionsMenuButton = (CommandBarButton)toolsMenu.Controls.Add(
                MsoControlType.msoControlButton, missing, missing, missing, true);
            cbSelleNoOptionsMenuButton.Caption = BrandName + " Options";
            cbSelleNoOptionsMenuButton.Tag = cbSelleNoOptionsMenuButtonTag;
            cbSelleNoOptionsMenuButton.Click += cbSelleNoOptionsMenuItem_Click;
        }

        #endregion

        #region Options Window
        // Event callback for the MenuItem under the Tools Menu
        // Callback shows the Options Dialog Box
        private void cbSelleNoOptionsMenuItem_Click(CommandBarButton ctrl, ref bool canceldefault)
        {
            using (var form = new ConfigurationOptionsForm())
            {
                form.ShowDialog();
            }
        }
        #endregion

        #region View In SelleNo Button Clicked
        private MailItem mailItem;

        internal void ViewInSelleNoButton_Click(IRibbonControl control)
        {
            try
            {
                CheckStoredConfigOptions();
                AuthenticateStoredConfigOptions();

                mailItem = GetMailItemFromControl(control);
                Process p = new Process();
                p.StartInfo.FileName = GetDefaultBrowser();
                p.StartInfo.Arguments = GetEncryptedDeepLinkToPaxfile();
                p.Start();
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, BrandName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                TBOutlookAddInErrors.WriteToLog(exc);
            }
        }

        private string GetEncryptedDeepLinkToPaxfile()
        {
            string email = Settings.Default.Username;
            string password = Cryptography.Decrypt(Settings.Default.Password);
            if (!int.TryParse(GetBookingNumberFromSubject(), out int paxfileNumber))
                throw new OutlookAddInException("The mail's subject holds no booking number (Booking# N).", true);
            string requestParams;

            using (IExternalService externalSvc = ExternalServiceFactory.Create(Product.SelleNo, Settings.Default.SitePath))
            {
                requestParams = externalSvc.GetPaxfilePageUrlParams(email, password, paxfileNumber);
            }
            var sitePath = Settings.Default.SitePath.TrimEnd('/');
            return sitePath + "/ui_net/Booking/PaxFile/PaxFileView.aspx?" + requestParams;
        }


        internal MailItem GetMailItemFromControl(IRibbonControl control)
        {
            if (control == null)
                return null;
            object item = control.Context;
            if (item is Inspector)
            {
                return (item as Inspector).CurrentItem as MailItem;
            }
            else
            {
                object selection = Globals.TBOutlookAddin.Application.ActiveExplorer().Selection;
                if (selection == null)
                    return null;

                Outlook.Selection outlookSelection = selection as Outlook.Selection;
                if (outlookSelection == null || !(outlookSelection.Count > 0))
                    return null;

                object oitem = outlookSelection[1];
                return oitem as MailItem;
            }
        }

        #endregion

        #region Add To Booking Button Pressed

        internal void AddToBooking(IRibbonControl control)
        {
            mailItem = GetMailItemFromControl(control);
            if (mailItem == null)
            {
                return;
            }

            string origBookingNumber = GetBookingNumberFromSubject();
            int bookingNumber;
            int.TryParse(origBookingNumber, out bookingNumber);
            PaxFileNumber = bookingNumber;

            var addToBookingForm = new AddToBookingForm();
            var result = addToBookingForm.ShowDialog();
            if (result == DialogResult.OK)
            {
                string originalSubject = mailItem.Subject;
                try
                {
                    SaveMessageFile(control, origBookingNumber);
                }
                catch (OutlookAddInException outlookExc)
                {
                    mailItem.Subject = originalSubject;
                    mailItem.Save();
                    if (control.Id == "SendAndAddButton")
                    {
                        DialogResult sendResult = MessageBox.Show(
                            string.Format("{0}\nWould you like to send the mail anyway?", outlookExc.Message),
                            BrandName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                        if (sendResult == DialogResult.Yes)
                        {
                            mailItem.Send();
                        }
                    }
                    else
                    {
                        MessageBox.Show(outlookExc.Message, BrandName, MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                    }
                    TBOutlookAddInErrors.WriteToLog(outlookExc);
                }
                catch (System.Net.WebException)
                {
                    mailItem.Subject = originalSubject;
                    mailItem.Save();
                    throw new OutlookAddInException("Attachment file is too large or upload failed.", true);
                }
                catch (Exception exc)
                {
                    MessageBox.Show(exc.Message, BrandName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    TBOutlookAddInErrors.WriteToLog(exc);
                }
            }
        }

        private string GetBookingNumberFromSubject()
        {
            if (mailItem.Subject != null)
            {
                var regularExpression =
                new Regex(@"Booking# (?<BookingNumberStr>\d+)", RegexOptions.IgnoreCase);
                // Check for a match against the mail item's subject
                Match result = regularExpression.Match(mailItem.Subject);

                if (result.Success)
                {
                    return result.Groups["BookingNumberStr"].Captures[0].Value;
                }
            }
            return string.Empty;
        }

        private void SaveMessageFile(IRibbonControl control, string origBookingNumber)
        {
            UpdateMessageSubject(origBookingNumber, PaxFileNumber);
            foreach (Outlook.Attachment attachment in mailItem.Attachments)
            {
                if (attachment.Size > 15728640) // 15 MB
                {
                    throw new OutlookAddInException("Attachment too large (limit 15 MB).", true);
                }
            }

            using (IExternalService externalSvc = ExternalServiceFactory.Create(ActiveProduct, Settings.Default.SitePath))
            {
                externalSvc.AddMessageFileToPaxfileSvc(Settings.Default.Username, Cryptography.Decrypt(Settings.Default.Password),
                        Settings.Default.SitePath, PaxFileNumber, IsPaxFileCompleted, mailItem);
            }
            if (control.Id == "SendAndAddButton")
            {
                mailItem.Send();
            }
            else
            {
                mailItem.Save();
                mailItem.Close(OlInspectorClose.olSave);
            }
            MessageBox.Show("Mail was successfuly attached to booking.", BrandName, MessageBoxButtons.OK,
                MessageBoxIcon.Information);
        }

        private void UpdateMessageSubject(string currentBookingNumber, int newBookingNumber)
        {
            if (mailItem.Subject == null)
            {
                // Message is not saved yet. We need to save the message to get the subject
                mailItem.Save();
            }
            if (currentBookingNumber != string.Empty)
            {
                // Remove the old bookingNumber, add the new BookingNumber
                mailItem.Subject = new Regex("(Booking# )" + currentBookingNumber, RegexOptions.IgnoreCase)
                    .Replace(mailItem.Subject, "${1}" + newBookingNumber, 1);
            }
            else
            {
                // Append the filenumber to the subject
                string newBkgNumberText = $" [Booking# {newBookingNumber}]";
                mailItem.Subject = mailItem.Subject == null
                                    ? newBkgNumberText
                                    : mailItem.Subject.Insert(mailItem.Subject.Length, newBkgNumberText);
            }
            mailItem.Save();
            mailItem.Close(OlInspectorClose.olSave);
            mailItem.Display(false);
            mailItem.Close(OlInspectorClose.olSave);
        }

        private void ResolveRecipients(Recipients recips)
        {
            if (recips == null)
            {
                throw new ArgumentNullException();
            }
            if (!(recips.ResolveAll()))
            {
                for (int i = recips.Count; i > 0; i--)
                {
                    if (!(recips[i].Resolve()))
                    {
                        SelectNamesDialog namesDialog =
                        Application.Session.GetSelectNamesDialog();
                        namesDialog.Recipients.Add(recips[i].Name);
                        namesDialog.NumberOfRecipientSelectors =
                        OlRecipientSelectors.olShowTo;
                        namesDialog.AllowMultipleSelection = false;
                        namesDialog.Display();
                        if (!namesDialog.Recipients.ResolveAll())
                        {
                            recips.Remove(i);
                        }
                        else
                        {
                            recips.Remove(i);
                            recips.Add(namesDialog.Recipients[1].Address);
                        }
                    }
                }
            }
        }
        #endregion

        #region Settings helper methods
        internal bool AreConfigurationDetailsSaved()
        {
            // Reload the stored settings into memory before reading them
            Settings.Default.Reload();
            // If the settings have not been saved, the users need to set them first.
            return !string.IsNullOrWhiteSpace(Settings.Default.Username) && !string.IsNullOrWhiteSpace(Settings.Default.Password) && !string.IsNullOrWhiteSpace(Settings.Default.SitePath);
        }

        internal void CheckStoredConfigOptions()
        {
            if (!AreConfigurationDetailsSaved())
            {
                switch (OutlookVersion)
                {
                    case Version.Outlook2007:
                        throw new OutlookAddInException(TBOutlookAddInErrors.WrongConnectionDetailsForOutlook2007, true);
                    case Version.Outlook2010:
                    case Version.Outlook2013:
                    case Version.Outlook2016:
                        throw new OutlookAddInException(TBOutlookAddInErrors.WrongConnectionDetailsForOutlook2010, true);
                    default:
                        // Unsupported Version
                        throw new OutlookAddInException("SelleNo Add-in for outlook requires Outlook 2007 or higher version.", false);
                }
            }
        }

        internal void AuthenticateStoredConfigOptions()
        {
            Settings.Default.Reload();
            bool authenticated;
            using (IExternalService externalSvc = ExternalServiceFactory.Create(ActiveProduct, Settings.Default.SitePath))
            {
                authenticated = externalSvc.VerifySettingsSvc(Settings.Default.Username, Cryptography.Decrypt(Settings.Default.Password));
            }
            if (!authenticated)
            {
                throw new OutlookAddInException("Wrong user name / password", true);
            }
        }

        private string GetRegistryValue(RegistryKey regKey, string subKeyName, string valueName)
        {
            string returnValue = string.Empty;
            RegistryKey registryKey = null;
            try
            {
                registryKey = regKey.OpenSubKey(subKeyName, false);
                if (registryKey != null)
                {
                    returnValue = registryKey.GetValue(valueName, string.Empty).ToString();
                }
            }
            finally
            {
                if (registryKey != null)
                {
                    registryKey.Close();
                }
            }
            return returnValue;
        }

        private string GetDefaultBrowser()
        {
            string browser = GetDefaultBrowserPath();
            if (string.IsNullOrEmpty(browser))
            {
                throw new ArgumentNullException("Default browser not set or inaccessible.");
            }

            // Only get the exe with its path if it ends with it
            if (!string.IsNullOrEmpty(browser))
            {
                browser = browser.ToLower().Replace("\"", string.Empty);
                if (!browser.EndsWith("exe") && browser.Contains(".exe"))
                {
                    // Get only the exe including its path
                    browser = browser.Substring(0, browser.LastIndexOf(".exe", StringComparison.Ordinal) + 4);
                }
            }

            return browser;
        }

        private string GetDefaultBrowserPath()
        {
            // First try using the value under HTTP if the user has explicitly set the default browser.
            string defaultPath = GetRegistryValue(Registry.ClassesRoot, @"HTTP\shell\open\command", null);
            if (!string.IsNullOrEmpty(defaultPath))
            {
                return defaultPath;
            }

            // Check if the user has assigned any themes to the default application etc.
            // as this may override the Default browser path.
            defaultPath = GetRegistryValue(Registry.CurrentUser,
                                                         @"Software\Microsoft\Windows\Shell\Associations\UrlAssociations\http\UserChoice",
                                                         "Progid");

            //if the progid is not null or empty, this is the value we are interested in.
            if (!string.IsNullOrEmpty(defaultPath))
            {
                string progid = defaultPath + @"\shell\open\command";
                defaultPath = GetRegistryValue(Registry.ClassesRoot, progid, null);
                if (!string.IsNullOrEmpty(defaultPath))
                {
                    return defaultPath;
                }
            }

            defaultPath = Environment.GetEnvironmentVariable("BROWSER");
            if (!string.IsNullOrEmpty(defaultPath))
            {
                return defaultPath;
            }

            return string.Empty;
        }

        private string GetPRINOZADllPath()
        {
            string prinozaPath = Settings.Default.PrinozaDllPath;
            if (prinozaPath == string.Empty)
            {
                // Try to get it from the registry
                prinozaPath = GetRegistryValue(Registry.CurrentUser, @"Software\Gal-Or\Gilboa\Directories", "TemplatesDir");
                if (!string.IsNullOrEmpty(prinozaPath))
                {
                    prinozaPath = prinozaPath.Substring(0, prinozaPath.LastIndexOf("\\", StringComparison.Ordinal));
                }
            }
            return prinozaPath;
        }

        private string GetPRINOZAEmailsDir()
        {
            string prinozaEmailDirPath = Settings.Default.SitePath;
            if (prinozaEmailDirPath == string.Empty)
            {
                // Try to get it from the registry
                prinozaEmailDirPath = GetRegistryValue(Registry.CurrentUser, @"Software\Gal-Or\Gilboa\Directories", "DataDir");
                if (!string.IsNullOrEmpty(prinozaEmailDirPath))
                {
                    prinozaEmailDirPath += @"\mails";
                }
            }
            return prinozaEmailDirPath;
        }
        #endregion

        #region Ribbon XML Extended UI support
        protected override IRibbonExtensibility CreateRibbonExtensibilityObject()
        {
            return new RibbonsUI();
        }
        #endregion
        #endregion

        #region Internal methods
        private void SupportLatestTLS()
        {
            try
            {
                // Use every protocol from Tls up to Tls13 if it is possible
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls |
                                                       SecurityProtocolType.Tls11 |
                                                       SecurityProtocolType.Tls12 |
                                                       SecurityProtocolType.Tls13;
            }
            catch (NotSupportedException)
            {
                // Check if Tls 1.2 is supported
                try
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls |
                                                           SecurityProtocolType.Tls11 |
                                                           SecurityProtocolType.Tls12;
                }
                catch (NotSupportedException)
                {
                    // Check if Tls 1.1 is supported
                    try
                    {
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11;
                    }
                    catch (NotSupportedException)
                    {
                        // Support Tls only - At least we have to have this supported...
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls;
                    }
                }
            }
        }
        #endregion

        #region Event Handlers
        private void ThisAddIn_Startup(object sender, EventArgs e)
        {
            try
            {
                SupportLatestTLS();
                // In case the server has passed the authentication requirement
                // We need to define a default proxy
                System.Net.WebRequest.DefaultWebProxy = System.Net.WebRequest.GetSystemWebProxy();
                System.Net.WebRequest.DefaultWebProxy.Credentials = System.Net.CredentialCache.DefaultNetworkCredentials;
                if (Settings.Default.UpgradeRequired)
                {
                    // Get the existing settings from the previous version
                    Settings.Default.Upgrade();
                    // Load the settings upgraded from the previous version
                    Settings.Default.Reload();
                    Settings.Default.UpgradeRequired = false;
                    Settings.Default.AddInVersion = TBAddInVersion;
                    Settings.Default.SitePath = GetPRINOZAEmailsDir();
                    Settings.Default.PrinozaDllPath = GetPRINOZADllPath();
                    Settings.Default.Save();
                    // Load Upgraded Settings to make sure we have the right values
                    // loaded in to memory
                    Settings.Default.Reload();
                    var form = new ConfigurationOptionsForm();
                    form.ShowDialog();
                }

                // Add the PRINOZA64bit folder to the PATH
                // We need to put the PRINOZA path in the PATH environment variable
                // Otherwise the addin will work only if PRINOZA64bit folder is in the outlook installation folder
                Environment.SetEnvironmentVariable("PATH", Environment.GetEnvironmentVariable("PATH") + ";" + Settings.Default.PrinozaDllPath + @";");

                // Doesn't need to track the inspector because it's a ribbon control
                // and doesn't need to recreate controls for new windows
                ThisExplorer = Application.ActiveExplorer();
                
                if (ThisExplorer != null)
                {
                    CustomizeToolsMenuBar();
                }
            }
            catch (OutlookAddInException exc)
            {
                MessageBox.Show(exc.Message, BrandName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
               TBOutlookAddInErrors.WriteToLog(exc);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, BrandName, MessageBoxButtons.OK, MessageBoxIcon.Error);
               TBOutlookAddInErrors.WriteToLog(exc);
            }
        }

        private void ThisAddIn_Shutdown(object sender, EventArgs e)
        {
        }
        #endregion

        #region VSTO generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InternalStartup()
        {
            Startup += ThisAddIn_Startup;
            Shutdown += ThisAddIn_Shutdown;
        }
        #endregion

        #region VSTO designer code
        internal Microsoft.Office.Tools.CustomTaskPaneCollection CustomTaskPanes;
        private object missing;
        internal Outlook.Application Application;
        private Outlook.Explorer ThisExplorer;

        [DebuggerNonUserCode]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public TBOutlookAddin(Microsoft.Office.Tools.Outlook.Factory factory, IServiceProvider serviceProvider)
            : base(factory, serviceProvider, "AddIn", "ThisAddIn")
        {
            missing = Type.Missing;
            Globals.Factory = factory;
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "15.0.0.0")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected override void Initialize()
        {
            base.Initialize();
            Application = GetHostItem<Outlook.Application>(typeof(Outlook.Application), "Application");
            Globals.TBOutlookAddin = this;
            System.Windows.Forms.Application.EnableVisualStyles();
            InitializeCachedData();
            InitializeControls();
            InitializeComponents();
            InitializeData();
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "15.0.0.0")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected override void FinishInitialization()
        {
            InternalStartup();
            OnStartup();
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "15.0.0.0")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected override void InitializeDataBindings()
        {
            BeginInitialization();
            BindToData();
            EndInitialization();
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "15.0.0.0")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private void InitializeCachedData()
        {
            if (DataHost == null)
            {
                return;
            }
            if (DataHost.IsCacheInitialized)
            {
                DataHost.FillCachedData(this);
            }
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "15.0.0.0")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private void InitializeData()
        {
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "15.0.0.0")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private void BindToData()
        {
        }

        [DebuggerNonUserCode]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        private void StartCaching(string MemberName)
        {
            DataHost.StartCaching(this, MemberName);
        }

        [DebuggerNonUserCode]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        private void StopCaching(string MemberName)
        {
            DataHost.StopCaching(this, MemberName);
        }

        [DebuggerNonUserCode]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        private bool IsCached(string MemberName)
        {
            return DataHost.IsCached(this, MemberName);
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "15.0.0.0")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private void BeginInitialization()
        {
            BeginInit();
            CustomTaskPanes.BeginInit();
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "15.0.0.0")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private void EndInitialization()
        {
            CustomTaskPanes.EndInit();
            EndInit();
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "15.0.0.0")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private void InitializeControls()
        {
            CustomTaskPanes = Globals.Factory.CreateCustomTaskPaneCollection(null, null, "CustomTaskPanes", "CustomTaskPanes", this);
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "15.0.0.0")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private void InitializeComponents()
        {
        }

        [DebuggerNonUserCode]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        private bool NeedsFill(string MemberName)
        {
            return DataHost.NeedsFill(this, MemberName);
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "15.0.0.0")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected override void OnShutdown()
        {
            CustomTaskPanes.Dispose();
            base.OnShutdown();
        }
        #endregion
    }
}
