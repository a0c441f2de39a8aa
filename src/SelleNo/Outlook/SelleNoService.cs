/*
 * Implements the external-service contract over a WCF channel to a web service under the
 * configured site. The constructor builds one channel that every operation then shares. Each
 * operation wraps the credentials in a TBRequest and calls the service; SOAP faults become
 * OutlookAddInException with the fault text, and other failures get a generic message. An upload
 * saves the email to a fixed temporary .msg file, gzips it, streams the compressed file as an MTOM
 * body and deletes both files afterwards. Dispose aborts the channel if it has faulted, closes it
 * otherwise, and then closes the factory.
 */
using System;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using Microsoft.Office.Interop.Outlook;
using OutlookAddInForTB;
using OutlookAddInForTB.Utils;
using OutlookAddInForTB.Properties;


using ALLATRO.OutlookAddin.WcfServices;

namespace SelleNo.Outlook
{
    internal class SelleNoService : IExternalService
    {
        /// <summary>
        /// Created by channelFactory and shared by all calls. Once it faults, it stays faulted
        /// until Dispose.
        /// </summary>
        private readonly IOutlookWcfService outlookWcfClient;
        private ChannelFactory<IOutlookWcfService> channelFactory;

        public SelleNoService(string siteUrl)
        {
            outlookWcfClient = CreateWcfOutlookClient(siteUrl);
        }

        public bool VerifySettingsSvc(string username, string password)
        {
            TBRequest tbRequest = new TBRequest(username, password);

            try
            {
                return outlookWcfClient.VerifySettings(tbRequest);
            }
            catch (FaultException ex)
            {
                // Fault text from the service is shown unchanged. Any other exception, such as a
                // timeout or a connection error, is reported as a bad site.
                throw new OutlookAddInException(ex.Message, ex, true);
            }
            catch (System.Exception ex)
            {
                throw new OutlookAddInException("Invalid Site / Path", ex, true);
            }
        }

        public bool IsPaxFileExistsSvc(string username, string password, int paxfileNumber)
        {
            TBRequest tbRequest = new TBRequest(username, password, paxfileNumber);

            try
            {
                return outlookWcfClient.IsPaxFileExists(tbRequest);
            }
            catch (FaultException ex)
            {
                throw new OutlookAddInException(ex.Message, ex, true);
            }
            catch (System.Exception ex)
            {
                throw new OutlookAddInException("Invalid Site / Path", ex, true);
            }
        }

        public void AddMessageFileToPaxfileSvc(string username, string password, string url, int paxfileNumber, bool isPaxfileCompleted,
            MailItem mailItem)
        {
            // Checks the size Outlook reports before saving. 3145728 is 3 × 1024 × 1024, so an
            // item of 3,145,729 bytes is rejected.
            long size = mailItem.Size;
            long maxSize = 3145728; // 3Mb in bytes
            if (size > maxSize)
                throw new OutlookAddInException("Cannot attach email as it is larger than permitted (3 Mb is the maximum size)", true);
            
            var appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            DirectoryInfo fromDir = new DirectoryInfo(Path.Combine(appDataPath, "Zalvevio\\OutlookAddin"));
            if (!fromDir.Exists)
            {
                Directory.CreateDirectory(fromDir.FullName);
            }

            // The temporary file always has the same name, so each upload overwrites the one
            // before.
            FileInfo fi = new FileInfo(Path.Combine(fromDir.FullName, "sentEmail.temp.msg"));
            mailItem.SaveAs(fi.FullName, OlSaveAsType.olMSGUnicode);
            
            TBRequest tbRequest = new TBRequest(username, password, paxfileNumber, isPaxfileCompleted);
            // The next line opens this path with ".gz" appended, so the compressed copy has to be
            // written there.
            FileCompressor.CompressToFile(fi, ".gz");
            // The stream is opened outside the try and is closed only by the finally below, after
            // the send has finished or failed.
            Stream stream = File.OpenRead(fi.FullName + ".gz");

            EMailMessage email = new EMailMessage(tbRequest, mailItem.Subject, stream);
            try
            {
                outlookWcfClient.AddMessageFileToPaxfile(email);
            }
            catch (FaultException ex)
            {
                throw new OutlookAddInException("Email upload failed, please try again later.\n" + ex.Message, ex, true);
            }
            catch (System.Exception ex)
            {
                throw new OutlookAddInException("Invalid Site / Path", ex, true);
            }
            finally
            {
                // Closes the stream before the deletes, because Windows will not delete the .gz
                // file while this stream still holds it open.
                stream.Close();
                File.Delete(fi.FullName);
                File.Delete(fi.FullName + ".gz");
            }
        }

