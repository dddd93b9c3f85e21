/*
 * Lets managed code and a native library call the bitmap transfer client interface in both
 * directions. The proxy wraps a native handle: each call converts its argument to a native value,
 * calls through CWrapper, then frees that temporary. The stub works the other way round. It
 * registers a managed implementation under an integer id, builds a native handle that carries the
 * id and a delegate table, and sends each native callback back to the registered object. Both
 * classes keep static tables under locks.
 */
using System;
using System.Collections.Generic;
using Ixvera.Proglibs.Dus;

namespace Ixvera.IFace.Ceiadapteridatapath {
internal class IBitmapTransferProtocolClientProxy : IIBitmapTransferProtocolClient, IDisposable {
  /// <summary>
  /// Holds one proxy per native handle through a weak reference, so a proxy no one holds can be
  /// collected. A later lookup then builds a new proxy. All the static tables and each proxy's
  /// mObjectReferenceCount are guarded by lock(mProxies).
  /// </summary>
  private static Dictionary<IntPtr, WeakReference> mProxies = new Dictionary<IntPtr, WeakReference>();
  /// <summary>
  /// Counts the proxy objects created for each handle, including ones whose weak reference has
  /// since died. The native remove_ref in Dispose runs only when this count reaches zero.
  /// </summary>
  private static Dictionary<IntPtr, int> mReferenceCounts = new Dictionary<IntPtr, int>();
  private int mObjectReferenceCount;
  private IntPtr mHandle;
  private bool mDisposed;

  private IBitmapTransferProtocolClientProxy(IntPtr instance) {
    mHandle = instance;

    CWrapper.ceiadapteridatapath_i_bitmap_transfer_protocol_client__add_ref(instance);
  }

  // Destructor, calling Dispose(false)
  ~IBitmapTransferProtocolClientProxy() {
    // Passing false leaves every count untouched; the call only asserts that Dispose() already did
    // the work.
    Dispose(false);
  }

  // Implements IDisposable.
  public void Dispose() {
    // Call private implementation.
    Dispose(true);
  }

  // Private implementation of Dispose pattern.
  private void Dispose(bool disposing) {
    lock(mProxies) {
      if(disposing)
        mObjectReferenceCount--;

      Dus.Trace3("Dispose called object reference count: " + mObjectReferenceCount
        + ", for object: " + mHandle.ToString() + ", disposing: " + disposing.ToString()
        + " , already disposed: " + mDisposed.ToString() + ".", "DUS");

      Dus.Assert(disposing || mDisposed, "IPC object not disposed, destructor was called with IPC references left!", "DUS");

      // Only the Dispose() that brings the object count to zero goes further, and mDisposed stops
      // this from running twice. Example: two CreateObjFromHandle(h) calls on a live proxy give a
      // count of 2. The first Dispose() leaves 1 and does nothing more. The second reaches 0 and
      // lowers mReferenceCounts[h]; if that hits 0, h leaves both tables and remove_ref is called.
      if(disposing && mObjectReferenceCount == 0 && !mDisposed) {
        mDisposed = true;

        if(--mReferenceCounts[mHandle] == 0) {
          mProxies.Remove(mHandle);
          mReferenceCounts.Remove(mHandle);

          CWrapper.ceiadapteridatapath_i_bitmap_transfer_protocol_client__remove_ref(mHandle);
        }
      }
    }
  }
  /// <summary>
  /// The converted native string must outlive the native call, so it is destructed only after the
  /// call returns.
  /// </summary>
  public void BoundTo(String peer) {
    IntPtr peer_ = CeiadapteridatapathConverter.Convert_string_TO_ceiadapteridatapath__string_h(peer);

    CWrapper.ceiadapteridatapath_i_bitmap_transfer_protocol_client_bound_to(mHandle, peer_);
    CWrapper.ceiadapteridatapath_string__destruct(peer_);
  }
  public void UnboundFrom(String peer) {
    IntPtr peer_ = CeiadapteridatapathConverter.Convert_string_TO_ceiadapteridatapath__string_h(peer);

    CWrapper.ceiadapteridatapath_i_bitmap_transfer_protocol_client_unbound_from(mHandle, peer_);
    CWrapper.ceiadapteridatapath_string__destruct(peer_);
  }
  /// <summary>
  /// Same order as BoundTo, but the converted RipUnitId handle is released with remove_ref.
  /// </summary>
  public void ValidateConnectionRequest(RipUnitId data) {
    IntPtr data_ = CeiadapteridatapathConverter.Convert_RipUnitId_TO_ceiadapteridatapath_rip_unit_id_h(data);

    CWrapper.ceiadapteridatapath_i_bitmap_transfer_protocol_client_validate_connection_request(mHandle, data_);
    CWrapper.ceiadapteridatapath_rip_unit_id__remove_ref(data_);
  }
  /// <summary>
  /// This method and the two after it convert the BitmapId, make their own native call, then
  /// remove_ref the converted handle.
  /// </summary>
  public void BitmapRequest(BitmapId data) {
    IntPtr data_ = CeiadapteridatapathConverter.Convert_BitmapId_TO_ceiadapteridatapath_bitmap_id_h(data);

    CWrapper.ceiadapteridatapath_i_bitmap_transfer_protocol_client_bitmap_request(mHandle, data_);
    CWrapper.ceiadapteridatapath_bitmap_id__remove_ref(data_);
  }
  public void TransferBitmapRequest(BitmapId data) {
    IntPtr data_ = CeiadapteridatapathConverter.Convert_BitmapId_TO_ceiadapteridatapath_bitmap_id_h(data);

    CWrapper.ceiadapteridatapath_i_bitmap_transfer_protocol_client_transfer_bitmap_request(mHandle, data_);
    CWrapper.ceiadapteridatapath_bitmap_id__remove_ref(data_);
  }
  public void BitmapRequestReady(BitmapId data) {
    IntPtr data_ = CeiadapteridatapathConverter.Convert_BitmapId_TO_ceiadapteridatapath_bitmap_id_h(data);

    CWrapper.ceiadapteridatapath_i_bitmap_transfer_protocol_client_bitmap_request_ready(mHandle, data_);
    CWrapper.ceiadapteridatapath_bitmap_id__remove_ref(data_);
  }

