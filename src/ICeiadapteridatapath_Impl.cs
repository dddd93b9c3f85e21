/*
 * Forwards ICeiadapteridatapath calls from managed code to a native handle. Proxies are shared per
 * handle through a weak-reference table and counted per hand-out. The constructor adds a native
 * reference, and only the Dispose call that brings the hand-out count to zero, with no other proxy
 * left for the handle, removes it again. GetProtocolsServer marshals its string argument in and
 * its interface result out, releasing each temporary native handle.
 */
namespace Ixvera.IFace.Ceiadapteridatapath
{
    using System;
    using System.Collections.Generic;
    using static Ixvera.Proglibs.Dus.Dus;
    using int32 = System.Int32;
    using int64 = System.Int64;

    internal class
    CeiadapteridatapathProxy : ICeiadapteridatapath, IDisposable
    {
        private static Dictionary<IntPtr, WeakReference> mProxies = new Dictionary<IntPtr, WeakReference>();
        /// <summary>
        /// Counts proxy objects per handle. A proxy collected without full disposal leaves its
        /// count behind, so the next proxy for that handle raises it, for example from 1 to 2.
        /// </summary>
        private static Dictionary<IntPtr, Int32> mReferenceCounts = new Dictionary<IntPtr, Int32>();

        private int mObjectReferenceCount;
        private IntPtr mHandle;
        /// <summary>
        /// Set once the last hand-out is disposed, so later Dispose calls do not decrement the
        /// shared count again.
        /// </summary>
        private Boolean mDisposed;

        private
        CeiadapteridatapathProxy(IntPtr instance)
        {
            mHandle = instance;
            CWrapper.ceiadapteridatapath_ceiadapteridatapath__add_ref(instance);
        }

        ~
        CeiadapteridatapathProxy()
        {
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
                // When called from the finalizer, this only passes if Dispose already completed.
                Assert(disposing || mDisposed, "IPC object not disposed, destructor was called with IPC references left!", "DUS");

                if ((disposing) && (mObjectReferenceCount == 0) && (!mDisposed))
                {
                    mDisposed = true;

                    // One proxy retires here; the native reference is released only when no proxy
                    // for the handle is left.
                    mReferenceCounts[mHandle]--;
                    if (mReferenceCounts[mHandle] == 0)
                    {
                        mProxies.Remove(mHandle);
                        mReferenceCounts.Remove(mHandle);
                        CWrapper.ceiadapteridatapath_ceiadapteridatapath__remove_ref(mHandle);
                    }
                }
            }
        }

        public ICeiadapteridatapathProtocols
        GetProtocolsServer
            (
            String peerName
            )
        {
            // A null peerName becomes IntPtr.Zero; otherwise a native string is built from its
            // UTF-8 bytes.
            IntPtr in0 = CeiadapteridatapathConverter.Convert_string_TO_ceiadapteridatapath__string_h(peerName);
            IntPtr cResult;

            cResult = CWrapper.ceiadapteridatapath_ceiadapteridatapath_get_protocols_server(mHandle, in0);
            // The native string is destructed as soon as the call returns.
            CWrapper.ceiadapteridatapath_string__destruct(in0);
            ICeiadapteridatapathProtocols result;

            result = CeiadapteridatapathConverter.Convert_ceiadapteridatapath_ceiadapteridatapath_protocols_h_TO_ICeiadapteridatapathProtocols(cResult);
            // The converted interface either holds its own reference or is a local object, so the
            // returned reference is released.
            CWrapper.ceiadapteridatapath_ceiadapteridatapath_protocols__remove_ref(cResult);
            return result;
        }

        internal static ICeiadapteridatapath
        CreateObjFromHandle(IntPtr instance)
        {
            lock (mProxies)
            {
                Trace3("Create IResource object for instance: [" + instance.ToString() + "].", "DUS");
                
                CeiadapteridatapathProxy ret = null;

                if (mProxies.ContainsKey(instance))
                {
                    // Target is null when the earlier proxy was collected, in which case a new one
                    // is built below.
                    ret = mProxies[instance].Target as CeiadapteridatapathProxy;
                    if (ret != null)
                    {
                        ret.mObjectReferenceCount++;
                        Trace3("Existing object re-used, number of references: [" + ret.mObjectReferenceCount + "].", "DUS");
                    }
                }

                if (ret == null)
                {
                    ret = new CeiadapteridatapathProxy(instance);
                    // A fresh proxy starts at one hand-out; its constructor has already added the
                    // native reference.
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
        GetHandle(ICeiadapteridatapath instance)
        {
            var handle = IntPtr.Zero;

            var proxy = instance as CeiadapteridatapathProxy;
            // Returns IntPtr.Zero for non-proxy implementations; for a proxy, the caller receives
            // an extra native reference to release.
            if (proxy != null)
            {
                handle = proxy.mHandle;
                CWrapper.ceiadapteridatapath_ceiadapteridatapath__add_ref(handle);
            }

            return handle;
        }
    }
}
