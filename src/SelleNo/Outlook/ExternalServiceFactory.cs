/*
 * Picks the backend that matches the chosen product and normalises the site path first.
 */
using System;
using System.ServiceModel;
using OutlookAddInForTB;

namespace SelleNo.Outlook
{
    public class ExternalServiceFactory
    {
        public static IExternalService Create(TBOutlookAddin.Product product, string sitePath)
        {
            // For example "Site.com/" becomes "site.com". Only the SelleNo client uses the path,
            // and it appends its own service path to it.
            sitePath = sitePath.ToLower().TrimEnd('/','\\');
            return product == TBOutlookAddin.Product.SelleNo ? new SelleNoService(sitePath) : new PRINOZAService();
        }
    }
}
