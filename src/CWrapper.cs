/*
 * Declares the managed entry points into one native library for handle-based objects: a string
 * type, a top-level object, a protocols object, the server and client sides of a bitmap-transfer
 * protocol, and record types (integer64, uistring, rip_unit_id, bitmap_id, bitmap_info). Every
 * object crosses the boundary as a bare IntPtr, and only the construct calls for the four
 * interface families also pass a method table and a release callback. A caller gets a handle from
 * a construct, connect, copy or get_ call and passes it to the other functions of the same family.
 * Each family has add_ref and remove_ref entry points, except the string type, which has destruct.
 */
namespace Ixvera.IFace.Ceiadapteridatapath {
  using System;
  using System.Runtime.InteropServices;

  /// <summary>
  /// Has only static extern members, so it needs no instance. No EntryPoint is given, so each
  /// method binds to the native export with exactly its own name. Cdecl means the caller pops the
  /// arguments, so the managed signature must match the native prototype argument for argument. The
  /// library loads on the first call into it, so a missing file surfaces as DllNotFoundException at
  /// that call, and a misspelled name as EntryPointNotFoundException, rather than at startup.
  /// </summary>
  internal class CWrapper {
    /// <summary>
    /// The IntPtr argument goes through as a raw pointer-sized value with no conversion, because no
    /// string type or CharSet is declared. Text held in a managed string has to be placed in native
    /// memory by the caller first. This declaration says nothing about who frees that memory.
    /// </summary>
    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static IntPtr ceiadapteridatapath_string__construct(IntPtr handle);

    /// <summary>
    /// This is the only family here that uses destruct instead of remove_ref. It returns void, so
    /// the caller gets no indication of whether it succeeded.
    /// </summary>
    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static void ceiadapteridatapath_string__destruct(IntPtr handle);

    /// <summary>
    /// connect takes no arguments and returns an IntPtr. It has no status output, so the returned
    /// value is all the caller receives. It is the only way shown here to get a top-level handle
    /// without supplying a method table.
    /// </summary>
    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static IntPtr ceiadapteridatapath_ceiadapteridatapath__connect();

    /// <summary>
    /// The top-level, protocols, server and client families all have the same trio: add_ref,
    /// remove_ref and try_add_ref. Only the two add calls return an Int32; remove_ref returns void,
    /// so dropping a reference reports nothing back.
    /// </summary>
    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static System.Int32 ceiadapteridatapath_ceiadapteridatapath__add_ref(IntPtr handle);

    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static void ceiadapteridatapath_ceiadapteridatapath__remove_ref(IntPtr handle);

    /// <summary>
    /// In signature, try_add_ref differs from add_ref only by name: both take one handle and return
    /// Int32. Any difference in meaning comes from the native library, not from the marshaling
    /// here.
    /// </summary>
    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static System.Int32 ceiadapteridatapath_ceiadapteridatapath__try_add_ref(IntPtr handle);

    /// <summary>
    /// Builds a native object around managed code. methods, data, language and onRelease go in, and
    /// an IntPtr handle comes out. If methods is, or holds, delegates, or onRelease is a delegate,
    /// the marshaler hands native code function pointers but does not keep the managed delegates
    /// alive. The caller must then hold references to them for as long as native code may call
    /// back, or the garbage collector can reclaim them and a later callback fails.
    /// </summary>
    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static IntPtr ceiadapteridatapath_ceiadapteridatapath__construct(ICeiadapteridatapathDelegates methods, IntPtr data, System.Int32 language, ICeiadapteridatapath_OnReleaseDelegate onRelease);

    /// <summary>
    /// Returns a raw IntPtr for a handle. Turning it back into a managed object, for example with
    /// GCHandle.FromIntPtr, only works if a GCHandle was what the caller passed as data to
    /// construct.
    /// </summary>
    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static IntPtr ceiadapteridatapath_ceiadapteridatapath__data(IntPtr handle);

