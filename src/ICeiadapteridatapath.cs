/*
 * Exposes a disposable entry point that returns a protocols interface for a named peer, plus Cdecl
 * delegate types whose signatures pass the instance and the peer name as native pointers.
 */
namespace Ixvera.IFace.Ceiadapteridatapath
{
    using System.Runtime.InteropServices;
    public interface ICeiadapteridatapath : System.IDisposable
    {
        ICeiadapteridatapathProtocols GetProtocolsServer(string peerName);
    }
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void ICeiadapteridatapath_OnReleaseDelegate(System.IntPtr instance);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate System.IntPtr ICeiadapteridatapath_GetProtocolsServerDelegate(System.IntPtr instance, System.IntPtr peerName);
}