        public string GetPaxfilePageUrlParams(string username, string password, int paxfileNumber)
        {
            TBRequest tbRequest = new TBRequest(username, password, paxfileNumber);
            try
            {
                return outlookWcfClient.GetPFilePageUrlParams(tbRequest);
            }
            catch (FaultException ex)
            {
                throw new OutlookAddInException(ex.Message, ex, true);
            }
            catch (System.Exception ex)
            {
                throw new OutlookAddInException("Failed to get deep link to paxfile, please try again later.", ex, true);
            }
        }



        private IOutlookWcfService CreateWcfOutlookClient(string siteUrl)
        {
            try
            {
                if (!siteUrl.StartsWith("http", System.StringComparison.OrdinalIgnoreCase))
                {
                    siteUrl = "https://" + siteUrl;
                }

                Uri serviceUri = new Uri(siteUrl + "/UI_NET/OutlookWcfService.svc", UriKind.Absolute);
                EndpointAddress endpointAddress = new EndpointAddress(serviceUri);

                // Transport security follows the scheme: https uses TLS with no client credential,
                // and http uses none. Streamed MTOM transfer sends the email stream without
                // buffering the whole message, and replies may be up to Int32.MaxValue bytes.
                var wcfBinding = new BasicHttpBinding
                {
                    Security = { Mode = serviceUri.Scheme == Uri.UriSchemeHttps ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None, Transport = { ClientCredentialType = HttpClientCredentialType.None } },
                    MessageEncoding = WSMessageEncoding.Mtom,
                    TransferMode = TransferMode.Streamed,

                    MaxBufferSize = 65536,
                    MaxReceivedMessageSize = 2147483647,

                    ReaderQuotas =
                    {
                        MaxStringContentLength = 8192,
                        MaxArrayLength = 20971520
                    },
                };

                // The setting is in milliseconds and covers both send and receive; for example,
                // 30000 gives 30 seconds for a whole upload.
                TimeSpan connectionTimeOut = TimeSpan.FromMilliseconds(Settings.Default.ConnectionTimeout);
                wcfBinding.ReceiveTimeout = connectionTimeOut;
                wcfBinding.SendTimeout = connectionTimeOut;


                // Sets up a behavior that wraps an inspector built from the add-in version. It is
                // inserted at index 0, so it comes first in the endpoint's behavior list.
                var behavUserAgent = new AddUserAgentBehavior
                {
                    name = "AddUserAgentBehavior",
                    inspector = new AddUserAgentInspector(TBOutlookAddin.TBAddInVersion)
                };

                wcfBinding.UseDefaultWebProxy = true;

                channelFactory = new ChannelFactory<IOutlookWcfService>(wcfBinding, endpointAddress);
                channelFactory.Endpoint.Behaviors.Insert(0, behavUserAgent);

                return channelFactory.CreateChannel();
            }
            catch (System.Exception ex)
            {
                // Only malformed addresses and endpoint-not-found errors become the site error.
                // Everything else is rethrown unchanged, keeping its stack trace.
                if (ex is ArgumentException || ex is UriFormatException || ex is EndpointNotFoundException)
                {
                    throw new OutlookAddInException("Invalid Site / Path", ex, true);
                }
                else
                {
                    throw;
                }
            }
        }

        public void Dispose()
        {
            // The proxy from CreateChannel also implements IClientChannel. Calling Close on a
            // faulted channel throws, so a faulted channel is aborted instead.
            var channel = (IClientChannel)outlookWcfClient;
            if (channel.State == CommunicationState.Faulted)
                channel.Abort();
            else
                channel.Close();
            channelFactory.Close();
        }
    }
}
