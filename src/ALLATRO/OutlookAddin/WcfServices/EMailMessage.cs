/*
 * Defines the WCF message for a streamed email upload. The request credentials and the subject go
 * in SOAP headers, and the stream is the only body member, which WCF needs for streamed transfer.
 */
using System.IO;
using System.ServiceModel;

namespace ALLATRO.OutlookAddin.WcfServices
{
    [MessageContract]
    public class EMailMessage
    {
        public EMailMessage()
        {
        }

        /// <summary>
        /// Keeps a reference to the caller's stream without reading or opening it, so the caller
        /// still owns it and closes it after the send.
        /// </summary>
        public EMailMessage(TBRequest tbRequest, string emailSubject, Stream emailStream)
        {
            TbRequest = tbRequest;
            EmailSubject = emailSubject;
            Data = emailStream;
        }

        [MessageHeader]
        public TBRequest TbRequest { get; private set; }

        [MessageHeader]
        public string EmailSubject { get; private set; }

        //This is the actual streamed content
        [MessageBodyMember]
        public Stream Data { get; private set; }
    }
}