    /// <summary>
    /// Takes a handle plus an Int32 language, the same kind of value construct accepts, and returns
    /// Int32. C# does not convert an Int32 to bool, so callers must compare the result explicitly.
    /// </summary>
    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static System.Int32 ceiadapteridatapath_ceiadapteridatapath__is_local(IntPtr handle, System.Int32 language);

    /// <summary>
    /// Takes a top-level handle and peerName, both as raw IntPtr, and returns another IntPtr. A
    /// name kept as a managed string must be converted to native memory before the call, since no
    /// string marshaling is declared.
    /// </summary>
    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static IntPtr ceiadapteridatapath_ceiadapteridatapath_get_protocols_server(IntPtr handle, IntPtr peerName);

    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static System.Int32 ceiadapteridatapath_ceiadapteridatapath_protocols__add_ref(IntPtr handle);

    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static void ceiadapteridatapath_ceiadapteridatapath_protocols__remove_ref(IntPtr handle);

    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static System.Int32 ceiadapteridatapath_ceiadapteridatapath_protocols__try_add_ref(IntPtr handle);

    /// <summary>
    /// Mirrors the top-level construct, using the protocols method table and release callback, and
    /// the same delegate-lifetime rule applies. Handles from the two construct calls are both
    /// IntPtr, so the compiler cannot stop one being passed where the other belongs.
    /// </summary>
    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static IntPtr ceiadapteridatapath_ceiadapteridatapath_protocols__construct(ICeiadapteridatapathProtocolsDelegates methods, IntPtr data, System.Int32 language, ICeiadapteridatapathProtocols_OnReleaseDelegate onRelease);

    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static IntPtr ceiadapteridatapath_ceiadapteridatapath_protocols__data(IntPtr handle);

    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static System.Int32 ceiadapteridatapath_ceiadapteridatapath_protocols__is_local(IntPtr handle, System.Int32 language);

    /// <summary>
    /// Takes a protocols handle and a client IntPtr and returns an IntPtr. client is untyped, so a
    /// handle from the wrong family compiles without complaint.
    /// </summary>
    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static IntPtr ceiadapteridatapath_ceiadapteridatapath_protocols_get_i_bitmap_transfer_protocol_server(IntPtr handle, IntPtr client);

    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static System.Int32 ceiadapteridatapath_i_bitmap_transfer_protocol_server__add_ref(IntPtr handle);

    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static void ceiadapteridatapath_i_bitmap_transfer_protocol_server__remove_ref(IntPtr handle);

    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static System.Int32 ceiadapteridatapath_i_bitmap_transfer_protocol_server__try_add_ref(IntPtr handle);

    /// <summary>
    /// The server construct follows the same pattern as the other construct calls: the method table
    /// and onRelease must stay reachable on the managed side while native code can still invoke
    /// them.
    /// </summary>
    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static IntPtr ceiadapteridatapath_i_bitmap_transfer_protocol_server__construct(IIBitmapTransferProtocolServerDelegates methods, IntPtr data, System.Int32 language, IIBitmapTransferProtocolServer_OnReleaseDelegate onRelease);

    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static IntPtr ceiadapteridatapath_i_bitmap_transfer_protocol_server__data(IntPtr handle);

    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static System.Int32 ceiadapteridatapath_i_bitmap_transfer_protocol_server__is_local(IntPtr handle, System.Int32 language);

    /// <summary>
    /// bind_to and unbind_from each take a server handle and a peer IntPtr and return void, so a
    /// failed bind cannot be detected from the call itself.
    /// </summary>
    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static void ceiadapteridatapath_i_bitmap_transfer_protocol_server_bind_to(IntPtr handle, IntPtr peer);

    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static void ceiadapteridatapath_i_bitmap_transfer_protocol_server_unbind_from(IntPtr handle, IntPtr peer);

