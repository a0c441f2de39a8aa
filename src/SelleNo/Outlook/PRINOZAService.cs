/*
 * Implements the external-service contract by calling three functions in a native library through
 * P/Invoke. A missing library and any native error text become OutlookAddInException. Each native
 * call writes its error text into a StringBuilder; a false result with text throws, while a false
 * result with no text in the verify and lookup calls comes back as plain false. Adding a mail
 * saves it as a Unicode .msg file in a folder for that paxfile and then registers the file with
 * the library. If that does not succeed, the code removes the file, and the folder too if it is
 * left empty.
 */
using System;
using System.ServiceModel;
using OutlookAddInForTB.Utils;
using Microsoft.Office.Interop.Outlook;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace SelleNo.Outlook
{
    public class PRINOZAService : IExternalService
    {
        /// <summary>
        /// Sets the starting capacity of each StringBuilder that is handed to the native functions
        /// for their error text.
        /// </summary>
        private const int ErrorBuffSize = 512;

        public bool VerifySettingsSvc(string username, string password)
        {
            StringBuilder errorMsg = new StringBuilder(ErrorBuffSize);
            bool res;
            try
            {
                res = PRINOZAOutlookAddInDllInterface.VerifySettings(username, password, errorMsg);
            }
            catch (DllNotFoundException ex)
            {
                throw new OutlookAddInException(TBOutlookAddInErrors.DllNotLoaded, ex, false);
            }

            // A false result with an empty message does not count as an error, so the caller gets
            // false instead of an exception.
            if (!res && !String.IsNullOrEmpty(errorMsg.ToString()))
            {
                throw new OutlookAddInException(errorMsg.ToString(), true);
            }
            return res;
        }

        public bool IsPaxFileExistsSvc(string username, string password, int paxfileNumber)
        {
            // Checks the credentials first. If they fail with no message, the paxfile lookup is
            // skipped and false is returned.
            bool res = VerifySettingsSvc(username, password);
            if (res)
            {
                StringBuilder errorMsg = new StringBuilder(ErrorBuffSize);
                try
                {
                    res = PRINOZAOutlookAddInDllInterface.IsPaxFileExists(username, password, paxfileNumber, errorMsg);
                }
                catch (DllNotFoundException ex)
                {
                    throw new OutlookAddInException(TBOutlookAddInErrors.DllNotLoaded, ex, false);
                }

                if (!res && !String.IsNullOrEmpty(errorMsg.ToString()))
                {
                    throw new OutlookAddInException(errorMsg.ToString(), true);
                }
            }
            return res;
        }

        public void AddMessageFileToPaxfileSvc(string username, string password, string path, int paxfileNumber, bool isPaxfileCompleted, MailItem mailItem)
        {
            bool res = false;
            FileInfo file = null;

            // Names the folder after the paxfile number under the given path; for example C:\Pax
            // and 42 give C:\Pax\42.
            DirectoryInfo paxDir = new DirectoryInfo(Path.Combine(path, Convert.ToString(paxfileNumber)));
            try
            {
                if (!paxDir.Exists)
                {
                    Directory.CreateDirectory(paxDir.FullName);
                }

                DateTime dt = DateTime.Now;
                string suffixName = dt.ToString("dd-MM-yyyy HH-mm-ss") + ".msg";
                // Caps the subject so the full path stays within 200 characters. The suffix is 19
                // timestamp characters plus ".msg", which makes 23, and the 2 covers the separator
                // and the space. With a 20-character folder the cap is 200-20-23-2 = 155.
                int maxNameLength = 200 - paxDir.FullName.Length - suffixName.Length - 2;
                string fileName = mailItem.Subject.Length > maxNameLength ? mailItem.Subject.Substring(0, maxNameLength) : mailItem.Subject;

                // Removes the characters Windows rejects in file names, and double quotes as well.
                // This happens after truncation, so the name can end up shorter than the cap.
                string msgFileName = System.Text.RegularExpressions.Regex.Replace(fileName, "[\\\\/?:*><|]", String.Empty).Replace("\"", String.Empty);

                file = new FileInfo(Path.Combine(paxDir.FullName, msgFileName + " " + suffixName));
                // Only the path is passed to the native call, so the file has to exist on disk
                // first.
                mailItem.SaveAs(file.FullName, OlSaveAsType.olMSGUnicode);

                StringBuilder errorMsg = new StringBuilder(ErrorBuffSize);
                res = PRINOZAOutlookAddInDllInterface.AddMessageFileToPaxfile(username, password, paxfileNumber, file.FullName, errorMsg);
                // Unlike the verify and lookup calls, any false result here throws, even with an
                // empty message.
                if (!res)
                {
                    throw new OutlookAddInException(errorMsg.ToString(), true);
                }
            }
            catch (DllNotFoundException ex)
            {
                throw new OutlookAddInException(TBOutlookAddInErrors.DllNotLoaded, ex, false);
            }
            finally
            {
                // res stays false after any exception or a failed registration, so the saved file
                // is deleted, and the folder too if it is now empty. file is null only if the
                // failure came before the path was built, and then nothing is deleted.
                if (!res && file != null)
                {
                    File.Delete(file.FullName);
                    if (Directory.GetFiles(paxDir.FullName).Length == 0)
                    {
                        Directory.Delete(paxDir.FullName);
                    }
                }
            }
        }


        public string GetPaxfilePageUrlParams(string username, string password, int paxfileNumber)
        {
            throw new NotImplementedException();
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Each function returns success as a bool and writes any error text into the StringBuilder
        /// it is given.
        /// </summary>
        private static class PRINOZAOutlookAddInDllInterface{
            [DllImport("outlookAddin.dll")]
            public static extern bool VerifySettings(string username, string password, StringBuilder errorMsg);

            [DllImport("outlookAddin.dll")]
            public static extern bool IsPaxFileExists(string username, string password, int paxfileNumber, StringBuilder errorMsg);

            [DllImport("outlookAddin.dll")]
            public static extern bool AddMessageFileToPaxfile(string username, string password, int paxfileNumber, string path, StringBuilder errorMsg);
        }
    }
}
