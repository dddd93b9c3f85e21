/*
 * Lets managed code and a native library call the bitmap transfer server interface. The proxy
 * turns managed calls into native calls on a shared handle and counts its references in static
 * tables. The stub exposes a managed implementation through a native handle keyed by an integer id
 * and sends native callbacks back to it. A native release callback removes stub entries.
 */
using System;
using System.Collections.Generic;
using Ixvera.Proglibs.Dus;

namespace Ixvera.IFace.Ceiadapteridatapath {
internal class IBitmapTransferProtocolServerProxy : IIBitmapTransferProtocolServer, IDisposable {
  /// <summary>
  /// Weak references, so an unreferenced proxy can be collected and rebuilt on the next lookup;
  /// these tables are guarded by lock(mProxies).
  /// </summary>
  private static Dictionary<IntPtr, WeakReference> mProxies = new Dictionary<IntPtr, WeakReference>();
  /// <summary>
  /// Proxy objects created per handle; remove_ref is called only when this count falls to zero.
  /// </summary>
  private static Dictionary<IntPtr, int> mReferenceCounts = new Dictionary<IntPtr, int>();
  private int mObjectReferenceCount;
  private IntPtr mHandle;
  private bool mDisposed;

  private IBitmapTransferProtocolServerProxy(IntPtr instance) {
    mHandle = instance;

    CWrapper.ceiadapteridatapath_i_bitmap_transfer_protocol_server__add_ref(instance);
  }

  // Destructor, calling Dispose(false)
  ~IBitmapTransferProtocolServerProxy() {
    // The finalizer changes no counts; it only asserts that Dispose() has already run.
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

      // Each Dispose() lowers the object count, but only the call that reaches zero lowers the
      // per-handle count. The native reference goes only when that count is zero too. Example:
      // with one proxy returned three times, the third Dispose() does the release.
      if(disposing && mObjectReferenceCount == 0 && !mDisposed) {
        mDisposed = true;

        if(--mReferenceCounts[mHandle] == 0) {
          mProxies.Remove(mHandle);
          mReferenceCounts.Remove(mHandle);

          CWrapper.ceiadapteridatapath_i_bitmap_transfer_protocol_server__remove_ref(mHandle);
        }
      }
    }
  }
  /// <summary>
  /// The native string is destructed after the call because the call still uses it.
  /// </summary>
  public void BindTo(String peer) {
    IntPtr peer_ = CeiadapteridatapathConverter.Convert_string_TO_ceiadapteridatapath__string_h(peer);

    CWrapper.ceiadapteridatapath_i_bitmap_transfer_protocol_server_bind_to(mHandle, peer_);
    CWrapper.ceiadapteridatapath_string__destruct(peer_);
  }
  public void UnbindFrom(String peer) {
    IntPtr peer_ = CeiadapteridatapathConverter.Convert_string_TO_ceiadapteridatapath__string_h(peer);

    CWrapper.ceiadapteridatapath_i_bitmap_transfer_protocol_server_unbind_from(mHandle, peer_);
    CWrapper.ceiadapteridatapath_string__destruct(peer_);
  }
  /// <summary>
  /// A bool becomes a byte value, so there is no native temporary to free afterward.
  /// </summary>
  public void ValidateConnectionRequestReady(Boolean data) {
    byte data_ = CeiadapteridatapathConverter.Convert_bool_TO_ceiadapteridatapath__boolean_t(data);

    CWrapper.ceiadapteridatapath_i_bitmap_transfer_protocol_server_validate_connection_request_ready(mHandle, data_);
  }
  /// <summary>
  /// The converted BitmapInfo handle is released with remove_ref once the call returns.
  /// </summary>
  public void BitmapInfoData(BitmapInfo data) {
    IntPtr data_ = CeiadapteridatapathConverter.Convert_BitmapInfo_TO_ceiadapteridatapath_bitmap_info_h(data);

    CWrapper.ceiadapteridatapath_i_bitmap_transfer_protocol_server_bitmap_info_data(mHandle, data_);
    CWrapper.ceiadapteridatapath_bitmap_info__remove_ref(data_);
  }

