/*
 * Declares the calls a bitmap transfer server accepts: bind and unbind for a named peer, a bool
 * flag for ValidateConnectionRequestReady, and a BitmapInfo record. Its Cdecl delegates pass the
 * instance pointer first.
 */
namespace Ixvera.IFace.Ceiadapteridatapath
{
    using System.Runtime.InteropServices;
    public interface IIBitmapTransferProtocolServer : System.IDisposable
    {
        void BindTo(string peer);
        void UnbindFrom(string peer);
        void ValidateConnectionRequestReady(bool data);
        void BitmapInfoData(BitmapInfo data);
    }
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void IIBitmapTransferProtocolServer_OnReleaseDelegate(System.IntPtr instance);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void IIBitmapTransferProtocolServer_BindToDelegate(System.IntPtr instance, System.IntPtr peer);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void IIBitmapTransferProtocolServer_UnbindFromDelegate(System.IntPtr instance, System.IntPtr peer);
    /// <summary>
    /// Here the bool crosses as a byte, the same form the BitmapInfo compressed flag uses; the
    /// other arguments are pointers.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void IIBitmapTransferProtocolServer_ValidateConnectionRequestReadyDelegate(System.IntPtr instance, byte data);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void IIBitmapTransferProtocolServer_BitmapInfoDataDelegate(System.IntPtr instance, System.IntPtr data);
}
