// Stands in for Xamarin.Android.Net (the Android HTTP handler): the host's .NET HTTP handler. A connection that
// fails (refused, host not found) comes back as the Android handler reports it: a WebException inside the
// HttpRequestException.
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace Xamarin.Android.Net
{
    public class AndroidClientHandler : HttpClientHandler
    {
        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            try
            {
                return await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
            }
            catch (HttpRequestException e) when (e.InnerException is SocketException socket)
            {
                var status = socket.SocketErrorCode == SocketError.HostNotFound ? WebExceptionStatus.NameResolutionFailure : WebExceptionStatus.ConnectFailure;
                throw new HttpRequestException(e.Message, new WebException(socket.Message, socket, status, null));
            }
        }
    }
}