  /// <summary>
  /// Returns the live cached proxy and raises its object count by one. If there is none, it builds
  /// a new proxy, stores a fresh weak reference and raises the per-handle count. Each returned
  /// reference needs one Dispose().
  /// </summary>
  internal static IIBitmapTransferProtocolClient CreateObjFromHandle(IntPtr instance) {
    lock(mProxies) {
      Dus.Trace3("Create IResource object for instance: [" + instance.ToString() + "].", "DUS");

      IBitmapTransferProtocolClientProxy ret = null;

      // The entry can remain after the GC has collected the proxy; Target is then null, and a
      // replacement is created below.
      if(mProxies.ContainsKey(instance)) {
        ret = mProxies[instance].Target as IBitmapTransferProtocolClientProxy;

        if(ret != null) {
          ret.mObjectReferenceCount++;
          Dus.Trace3("Existing object re-used, number of references: [" + ret.mObjectReferenceCount
            + "].", "DUS");
        }
      }

      if(ret == null) {
        ret = new IBitmapTransferProtocolClientProxy(instance);
        ret.mObjectReferenceCount = 1;

        mProxies[instance] = new WeakReference(ret);

        if(mReferenceCounts.ContainsKey(instance)) {
          mReferenceCounts[instance]++;
        } else {
          mReferenceCounts[instance] = 1;
        }

        Dus.Trace3("New object created, number of objects for this instance: [" + mReferenceCounts[instance] + "].", "DUS");
      }

      return ret;
    }
  }

  /// <summary>
  /// Gives the caller the proxy's raw handle with one extra native reference to release. For null
  /// or for any object that is not this proxy type, it returns IntPtr.Zero and adds no reference.
  /// </summary>
  internal static IntPtr GetHandle(IIBitmapTransferProtocolClient instance) {
    IntPtr ret = IntPtr.Zero;

    IBitmapTransferProtocolClientProxy proxy = instance as IBitmapTransferProtocolClientProxy;

    if(proxy != null) {
      ret = proxy.mHandle;

      CWrapper.ceiadapteridatapath_i_bitmap_transfer_protocol_client__add_ref(ret);
    }

    return ret;
  }
}

internal class IBitmapTransferProtocolClientStub {
  /// <summary>
  /// Maps each id to its managed implementation; the same id is stored as the native handle's data
  /// value.
  /// </summary>
  private static Dictionary<int, IIBitmapTransferProtocolClient> mReferences = new Dictionary<int, IIBitmapTransferProtocolClient>();
  private static int mIIBitmapTransferProtocolClientId;
  private static Dictionary<IIBitmapTransferProtocolClient, IntPtr> mStubs = new Dictionary<IIBitmapTransferProtocolClient, IntPtr>();
  private static IntPtr mHandle;