  /// <summary>
  /// Reuses the live proxy for this handle and raises its object count, or builds and registers a
  /// new one; each returned reference needs one Dispose().
  /// </summary>
  internal static IIBitmapTransferProtocolServer CreateObjFromHandle(IntPtr instance) {
    lock(mProxies) {
      Dus.Trace3("Create IResource object for instance: [" + instance.ToString() + "].", "DUS");

      IBitmapTransferProtocolServerProxy ret = null;

      // A dead weak reference leaves ret null, so a new proxy is created below.
      if(mProxies.ContainsKey(instance)) {
        ret = mProxies[instance].Target as IBitmapTransferProtocolServerProxy;

        if(ret != null) {
          ret.mObjectReferenceCount++;
          Dus.Trace3("Existing object re-used, number of references: [" + ret.mObjectReferenceCount
            + "].", "DUS");
        }
      }

      if(ret == null) {
        ret = new IBitmapTransferProtocolServerProxy(instance);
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
  /// Returns a proxy's handle with an added native reference for the caller, or IntPtr.Zero for any
  /// object that is not a proxy.
  /// </summary>
  internal static IntPtr GetHandle(IIBitmapTransferProtocolServer instance) {
    IntPtr ret = IntPtr.Zero;

    IBitmapTransferProtocolServerProxy proxy = instance as IBitmapTransferProtocolServerProxy;

    if(proxy != null) {
      ret = proxy.mHandle;

      CWrapper.ceiadapteridatapath_i_bitmap_transfer_protocol_server__add_ref(ret);
    }

    return ret;
  }
}

internal class IBitmapTransferProtocolServerStub {
  /// <summary>
  /// Keyed by the id that each native handle carries as its data value.
  /// </summary>
  private static Dictionary<int, IIBitmapTransferProtocolServer> mReferences = new Dictionary<int, IIBitmapTransferProtocolServer>();
  private static int mIIBitmapTransferProtocolServerId;
  private static Dictionary<IIBitmapTransferProtocolServer, IntPtr> mStubs = new Dictionary<IIBitmapTransferProtocolServer, IntPtr>();
  private static IntPtr mHandle;

  /// <summary>
  /// Static so the delegates stay reachable while native code may call them.
  /// </summary>
  private static IIBitmapTransferProtocolServer_OnReleaseDelegate onReleaseDelegate = new IIBitmapTransferProtocolServer_OnReleaseDelegate(OnRelease);
  private static IIBitmapTransferProtocolServerDelegates callbackDelegates = new IIBitmapTransferProtocolServerDelegates(new IIBitmapTransferProtocolServer_BindToDelegate(BindTo), new IIBitmapTransferProtocolServer_UnbindFromDelegate(UnbindFrom), new IIBitmapTransferProtocolServer_ValidateConnectionRequestReadyDelegate(ValidateConnectionRequestReady), new IIBitmapTransferProtocolServer_BitmapInfoDataDelegate(BitmapInfoData));

  /// <summary>
  /// Reuses the cached handle only when try_add_ref returns nonzero. Otherwise it takes a new id
  /// and constructs a new handle, overwriting the cache entry. mReferences is locked inside mStubs.
  /// </summary>
  internal static IntPtr CreateHandle(IIBitmapTransferProtocolServer serverInstance) {
    lock(mStubs) {
      IntPtr retHandle;

      if(mStubs.ContainsKey(serverInstance) && CWrapper.ceiadapteridatapath_i_bitmap_transfer_protocol_server__try_add_ref(mStubs[serverInstance]) != 0)
        retHandle = mStubs[serverInstance];
      else {
        int id;

        lock(mReferences) {
          id = mIIBitmapTransferProtocolServerId++;
          mReferences[id] = serverInstance;
        }

        // The id goes in as data; the 2 is the same value passed to is_local.
        retHandle = CWrapper.ceiadapteridatapath_i_bitmap_transfer_protocol_server__construct(callbackDelegates, new IntPtr(id), 2, onReleaseDelegate);
        mStubs[serverInstance] = retHandle;
      }

      return retHandle;
    }
  }

  /// <summary>
  /// Returns null when is_local returns 0, or else the instance registered under the handle's data
  /// id.
  /// </summary>
  internal static IIBitmapTransferProtocolServer GetObjFromHandle(IntPtr handle) {
    IIBitmapTransferProtocolServer retInstance = null;

    lock(mReferences) {
      if(CWrapper.ceiadapteridatapath_i_bitmap_transfer_protocol_server__is_local(handle, 2) != 0)
        retInstance = mReferences[(int)CWrapper.ceiadapteridatapath_i_bitmap_transfer_protocol_server__data(handle)];
    }

    return retInstance;
  }

  internal static IntPtr Handle {
    get { return mHandle; }
    set { mHandle = value; }
  }

  /// <summary>
  /// Removes the cache entry only if it still points at this handle, so a newer handle for the same
  /// instance is not dropped. The locks are taken one at a time.
  /// </summary>
  internal static void OnRelease(IntPtr handle) {
    int id = (int)CWrapper.ceiadapteridatapath_i_bitmap_transfer_protocol_server__data(handle);
    IIBitmapTransferProtocolServer target;

    lock(mReferences) {
      target = mReferences[id];

      mReferences.Remove(id);
    }

    lock(mStubs) {
      if(mStubs.ContainsKey(target) && mStubs[target] == handle)
        mStubs.Remove(target);
    }
  }

  internal static void BindTo(IntPtr instance, IntPtr peer) {
    IIBitmapTransferProtocolServer instance_ = GetObjFromHandle(instance);
    String peer_ = CeiadapteridatapathConverter.Convert_ceiadapteridatapath__string_h_TO_string(peer);

    instance_.BindTo(peer_);
  }

  internal static void UnbindFrom(IntPtr instance, IntPtr peer) {
    IIBitmapTransferProtocolServer instance_ = GetObjFromHandle(instance);
    String peer_ = CeiadapteridatapathConverter.Convert_ceiadapteridatapath__string_h_TO_string(peer);

    instance_.UnbindFrom(peer_);
  }

  /// <summary>
  /// The flag arrives as a byte and becomes a bool before it is forwarded.
  /// </summary>
  internal static void ValidateConnectionRequestReady(IntPtr instance, byte data) {
    IIBitmapTransferProtocolServer instance_ = GetObjFromHandle(instance);
    bool data_ = CeiadapteridatapathConverter.Convert_ceiadapteridatapath__boolean_t_TO_bool(data);

    instance_.ValidateConnectionRequestReady(data_);
  }

  internal static void BitmapInfoData(IntPtr instance, IntPtr data) {
    IIBitmapTransferProtocolServer instance_ = GetObjFromHandle(instance);
    BitmapInfo data_ = CeiadapteridatapathConverter.Convert_ceiadapteridatapath_bitmap_info_h_TO_BitmapInfo(data);

    instance_.BitmapInfoData(data_);
  }
} // End of class

/// <summary>
/// Marshaled by value with sequential layout, so the field order matches the callback slots and
/// must not change.
/// </summary>
internal struct IIBitmapTransferProtocolServerDelegates
{
  private IIBitmapTransferProtocolServer_BindToDelegate BindTo;
  private IIBitmapTransferProtocolServer_UnbindFromDelegate UnbindFrom;
  private IIBitmapTransferProtocolServer_ValidateConnectionRequestReadyDelegate ValidateConnectionRequestReady;
  private IIBitmapTransferProtocolServer_BitmapInfoDataDelegate BitmapInfoData;

  internal IIBitmapTransferProtocolServerDelegates(IIBitmapTransferProtocolServer_BindToDelegate bindTo, IIBitmapTransferProtocolServer_UnbindFromDelegate unbindFrom, IIBitmapTransferProtocolServer_ValidateConnectionRequestReadyDelegate validateConnectionRequestReady, IIBitmapTransferProtocolServer_BitmapInfoDataDelegate bitmapInfoData) {
    BindTo=bindTo;
    UnbindFrom=unbindFrom;
    ValidateConnectionRequestReady=validateConnectionRequestReady;
    BitmapInfoData=bitmapInfoData;
  }
}
}
