/*
 * Translates values that cross between managed code and the native interface. Numbers and enum
 * values pass through unchanged, booleans become 0 or 1 bytes, and strings travel as
 * null-terminated UTF-8 copied into native string objects. Handle-backed value types are copied
 * natively and the source reference is released. Interface references map to an existing proxy
 * handle or a new stub handle, and back to the original managed object or a new proxy. For strings
 * and interfaces, null and IntPtr.Zero map to each other.
 */
namespace Ixvera.IFace.Ceiadapteridatapath
{
    using System;
    using System.Runtime.InteropServices;
    using System.Text;
    using int32 = System.Int32;
    using int64 = System.Int64;

    public class CeiadapteridatapathConverter
    {
        public static int32
        Convert_int_TO_ceiadapteridatapath__int_t(int value)
        {
            return value;
        }

        public static int
        Convert_ceiadapteridatapath__int_t_TO_int(int value)
        {
            return value;
        }

        public static double
        Convert_double_TO_ceiadapteridatapath__double_t(double value)
        {
            return value;
        }

        public static double
        Convert_ceiadapteridatapath__double_t_TO_double(double value)
        {
            return value;
        }

        public static Byte
        Convert_bool_TO_ceiadapteridatapath__boolean_t(bool value)
        {
            // Any true maps to 1 and false to 0; the reverse conversion treats every nonzero byte
            // as true, so a byte of 2 also reads back as true.
            return value ? (Byte)1 : (Byte)0;
        }

        public static bool
        Convert_ceiadapteridatapath__boolean_t_TO_bool(Byte value)
        {
            return (value != 0);
        }

