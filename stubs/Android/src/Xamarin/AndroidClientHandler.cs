// Stands in for Xamarin.Android.Net (the Android HTTP handler): the host's .NET HTTP handler.
using System.Net.Http;

namespace Xamarin.Android.Net
{
    public class AndroidClientHandler : HttpClientHandler
    {
    }
}
