/*
 * Declares the callbacks a bitmap transfer client implements: binding and unbinding notices
 * carrying a peer name, a connection validation request carrying a RipUnitId, and three requests
 * carrying a BitmapId. Each matching Cdecl delegate takes the native instance pointer first and
 * the argument as a native pointer, with one extra delegate for release.
 */
namespace Ixvera.IFace.Ceiadapteridatapath
{
    using System.Runtime.InteropServices;
    public interface IIBitmapTransferProtocolClient : System.IDisposable
    {
        void BoundTo(string peer);
        void UnboundFrom(string peer);
        void ValidateConnectionRequest(RipUnitId data);
        void BitmapRequest(BitmapId data);
        void TransferBitmapRequest(BitmapId data);
        void BitmapRequestReady(BitmapId data);
    }
    /// <summary>
    /// Every delegate here returns void, so none of these callbacks report a result back to the
    /// native caller.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void IIBitmapTransferProtocolClient_OnReleaseDelegate(System.IntPtr instance);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void IIBitmapTransferProtocolClient_BoundToDelegate(System.IntPtr instance, System.IntPtr peer);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void IIBitmapTransferProtocolClient_UnboundFromDelegate(System.IntPtr instance, System.IntPtr peer);
    /// <summary>
    /// Both the RipUnitId and BitmapId arguments arrive as raw handles rather than managed
    /// wrappers.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void IIBitmapTransferProtocolClient_ValidateConnectionRequestDelegate(System.IntPtr instance, System.IntPtr data);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void IIBitmapTransferProtocolClient_BitmapRequestDelegate(System.IntPtr instance, System.IntPtr data);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void IIBitmapTransferProtocolClient_TransferBitmapRequestDelegate(System.IntPtr instance, System.IntPtr data);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void IIBitmapTransferProtocolClient_BitmapRequestReadyDelegate(System.IntPtr instance, System.IntPtr data);
}
