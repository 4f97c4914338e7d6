using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace SpExec.WebDrive.Client.Controllers
{
    /// <summary>
    /// Adds the ClientMessageInspector to the service clients it is given to, so that their
    /// calls carry the user's credentials.
    /// </summary>
    public partial class ClientEndpointBehavior : IEndpointBehavior
    {
        public ClientEndpointBehavior(ClientMessageInspector inspector)
        {
            Inspector = inspector;
        }

        public ClientMessageInspector Inspector { get; private set; }

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            clientRuntime.MessageInspectors.Add(Inspector);
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
        }

        public void Validate(ServiceEndpoint endpoint)
        {
        }
    }
}
