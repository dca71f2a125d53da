/*
 * Holds the proxy choice and credentials for license requests, defaulting to the system proxy.
 */
namespace DormeRo.Licensing
{
    class ProxyInfo
    {
        internal ProxyModes ProxyMode = ProxyModes.DefaultProxy;
        internal string Server;
        internal string User;
        internal string Pass;
        internal string Domain;
    }
}
