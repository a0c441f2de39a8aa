/*
 * Client message inspector that stamps a fixed User-Agent on each outgoing HTTP request.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;

namespace SelleNo.Outlook
{
    /// <summary>
    /// Sends the add-in's version as the User-Agent HTTP header of every request.
    /// </summary>
    public class AddUserAgentInspector : IClientMessageInspector
    {
        private readonly string userAgent;

        public AddUserAgentInspector(string version)
        {
            userAgent = "OutlookAddInForTB/" + version;
        }

        public object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            object property;
            HttpRequestMessageProperty httpRequest;
            // An HTTP property already on the message is reused so its other headers are kept;
            // otherwise a new one is attached so the header still goes out.
            if (request.Properties.TryGetValue(HttpRequestMessageProperty.Name, out property))
            {
                httpRequest = (HttpRequestMessageProperty)property;
            }
            else
            {
                httpRequest = new HttpRequestMessageProperty();
                request.Properties.Add(HttpRequestMessageProperty.Name, httpRequest);
            }
            httpRequest.Headers["User-Agent"] = userAgent;
            // No correlation state is passed on, since AfterReceiveReply does nothing with it.
            return null;
        }

        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
        }
    }
}