  /// <summary>
  /// These delegates sit in static fields so they stay reachable for as long as native code may
  /// call through them.
  /// </summary>
  private static IIBitmapTransferProtocolClient_OnReleaseDelegate onReleaseDelegate = new IIBitmapTransferProtocolClient_OnReleaseDelegate(OnRelease);
  private static IIBitmapTransferProtocolClientDelegates callbackDelegates = new IIBitmapTransferProtocolClientDelegates(new IIBitmapTransferProtocolClient_BoundToDelegate(BoundTo), new IIBitmapTransferProtocolClient_UnboundFromDelegate(UnboundFrom), new IIBitmapTransferProtocolClient_ValidateConnectionRequestDelegate(ValidateConnectionRequest), new IIBitmapTransferProtocolClient_BitmapRequestDelegate(BitmapRequest), new IIBitmapTransferProtocolClient_TransferBitmapRequestDelegate(TransferBitmapRequest), new IIBitmapTransferProtocolClient_BitmapRequestReadyDelegate(BitmapRequestReady));

  /// <summary>
  /// The cached handle is reused only if try_add_ref on it returns nonzero. Otherwise the instance
  /// gets a new id and a new native handle, and that handle replaces the old cache entry. The lock
  /// order is mStubs, then mReferences.
  /// </summary>
  internal static IntPtr CreateHandle(IIBitmapTransferProtocolClient serverInstance) {
    lock(mStubs) {
      IntPtr retHandle;

      if(mStubs.ContainsKey(serverInstance) && CWrapper.ceiadapteridatapath_i_bitmap_transfer_protocol_client__try_add_ref(mStubs[serverInstance]) != 0)
        retHandle = mStubs[serverInstance];
      else {
        int id;

        lock(mReferences) {
          id = mIIBitmapTransferProtocolClientId++;
          mReferences[id] = serverInstance;
        }

        // The id is passed as the data pointer and read back through __data; the 2 matches the
        // value that GetObjFromHandle passes to is_local.
        retHandle = CWrapper.ceiadapteridatapath_i_bitmap_transfer_protocol_client__construct(callbackDelegates, new IntPtr(id), 2, onReleaseDelegate);
        mStubs[serverInstance] = retHandle;
      }

      return retHandle;
    }
  }

  /// <summary>
  /// Returns null when is_local returns 0. Otherwise it casts the handle's data back to the id and
  /// looks it up; the lookup throws if that id was already released.
  /// </summary>
  internal static IIBitmapTransferProtocolClient GetObjFromHandle(IntPtr handle) {
    IIBitmapTransferProtocolClient retInstance = null;

    lock(mReferences) {
      if(CWrapper.ceiadapteridatapath_i_bitmap_transfer_protocol_client__is_local(handle, 2) != 0)
        retInstance = mReferences[(int)CWrapper.ceiadapteridatapath_i_bitmap_transfer_protocol_client__data(handle)];
    }

    return retInstance;
  }

  internal static IntPtr Handle {
    get { return mHandle; }
    set { mHandle = value; }
  }

  /// <summary>
  /// Native code calls this through onReleaseDelegate. It drops the cached handle only if the cache
  /// still holds this handle, because CreateHandle may already have stored a newer one for the same
  /// instance. The two locks are taken one after the other and never nested, so the order never
  /// runs opposite to CreateHandle.
  /// </summary>
  internal static void OnRelease(IntPtr handle) {
    int id = (int)CWrapper.ceiadapteridatapath_i_bitmap_transfer_protocol_client__data(handle);
    IIBitmapTransferProtocolClient target;

    lock(mReferences) {
      target = mReferences[id];

      mReferences.Remove(id);
    }

    lock(mStubs) {
      if(mStubs.ContainsKey(target) && mStubs[target] == handle)
        mStubs.Remove(target);
    }
  }

