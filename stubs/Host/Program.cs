// Host example: does the part of Outlook and the VSTO runtime (both stand-ins from stubs/Office) in
// loading TBOutlookAddin, then does one user action and prints the mail's state.
// Usage: Host.exe [--outlook VERSION] ACTION [SUBJECT [ATTACHMENT...]]
// ACTION is a ribbon button id (AddToBookingButton, ViewInSelleNoButton, SendAndAddButton), Options
// (the Tools menu's options item) or None.
using System;
using System.ComponentModel.Design;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Office.Tools.Outlook;
using OutlookAddInForTB;

namespace Host
{
    public class OutlookHost
    {
        private const int ToolsMenuId = 30007;
        private readonly Inspector inspector = new Inspector();
        private TBOutlookAddin addIn;
        private IRibbonExtensibility ribbon;

        public OutlookHost(string version, string subject, params string[] attachments)
        {
            Application = new Application { Version = version };
            Mail = new MailItem { Subject = subject, Body = "Mail body" };
            Mail.Attachments.AddRange(attachments.Select(path => new Attachment(path)));
            var tools = Application.ActiveExplorer().CommandBars.ActiveMenuBar.Controls.Add(MsoControlType.msoControlPopup, ToolsMenuId, null, null, null);
            tools.Caption = "&Tools";
        }

        public Application Application { get; }
        public MailItem Mail { get; }

        public CommandBarControls ToolsMenu
        {
            get { return ((CommandBarPopup)Application.ActiveExplorer().CommandBars.ActiveMenuBar.Controls[1]).Controls; }
        }

        /// <summary>Loads the add-in as VSTO does: its Startup runs, and Office asks for its ribbon.</summary>
        public void Start()
        {
            // Mono's WCF client completes its calls through the current SynchronizationContext; a WinForms
            // one on this thread would deadlock the add-in's synchronous service calls until they time out.
            System.Windows.Forms.WindowsFormsSynchronizationContext.AutoInstall = false;
            var services = new ServiceContainer();
            services.AddService(typeof(Application), Application);
            addIn = new TBOutlookAddin(new Factory(), services);
            addIn.Load();
            ribbon = addIn.GetRibbon();
        }

        /// <summary>Clicks a ribbon button by its id, or the options item of the Tools menu.</summary>
        public void Click(string action)
        {
            if (action == "Options")
            {
                ToolsMenu.OfType<CommandBarButton>().Single(item => item.Caption == "SelleNo Options").Execute();
                return;
            }
            if (action == "None")
            {
                return;
            }
            bool compose = action == "SendAndAddButton";
            object context = Application.ActiveExplorer();
            if (compose)
            {
                inspector.CurrentItem = Mail;
                context = inspector;
            }
            else if (!Application.ActiveExplorer().Selection.Contains(Mail))
            {
                Application.ActiveExplorer().Selection.Add(Mail);
            }
            XDocument customUI = XDocument.Parse(ribbon.GetCustomUI(compose ? "Microsoft.Outlook.Mail.Compose" : "Microsoft.Outlook.Explorer"));
            XElement button = customUI.Descendants().Single(e => e.Name.LocalName == "button" && (string)e.Attribute("id") == action);
            ribbon.GetType().GetMethod((string)button.Attribute("onAction")).Invoke(ribbon, new object[] { new RibbonControl(action, context) });
        }

        public void Shutdown()
        {
            addIn.Unload();
        }

        private class RibbonControl : IRibbonControl
        {
            public RibbonControl(string id, object context)
            {
                Id = id;
                Context = context;
            }

            public string Id { get; }
            public object Context { get; }
            public string Tag { get { return string.Empty; } }
        }
    }

    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            string version = "16.0.0.0";
            if (args.Length > 1 && args[0] == "--outlook")
            {
                version = args[1];
                args = args.Skip(2).ToArray();
            }
            if (args.Length == 0)
            {
                Console.Error.WriteLine("Usage: Host.exe [--outlook VERSION] ACTION [SUBJECT [ATTACHMENT...]]");
                return 2;
            }
            var host = new OutlookHost(version, args.Length > 1 ? args[1] : null, args.Skip(2).ToArray());
            host.Start();
            host.Click(args[0]);
            host.Shutdown();
            Console.WriteLine("Subject: {0}\nSaved: {1}\nSent: {2}\nClosed: {3}", host.Mail.Subject, host.Mail.Saved, host.Mail.Sent, host.Mail.Closed);
            return 0;
        }
    }
}
