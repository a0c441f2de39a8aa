/*
 * Declares the WCF service contract the Outlook add-in calls to verify connection settings, check
 * booking files, upload email messages and get deep-link URL parameters.
 */
using System.ServiceModel;

namespace ALLATRO.OutlookAddin.WcfServices
{
    [ServiceContract]
    public interface IOutlookWcfService
    {
        [OperationContract]
        bool VerifySettings(TBRequest tbRequest);
        [OperationContract]
        bool IsPaxFileExists(TBRequest tbRequest);
        [OperationContract]
        void AddMessageFileToPaxfile(EMailMessage emailMsg);
        [OperationContract]
        string GetPFilePageUrlParams(TBRequest tbRequest);
    }

}
