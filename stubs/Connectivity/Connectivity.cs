// Stand-in for Xam.Plugin.Connectivity, which no registry here serves: only the members AllDogs
// calls. IsConnected is computed from this machine's own network interfaces.
using System.Linq;
using System.Net.NetworkInformation;
using Plugin.Connectivity.Abstractions;

namespace Plugin.Connectivity.Abstractions
{
    public interface IConnectivity
    {
        bool IsConnected { get; }
    }
}

namespace Plugin.Connectivity
{
    public static class CrossConnectivity
    {
        static IConnectivity current;

        public static bool IsSupported => true;

        public static IConnectivity Current => current ?? (current = new Connectivity());

        public static void Dispose() => current = null;
    }

    class Connectivity : IConnectivity
    {
        // Online when any interface but loopback is up.
        public bool IsConnected => NetworkInterface.GetAllNetworkInterfaces().Any(n =>
            n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback);
    }
}
