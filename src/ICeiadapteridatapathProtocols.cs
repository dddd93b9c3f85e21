/*
 * Returns a bitmap transfer server interface in exchange for a client implementation; the Cdecl
 * delegate types mirror the release callback and this call, with instance and client passed as
 * native pointers.
 */
namespace Ixvera.IFace.Ceiadapteridatapath
{
    using System.Runtime.InteropServices;
    public interface ICeiadapteridatapathProtocols : System.IDisposable
    {
        IIBitmapTransferProtocolServer GetIBitmapTransferProtocolServer(IIBitmapTransferProtocolClient client);
    }
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void ICeiadapteridatapathProtocols_OnReleaseDelegate(System.IntPtr instance);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate System.IntPtr ICeiadapteridatapathProtocols_GetIBitmapTransferProtocolServerDelegate(System.IntPtr instance, System.IntPtr client);
}
