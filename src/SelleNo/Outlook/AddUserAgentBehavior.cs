/*
 * WCF endpoint behavior whose only effect is to register the inspector held in its public field
 * with the client runtime, so that field must be set before the endpoint opens. The binding,
 * dispatch and validation hooks do nothing.
 */
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace SelleNo.Outlook
{
    /// <summary>
    /// Adds its inspector to the client of the endpoint it is given to.
    /// </summary>
    public class AddUserAgentBehavior : IEndpointBehavior
    {
        public string name;
        public IClientMessageInspector inspector;

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            clientRuntime.MessageInspectors.Add(inspector);
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
        }

        public void Validate(ServiceEndpoint endpoint)
        {
        }
    }
}