        public static IntPtr
        Convert_string_TO_ceiadapteridatapath__string_h(string value)
        {
            // A null string maps to IntPtr.Zero, and no native string is constructed.
            if (value == null)
            {
                return IntPtr.Zero;
            }

            // How to convert .net string to c string?  Found via: http://stackoverflow.com/questions/939590/using-char-using-fixed-method-in-c#
            Byte[] stringBytes = Encoding.UTF8.GetBytes(value);
            // One extra byte is reserved for the terminator, so "héllo", which is 6 UTF-8 bytes
            // because é takes two, needs a 7-byte buffer.
            IntPtr unmanagedPointer = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(Byte)) * (stringBytes.Length + 1));
            Marshal.Copy(stringBytes, 0, unmanagedPointer, stringBytes.Length);
            // Writes the zero terminator at offset Length, which is the last byte of the buffer.
            Marshal.WriteByte(unmanagedPointer, stringBytes.Length, 0);
            IntPtr str = CWrapper.ceiadapteridatapath_string__construct(unmanagedPointer);
            // The temporary buffer is freed right after construct returns; the native string
            // handle is the caller's to dispose, as GetProtocolsServer does with string__destruct.
            Marshal.FreeHGlobal(unmanagedPointer);
            return str;
        }

        public static string
        Convert_ceiadapteridatapath__string_h_TO_string(IntPtr value)
        {
            // IntPtr.Zero comes back as a null string.
            if (value == IntPtr.Zero)
            {
                return null;
            }

            // How to convert c string to .net string?  Found via: http://stackoverflow.com/questions/12425702/how-to-send-char-from-c-sharp-to-c-cli-to-c-dll#
            // and: http://stackoverflow.com/questions/6408856/does-marshal-copy-always-copy-from-the-start-of-a-pointer/6409006#6409006
            int length = 0;
            // Counts bytes up to the first zero; because a byte is never negative, > 0 acts as !=
            // 0. For a buffer holding two nonzero bytes and then a zero, length ends at 2.
            while (Marshal.ReadByte(value, length) > 0)
            {
                length++;
            }
            Byte[] copiedValue = new Byte[length];
            Marshal.Copy(value, copiedValue, 0, length);
            // Only the counted bytes are decoded, so the terminator is excluded; the native memory
            // is read here but not freed.
            return Encoding.UTF8.GetString(copiedValue);
        }

        /// <summary>
        /// Unsignedinteger values are carried as a signed int32, with no range check and no change.
        /// </summary>
        public static int32
        Convert_Unsignedinteger_TO_ceiadapteridatapath_unsignedinteger_t(int value)
        {
            return value;
        }

        public static int
        Convert_ceiadapteridatapath_unsignedinteger_t_TO_Unsignedinteger(int value)
        {
            return value;
        }

        public static int32
        Convert_BitmapType_TO_ceiadapteridatapath_bitmap_type_t(BitmapType value)
        {
            // Casts by the enum's underlying value; converting back accepts any int32, including
            // values that have no named member.
            return (int32)value;
        }

        public static BitmapType
        Convert_ceiadapteridatapath_bitmap_type_t_TO_BitmapType(int32 value)
        {
            return (BitmapType)value;
        }

        public static IntPtr
        Convert_Integer64_TO_ceiadapteridatapath_integer64_h(Integer64 val)
        {
            // Takes the handle behind the managed value, makes a native copy, then releases the
            // reference on the original handle; only the copy is returned to the caller.
            IntPtr data = val.Handle;
            IntPtr cHandle = CWrapper.ceiadapteridatapath_integer64__copy(data);
            CWrapper.ceiadapteridatapath_integer64__remove_ref(data);
            return cHandle;
        }

        public static Integer64
        Convert_ceiadapteridatapath_integer64_h_TO_Integer64(IntPtr val)
        {
            // Wraps the native handle in a new managed object; reference handling is left to the
            // Integer64 constructor.
            return new Integer64(val);
        }

        public static IntPtr
        Convert_Uistring_TO_ceiadapteridatapath_uistring_h(Uistring val)
        {
            // Follows the same copy-then-release sequence as Integer64, here for Uistring.
            IntPtr data = val.Handle;
            IntPtr cHandle = CWrapper.ceiadapteridatapath_uistring__copy(data);
            CWrapper.ceiadapteridatapath_uistring__remove_ref(data);
            return cHandle;
        }

        public static Uistring
        Convert_ceiadapteridatapath_uistring_h_TO_Uistring(IntPtr val)
        {
            return new Uistring(val);
        }

        public static IntPtr
        Convert_RipUnitId_TO_ceiadapteridatapath_rip_unit_id_h(RipUnitId val)
        {
            // Copy-then-release, here for RipUnitId.
            IntPtr data = val.Handle;
            IntPtr cHandle = CWrapper.ceiadapteridatapath_rip_unit_id__copy(data);
            CWrapper.ceiadapteridatapath_rip_unit_id__remove_ref(data);
            return cHandle;
        }

        public static RipUnitId
        Convert_ceiadapteridatapath_rip_unit_id_h_TO_RipUnitId(IntPtr val)
        {
            return new RipUnitId(val);
        }

        public static IntPtr
        Convert_BitmapId_TO_ceiadapteridatapath_bitmap_id_h(BitmapId val)
        {
            IntPtr data = val.Handle;
            IntPtr cHandle = CWrapper.ceiadapteridatapath_bitmap_id__copy(data);
            CWrapper.ceiadapteridatapath_bitmap_id__remove_ref(data);
            return cHandle;
        }

        public static BitmapId
        Convert_ceiadapteridatapath_bitmap_id_h_TO_BitmapId(IntPtr val)
        {
            return new BitmapId(val);
        }

        public static IntPtr
        Convert_BitmapInfo_TO_ceiadapteridatapath_bitmap_info_h(BitmapInfo val)
        {
            // Copy-then-release, here for BitmapInfo.
            IntPtr data = val.Handle;
            IntPtr cHandle = CWrapper.ceiadapteridatapath_bitmap_info__copy(data);
            CWrapper.ceiadapteridatapath_bitmap_info__remove_ref(data);
            return cHandle;
        }

        public static BitmapInfo
        Convert_ceiadapteridatapath_bitmap_info_h_TO_BitmapInfo(IntPtr val)
        {
            return new BitmapInfo(val);
        }

        public static IntPtr
        Convert_ICeiadapteridatapathProtocols_TO_ceiadapteridatapath_ceiadapteridatapath_protocols_h(ICeiadapteridatapathProtocols value)
        {
            IntPtr cHandle;

            if (value == null)
            {
                cHandle = IntPtr.Zero;
            }
            else
            {
                // A proxy already wraps a native handle, so GetHandle returns it with an added
                // reference; for any other object it returns IntPtr.Zero, and CreateHandle builds
                // or reuses a stub handle around the managed object.
                cHandle = CeiadapteridatapathProtocolsProxy.GetHandle(value);
                if (cHandle == IntPtr.Zero)
                {
                    cHandle = CeiadapteridatapathProtocolsStub.CreateHandle(value);
                }
            }

            return cHandle;
        }

        public static ICeiadapteridatapathProtocols
        Convert_ceiadapteridatapath_ceiadapteridatapath_protocols_h_TO_ICeiadapteridatapathProtocols(IntPtr value)
        {
            ICeiadapteridatapathProtocols ret = null;

            // IntPtr.Zero yields null. Otherwise a handle that came from a local stub resolves to
            // the original managed object, so a round trip returns the same instance, and only a
            // foreign handle gets a proxy.
            if (value != IntPtr.Zero)
            {
                ret = CeiadapteridatapathProtocolsStub.GetObjFromHandle(value);
                if (ret == null)
                {
                    ret = CeiadapteridatapathProtocolsProxy.CreateObjFromHandle(value);
                }
            }

            return ret;
        }

        public static IntPtr
        Convert_IIBitmapTransferProtocolServer_TO_ceiadapteridatapath_i_bitmap_transfer_protocol_server_h(IIBitmapTransferProtocolServer value)
        {
            IntPtr cHandle;

            if (value == null)
            {
                cHandle = IntPtr.Zero;
            }
            else
            {
                // Server interfaces follow the same proxy-or-stub choice as the protocols
                // conversion above.
                cHandle = IBitmapTransferProtocolServerProxy.GetHandle(value);
                if (cHandle == IntPtr.Zero)
                {
                    cHandle = IBitmapTransferProtocolServerStub.CreateHandle(value);
                }
            }

            return cHandle;
        }

        public static IIBitmapTransferProtocolServer
        Convert_ceiadapteridatapath_i_bitmap_transfer_protocol_server_h_TO_IIBitmapTransferProtocolServer(IntPtr value)
        {
            IIBitmapTransferProtocolServer ret = null;

            if (value != IntPtr.Zero)
            {
                // The stub lookup comes first, so a locally served object is returned as itself
                // rather than wrapped.
                ret = IBitmapTransferProtocolServerStub.GetObjFromHandle(value);
                if (ret == null)
                {
                    ret = IBitmapTransferProtocolServerProxy.CreateObjFromHandle(value);
                }
            }

            return ret;
        }

        public static IntPtr
        Convert_IIBitmapTransferProtocolClient_TO_ceiadapteridatapath_i_bitmap_transfer_protocol_client_h(IIBitmapTransferProtocolClient value)
        {
            IntPtr cHandle;

            if (value == null)
            {
                cHandle = IntPtr.Zero;
            }
            else
            {
                // Client interfaces use the same order: an existing proxy handle first, otherwise
                // a stub handle.
                cHandle = IBitmapTransferProtocolClientProxy.GetHandle(value);
                if (cHandle == IntPtr.Zero)
                {
                    cHandle = IBitmapTransferProtocolClientStub.CreateHandle(value);
                }
            }

            return cHandle;
        }

        public static IIBitmapTransferProtocolClient
        Convert_ceiadapteridatapath_i_bitmap_transfer_protocol_client_h_TO_IIBitmapTransferProtocolClient(IntPtr value)
        {
            IIBitmapTransferProtocolClient ret = null;

            if (value != IntPtr.Zero)
            {
                // A null result from the stub lookup means the handle is not local, and a proxy is
                // built for it.
                ret = IBitmapTransferProtocolClientStub.GetObjFromHandle(value);
                if (ret == null)
                {
                    ret = IBitmapTransferProtocolClientProxy.CreateObjFromHandle(value);
                }
            }

            return ret;
        }
    }
}