    /// <summary>
    /// The value goes across as one unsigned byte because the declaration uses System.Byte, not a
    /// marshaled bool. A managed bool must be converted explicitly, for example true to 1 and false
    /// to 0.
    /// </summary>
    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static void ceiadapteridatapath_i_bitmap_transfer_protocol_server_validate_connection_request_ready(IntPtr handle, System.Byte data);

    /// <summary>
    /// The payload is an untyped IntPtr. Its shape matches the handles that bitmap_info__construct
    /// returns, but the compiler does not enforce which family is passed.
    /// </summary>
    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static void ceiadapteridatapath_i_bitmap_transfer_protocol_server_bitmap_info_data(IntPtr handle, IntPtr data);

    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static System.Int32 ceiadapteridatapath_i_bitmap_transfer_protocol_client__add_ref(IntPtr handle);

    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static void ceiadapteridatapath_i_bitmap_transfer_protocol_client__remove_ref(IntPtr handle);

    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static System.Int32 ceiadapteridatapath_i_bitmap_transfer_protocol_client__try_add_ref(IntPtr handle);

    /// <summary>
    /// The client construct has the same shape as the server construct, differing only in its
    /// method-table and release-callback types. The same rule applies to keeping those managed
    /// objects alive while native code can call them.
    /// </summary>
    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static IntPtr ceiadapteridatapath_i_bitmap_transfer_protocol_client__construct(IIBitmapTransferProtocolClientDelegates methods, IntPtr data, System.Int32 language, IIBitmapTransferProtocolClient_OnReleaseDelegate onRelease);

    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static IntPtr ceiadapteridatapath_i_bitmap_transfer_protocol_client__data(IntPtr handle);

    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static System.Int32 ceiadapteridatapath_i_bitmap_transfer_protocol_client__is_local(IntPtr handle, System.Int32 language);

    /// <summary>
    /// bound_to and unbound_from are the client counterparts of the server's bind_to and
    /// unbind_from. Each takes a handle and a peer IntPtr and returns nothing.
    /// </summary>
    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static void ceiadapteridatapath_i_bitmap_transfer_protocol_client_bound_to(IntPtr handle, IntPtr peer);

    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static void ceiadapteridatapath_i_bitmap_transfer_protocol_client_unbound_from(IntPtr handle, IntPtr peer);

    /// <summary>
    /// validate_connection_request, bitmap_request, transfer_bitmap_request and
    /// bitmap_request_ready share one shape: a handle plus an IntPtr payload, with a void result.
    /// Because every payload is untyped, the caller must keep track of which record family each one
    /// expects.
    /// </summary>
    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static void ceiadapteridatapath_i_bitmap_transfer_protocol_client_validate_connection_request(IntPtr handle, IntPtr data);

    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static void ceiadapteridatapath_i_bitmap_transfer_protocol_client_bitmap_request(IntPtr handle, IntPtr data);

    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static void ceiadapteridatapath_i_bitmap_transfer_protocol_client_transfer_bitmap_request(IntPtr handle, IntPtr data);

    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static void ceiadapteridatapath_i_bitmap_transfer_protocol_client_bitmap_request_ready(IntPtr handle, IntPtr data);

    /// <summary>
    /// This family and the record families below have a parameterless construct plus copy and
    /// equals. They lack try_add_ref, data and is_local, and they take no method table or callback.
    /// </summary>
    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static IntPtr ceiadapteridatapath_integer64__construct();

    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static System.Int32 ceiadapteridatapath_integer64__add_ref(IntPtr handle);

    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static void ceiadapteridatapath_integer64__remove_ref(IntPtr handle);

    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static IntPtr ceiadapteridatapath_integer64__copy(IntPtr handle);

    /// <summary>
    /// Comparing two IntPtr values in C# tests only whether they are the same handle. equals
    /// instead passes both handles to the native side and returns its Int32, which must be compared
    /// explicitly.
    /// </summary>
    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static System.Int32 ceiadapteridatapath_integer64__equals(IntPtr lhs, IntPtr rhs);

