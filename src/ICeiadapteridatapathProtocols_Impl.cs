/*
 * Represents a native protocols object as a managed ICeiadapteridatapathProtocols whose calls are
 * forwarded to native code. CreateObjFromHandle reuses a live proxy for a handle through a
 * weak-reference table and counts each hand-out. Dispose must be called once per hand-out. The
 * last call retires the proxy, and when no other proxy for that handle remains, it releases the
 * native reference the constructor took. Both static tables are changed only under a lock on
 * mProxies.
 */
namespace Ixvera.IFace.Ceiadapteridatapath
{
    using System;
    using System.Collections.Generic;
    using static Ixvera.Proglibs.Dus.Dus;
    using int32 = System.Int32;
    using int64 = System.Int64;

    internal class
    CeiadapteridatapathProtocolsProxy : ICeiadapteridatapathProtocols, IDisposable
    {
        /// <summary>
        /// Weak references let an unused proxy be collected while the table still maps its handle.
        /// </summary>
        private static Dictionary<IntPtr, WeakReference> mProxies = new Dictionary<IntPtr, WeakReference>();
        /// <summary>
        /// Counts the proxy objects created per handle. A new proxy is created when the weak target
        /// is gone, so a handle whose first proxy was collected without being disposed climbs from
        /// 1 to 2.
        /// </summary>
        private static Dictionary<IntPtr, Int32> mReferenceCounts = new Dictionary<IntPtr, Int32>();

        /// <summary>
        /// Number of hand-outs from CreateObjFromHandle minus the explicit Dispose calls.
        /// </summary>
        private int mObjectReferenceCount;
        private IntPtr mHandle;
        private Boolean mDisposed;

        private
        CeiadapteridatapathProtocolsProxy(IntPtr instance)
        {
            mHandle = instance;
            CWrapper.ceiadapteridatapath_ceiadapteridatapath_protocols__add_ref(instance);
        }

        ~
        CeiadapteridatapathProtocolsProxy()
        {
            // The finalizer path never decrements or releases anything; it only traces and asserts
            // that Dispose already finished.
            Dispose(false);
        }

        public void
        Dispose()
        {
            Dispose(true);
        }

        private void
        Dispose(Boolean disposing)
        {
            lock (mProxies)
            {
                if (disposing)
                {
                    mObjectReferenceCount--;
                }

                Trace3("Dispose called object reference count: " + mObjectReferenceCount
                    + ", for object: " + mHandle.ToString()
                    + ", disposing: " + disposing.ToString()
                    + " , already disposed: " + mDisposed.ToString() + ".", "DUS");
                Assert(disposing || mDisposed, "IPC object not disposed, destructor was called with IPC references left!", "DUS");

                // mDisposed makes the release happen at most once, even if Dispose is called again
                // after the count has reached zero and would go negative.
                if ((disposing) && (mObjectReferenceCount == 0) && (!mDisposed))
                {
                    mDisposed = true;

                    mReferenceCounts[mHandle]--;
                    if (mReferenceCounts[mHandle] == 0)
                    {
                        mProxies.Remove(mHandle);
                        mReferenceCounts.Remove(mHandle);
                        CWrapper.ceiadapteridatapath_ceiadapteridatapath_protocols__remove_ref(mHandle);
                    }
                }
            }
        }

        public IIBitmapTransferProtocolServer
        GetIBitmapTransferProtocolServer
            (
            IIBitmapTransferProtocolClient client
            )
        {
            IntPtr in0 = CeiadapteridatapathConverter.Convert_IIBitmapTransferProtocolClient_TO_ceiadapteridatapath_i_bitmap_transfer_protocol_client_h(client);
            IntPtr cResult;

            cResult = CWrapper.ceiadapteridatapath_ceiadapteridatapath_protocols_get_i_bitmap_transfer_protocol_server(mHandle, in0);
            // in0 holds a reference obtained by the converter, and it is released once the native
            // call has used it.
            CWrapper.ceiadapteridatapath_i_bitmap_transfer_protocol_client__remove_ref(in0);
            IIBitmapTransferProtocolServer result;

            result = CeiadapteridatapathConverter.Convert_ceiadapteridatapath_i_bitmap_transfer_protocol_server_h_TO_IIBitmapTransferProtocolServer(cResult);
            // The converted result is either a local object or a proxy holding its own reference,
            // so the reference returned with cResult is dropped.
            CWrapper.ceiadapteridatapath_i_bitmap_transfer_protocol_server__remove_ref(cResult);
            return result;
        }

        internal static ICeiadapteridatapathProtocols
        CreateObjFromHandle(IntPtr instance)
        {
            lock (mProxies)
            {
                Trace3("Create IResource object for instance: [" + instance.ToString() + "].", "DUS");
                
                CeiadapteridatapathProtocolsProxy ret = null;

                if (mProxies.ContainsKey(instance))
                {
                    // A collected target leaves ret null, which falls through to creating a fresh
                    // proxy for the same handle.
                    ret = mProxies[instance].Target as CeiadapteridatapathProtocolsProxy;
                    if (ret != null)
                    {
                        ret.mObjectReferenceCount++;
                        Trace3("Existing object re-used, number of references: [" + ret.mObjectReferenceCount + "].", "DUS");
                    }
                }

                if (ret == null)
                {
                    ret = new CeiadapteridatapathProtocolsProxy(instance);
                    ret.mObjectReferenceCount = 1;

                    mProxies[instance] = new WeakReference(ret);

                    if (mReferenceCounts.ContainsKey(instance))
                    {
                        mReferenceCounts[instance]++;
                    }
                    else
                    {
                        mReferenceCounts[instance] = 1;
                    }
                    Trace3("New object created, number of objects for this instance: [" + mReferenceCounts[instance] + "].", "DUS");
                }

                return ret;
            }
        }

        internal static IntPtr
        GetHandle(ICeiadapteridatapathProtocols instance)
        {
            var handle = IntPtr.Zero;

            // Only proxies have a native handle; any other implementation yields IntPtr.Zero,
            // which the converter answers by creating a stub. The added reference belongs to the
            // caller.
            var proxy = instance as CeiadapteridatapathProtocolsProxy;
            if (proxy != null)
            {
                handle = proxy.mHandle;
                CWrapper.ceiadapteridatapath_ceiadapteridatapath_protocols__add_ref(handle);
            }

            return handle;
        }
    }
}
