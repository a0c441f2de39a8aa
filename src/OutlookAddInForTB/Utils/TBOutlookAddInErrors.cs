/*
 * Holds the user-facing error messages and a logger that appends exception details to a daily file
 * under the user's application data folder. The non-const messages are built when the type is
 * first used, so they read TBOutlookAddin.BrandName and the configured DLL path at that moment.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace OutlookAddInForTB.Utils
{
    abstract class TBOutlookAddInErrors
    {
        /// <summary>
        /// The two Outlook-version messages differ only in the menu named: Tools for one, Add-Ins
        /// for the other.
        /// </summary>
        public static string WrongConnectionDetailsForOutlook2007 = String.Format("Missing / Invalid connection details, please input details in {0}->{1} Options", "Tools", TBOutlookAddin.BrandName);
        public static string WrongConnectionDetailsForOutlook2010 = String.Format("Missing / Invalid connection details, please input details in {0}->{1} Options", "Add-Ins", TBOutlookAddin.BrandName);
        public const string MissingUsrPwd = "Missing user name / password";
        public const string WrongUsrPwd = "Wrong user name / password";
        public const string MissingSitePath = "Missing Site / Path";
        public const string InvalidSitePath = "Invalid Site / Path";
        public static string DllNotLoaded = string.Format("Unable to load DLL 'outlookAddin.dll'.\nPlease verify that:\n1) Pax-Files module is running\n2) outlookAddin.dll path {0} in app.config file is correct", Properties.Settings.Default.PrinozaDllPath);
        public const string UnauthorizedAccess = "Unauthorized access. Directory is restricted.";
        public const string MissingPaxfileNumber = "Missing booking number";
        public const string InvalidPaxfileNumber = "Invalid booking number, please try again";
        public const string UnsupportedOutlookVersion = "SelleNo Add-in for outlook requires Outlook 2007 or higher version.";
        public const string EmailUploadError = "Email upload failed, please try again later.";
        public const string DeepLinkToPaxfileError = "Failed to get deep link to paxfile, please try again later.";
        /// <summary>
        /// Each entry holds the time, the message, the inner exception's message if there is one,
        /// the stack trace and a blank separator line.
        /// </summary>
        internal static void WriteToLog(Exception ex)
        {
            System.IO.StreamWriter sw = null;
            try
            {
                string adFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                System.IO.DirectoryInfo dirInfo = new System.IO.DirectoryInfo(System.IO.Path.Combine(adFolder, @"Zalvevio\OutlookAddInLogs"));
                // This call does nothing if the folder already exists, so it is safe to repeat on
                // every write.
                System.IO.Directory.CreateDirectory(dirInfo.FullName);
                // One log file per day, named by day, abbreviated month name and four-digit year.
                string logName = DateTime.Now.ToString("dd-MMM-yyyy") + ".log";
                System.IO.FileInfo fileInfo = new System.IO.FileInfo(System.IO.Path.Combine(dirInfo.FullName, logName));
                // Append creates the file if it is missing and writes after any existing entries.
                System.IO.FileStream fileStream = System.IO.File.Open(fileInfo.FullName, System.IO.FileMode.Append, System.IO.FileAccess.Write);
                sw = new System.IO.StreamWriter(fileStream);
                sw.WriteLine(DateTime.Now.ToShortTimeString() + ":");
                sw.WriteLine(ex.Message);
                if (ex.InnerException != null)
                    sw.WriteLine(ex.InnerException.Message);
                sw.WriteLine(ex.StackTrace);
                sw.WriteLine();

            }
            catch (Exception exWrtLog)
            {
                // Any logging failure is shown in a message box and is never rethrown, so callers
                // are not interrupted by a logging error.
                MessageBox.Show("Error: " + exWrtLog.Message, TBOutlookAddin.BrandName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // The writer is null if setup failed before it was created. Closing it also closes
                // the underlying file stream.
                if (sw != null)
                {
                    sw.Flush();
                    sw.Close();
                }

            }
        }
    }
}