    /// <summary>
    /// As with every getter in this class, the value arrives through the out parameter, and the
    /// returned Int32 is a separate result. Reading only the return value does not give the field.
    /// </summary>
    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static System.Int32 ceiadapteridatapath_integer64_get_upper(IntPtr handle, out System.Int32 val);

    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static void ceiadapteridatapath_integer64_set_upper(IntPtr handle, System.Int32 val);

    /// <summary>
    /// If a caller combines upper and lower into one long, lower must go through uint. With upper 1
    /// and lower -1, (long)1 &lt;&lt; 32 | (uint)-1 gives 8589934591. Sign-extending lower instead
    /// gives -1, because every bit ends up set.
    /// </summary>
    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static System.Int32 ceiadapteridatapath_integer64_get_lower(IntPtr handle, out System.Int32 val);

    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static void ceiadapteridatapath_integer64_set_lower(IntPtr handle, System.Int32 val);

    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static IntPtr ceiadapteridatapath_uistring__construct();

    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static System.Int32 ceiadapteridatapath_uistring__add_ref(IntPtr handle);

    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static void ceiadapteridatapath_uistring__remove_ref(IntPtr handle);

    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static IntPtr ceiadapteridatapath_uistring__copy(IntPtr handle);

    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static System.Int32 ceiadapteridatapath_uistring__equals(IntPtr lhs, IntPtr rhs);

    /// <summary>
    /// The out IntPtr is copied back as a raw address with no text conversion. Reading characters
    /// from it needs Marshal and the native encoding, and this declaration states neither.
    /// </summary>
    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static System.Int32 ceiadapteridatapath_uistring_get_data(IntPtr handle, out IntPtr val);

    /// <summary>
    /// The setter likewise takes a raw IntPtr, so managed text must be written to native memory by
    /// the caller before the call.
    /// </summary>
    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static void ceiadapteridatapath_uistring_set_data(IntPtr handle, IntPtr val);

    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static IntPtr ceiadapteridatapath_rip_unit_id__construct();

    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static System.Int32 ceiadapteridatapath_rip_unit_id__add_ref(IntPtr handle);

    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static void ceiadapteridatapath_rip_unit_id__remove_ref(IntPtr handle);

    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static IntPtr ceiadapteridatapath_rip_unit_id__copy(IntPtr handle);

    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static System.Int32 ceiadapteridatapath_rip_unit_id__equals(IntPtr lhs, IntPtr rhs);

    /// <summary>
    /// The id of rip_unit_id is an IntPtr, unlike the Int32 id of bitmap_id below, so values read
    /// from one cannot be passed straight to the other's setter.
    /// </summary>
    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static System.Int32 ceiadapteridatapath_rip_unit_id_get_id(IntPtr handle, out IntPtr val);

    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static void ceiadapteridatapath_rip_unit_id_set_id(IntPtr handle, IntPtr val);

    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static IntPtr ceiadapteridatapath_bitmap_id__construct();

    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static System.Int32 ceiadapteridatapath_bitmap_id__add_ref(IntPtr handle);

    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static void ceiadapteridatapath_bitmap_id__remove_ref(IntPtr handle);

    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static IntPtr ceiadapteridatapath_bitmap_id__copy(IntPtr handle);

    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static System.Int32 ceiadapteridatapath_bitmap_id__equals(IntPtr lhs, IntPtr rhs);

    /// <summary>
    /// The id here is a plain Int32 returned through the out parameter, so it can be used directly
    /// without any pointer handling.
    /// </summary>
    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static System.Int32 ceiadapteridatapath_bitmap_id_get_id(IntPtr handle, out System.Int32 val);

    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static void ceiadapteridatapath_bitmap_id_set_id(IntPtr handle, System.Int32 val);

