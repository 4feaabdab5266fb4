/*
 * Reports connectivity through the Connectivity plugin, and treats platforms it does not support
 * as connected.
 */
using Plugin.Connectivity;
using Plugin.Connectivity.Abstractions;
using Xamarin.Forms;
namespace AllDogs.Helpers
{
    class VerificaRede
    {
        public bool DoIHaveInternet()
        {
            if (!CrossConnectivity.IsSupported)
                return true;

            var connectivity = CrossConnectivity.Current;

            try
            {
                return connectivity.IsConnected;
            }
            finally
            {
                // The finally block runs after IsConnected is read, so the result is taken before
                // the plugin is disposed.
                CrossConnectivity.Dispose();
            }

        }

    }
}
