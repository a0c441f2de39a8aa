using System;
using Microsoft.Office.Interop.Outlook;

namespace SelleNo.Outlook
{
    /// <summary>
    /// The back office the add-in files mails into: the SelleNo web service or the PRINOZA dll.
    /// </summary>
    public interface IExternalService : IDisposable
    {
        bool VerifySettingsSvc(string username, string password);
        bool IsPaxFileExistsSvc(string username, string password, int paxfileNumber);
        void AddMessageFileToPaxfileSvc(string username, string password, string path, int paxfileNumber, bool isPaxfileCompleted, MailItem mailItem);
        string GetPaxfilePageUrlParams(string username, string password, int paxfileNumber);
    }
}