    /// <summary>
    /// bitmap_info has nine get/set pairs. Seven take Int32, compressed takes a byte, and only
    /// bitmap_id takes an IntPtr.
    /// </summary>
    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static IntPtr ceiadapteridatapath_bitmap_info__construct();

    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static System.Int32 ceiadapteridatapath_bitmap_info__add_ref(IntPtr handle);

    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static void ceiadapteridatapath_bitmap_info__remove_ref(IntPtr handle);

    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static IntPtr ceiadapteridatapath_bitmap_info__copy(IntPtr handle);

    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static System.Int32 ceiadapteridatapath_bitmap_info__equals(IntPtr lhs, IntPtr rhs);

    /// <summary>
    /// bitmap_id here is an IntPtr, which matches the handles bitmap_id__construct returns rather
    /// than the Int32 id inside them. To reach the number, read this handle and then call
    /// bitmap_id_get_id on it.
    /// </summary>
    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static System.Int32 ceiadapteridatapath_bitmap_info_get_bitmap_id(IntPtr handle, out IntPtr val);

    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static void ceiadapteridatapath_bitmap_info_set_bitmap_id(IntPtr handle, IntPtr val);

    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static System.Int32 ceiadapteridatapath_bitmap_info_get_engine_id(IntPtr handle, out System.Int32 val);

    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static void ceiadapteridatapath_bitmap_info_set_engine_id(IntPtr handle, System.Int32 val);

    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static System.Int32 ceiadapteridatapath_bitmap_info_get_type(IntPtr handle, out System.Int32 val);

    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static void ceiadapteridatapath_bitmap_info_set_type(IntPtr handle, System.Int32 val);

    /// <summary>
    /// compressed crosses as an unsigned byte. Test it with val != 0 rather than casting, since C#
    /// has no implicit conversion from byte to bool.
    /// </summary>
    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static System.Int32 ceiadapteridatapath_bitmap_info_get_compressed(IntPtr handle, out System.Byte val);

    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static void ceiadapteridatapath_bitmap_info_set_compressed(IntPtr handle, System.Byte val);

    /// <summary>
    /// The sizes are signed Int32. If managed code multiplies size_x by size_y in an unchecked
    /// context, 50000 times 50000 wraps from 2500000000 to -1794967296, so widen to long before
    /// multiplying.
    /// </summary>
    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static System.Int32 ceiadapteridatapath_bitmap_info_get_size_x(IntPtr handle, out System.Int32 val);

    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static void ceiadapteridatapath_bitmap_info_set_size_x(IntPtr handle, System.Int32 val);

    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static System.Int32 ceiadapteridatapath_bitmap_info_get_size_y(IntPtr handle, out System.Int32 val);

    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static void ceiadapteridatapath_bitmap_info_set_size_y(IntPtr handle, System.Int32 val);

    /// <summary>
    /// The resolutions are also plain Int32 getter and setter pairs. The declarations set no range,
    /// so zero and negative values pass through unchanged.
    /// </summary>
    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static System.Int32 ceiadapteridatapath_bitmap_info_get_resolution_x(IntPtr handle, out System.Int32 val);

    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static void ceiadapteridatapath_bitmap_info_set_resolution_x(IntPtr handle, System.Int32 val);

    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static System.Int32 ceiadapteridatapath_bitmap_info_get_resolution_y(IntPtr handle, out System.Int32 val);

    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static void ceiadapteridatapath_bitmap_info_set_resolution_y(IntPtr handle, System.Int32 val);

    /// <summary>
    /// The setter takes System.Int32, so counts above 2147483647 cannot be expressed. An unchecked
    /// cast of a long 3000000000 yields -1294967296, so range-check before casting.
    /// </summary>
    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static System.Int32 ceiadapteridatapath_bitmap_info_get_transfer_size(IntPtr handle, out System.Int32 val);

    [DllImport("ceiadapteridatapath.common.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static void ceiadapteridatapath_bitmap_info_set_transfer_size(IntPtr handle, System.Int32 val);
  }
}