  /// <summary>
  /// Each callback maps the handle back to its implementation, converts the native argument into a
  /// managed value and forwards the call.
  /// </summary>
  internal static void BoundTo(IntPtr instance, IntPtr peer) {
    IIBitmapTransferProtocolClient instance_ = GetObjFromHandle(instance);
    String peer_ = CeiadapteridatapathConverter.Convert_ceiadapteridatapath__string_h_TO_string(peer);

    instance_.BoundTo(peer_);
  }

  internal static void UnboundFrom(IntPtr instance, IntPtr peer) {
    IIBitmapTransferProtocolClient instance_ = GetObjFromHandle(instance);
    String peer_ = CeiadapteridatapathConverter.Convert_ceiadapteridatapath__string_h_TO_string(peer);

    instance_.UnboundFrom(peer_);
  }

  internal static void ValidateConnectionRequest(IntPtr instance, IntPtr data) {
    IIBitmapTransferProtocolClient instance_ = GetObjFromHandle(instance);
    RipUnitId data_ = CeiadapteridatapathConverter.Convert_ceiadapteridatapath_rip_unit_id_h_TO_RipUnitId(data);

    instance_.ValidateConnectionRequest(data_);
  }

  internal static void BitmapRequest(IntPtr instance, IntPtr data) {
    IIBitmapTransferProtocolClient instance_ = GetObjFromHandle(instance);
    BitmapId data_ = CeiadapteridatapathConverter.Convert_ceiadapteridatapath_bitmap_id_h_TO_BitmapId(data);

    instance_.BitmapRequest(data_);
  }

  internal static void TransferBitmapRequest(IntPtr instance, IntPtr data) {
    IIBitmapTransferProtocolClient instance_ = GetObjFromHandle(instance);
    BitmapId data_ = CeiadapteridatapathConverter.Convert_ceiadapteridatapath_bitmap_id_h_TO_BitmapId(data);

    instance_.TransferBitmapRequest(data_);
  }

  internal static void BitmapRequestReady(IntPtr instance, IntPtr data) {
    IIBitmapTransferProtocolClient instance_ = GetObjFromHandle(instance);
    BitmapId data_ = CeiadapteridatapathConverter.Convert_ceiadapteridatapath_bitmap_id_h_TO_BitmapId(data);

    instance_.BitmapRequestReady(data_);
  }
} // End of class

/// <summary>
/// Passed by value to the native construct call. With the default sequential layout, field order
/// decides which callback sits in which slot, so the fields must keep the order the constructor
/// uses.
/// </summary>
internal struct IIBitmapTransferProtocolClientDelegates
{
  private IIBitmapTransferProtocolClient_BoundToDelegate BoundTo;
  private IIBitmapTransferProtocolClient_UnboundFromDelegate UnboundFrom;
  private IIBitmapTransferProtocolClient_ValidateConnectionRequestDelegate ValidateConnectionRequest;
  private IIBitmapTransferProtocolClient_BitmapRequestDelegate BitmapRequest;
  private IIBitmapTransferProtocolClient_TransferBitmapRequestDelegate TransferBitmapRequest;
  private IIBitmapTransferProtocolClient_BitmapRequestReadyDelegate BitmapRequestReady;

  internal IIBitmapTransferProtocolClientDelegates(IIBitmapTransferProtocolClient_BoundToDelegate boundTo, IIBitmapTransferProtocolClient_UnboundFromDelegate unboundFrom, IIBitmapTransferProtocolClient_ValidateConnectionRequestDelegate validateConnectionRequest, IIBitmapTransferProtocolClient_BitmapRequestDelegate bitmapRequest, IIBitmapTransferProtocolClient_TransferBitmapRequestDelegate transferBitmapRequest, IIBitmapTransferProtocolClient_BitmapRequestReadyDelegate bitmapRequestReady) {
    BoundTo=boundTo;
    UnboundFrom=unboundFrom;
    ValidateConnectionRequest=validateConnectionRequest;
    BitmapRequest=bitmapRequest;
    TransferBitmapRequest=transferBitmapRequest;
    BitmapRequestReady=bitmapRequestReady;
  }
}
}
