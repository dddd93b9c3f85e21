/*
 * Lets native code call a managed ICeiadapteridatapathProtocols implementation. CreateHandle gives
 * each implementation an integer id, records it in mReferences, and builds a native handle that
 * carries the id along with the callback delegates. Native calls return through
 * GetIBitmapTransferProtocolServer, which resolves the id back to the object and converts the
 * arguments and the result. OnRelease, run through onReleaseDelegate, removes the id and the
 * object's handle mapping.
 */
namespace Ixvera.IFace.Ceiadapteridatapath
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using int32 = System.Int32;

    internal struct
    ICeiadapteridatapathProtocolsDelegates
    {
        /// <summary>
        /// The callback that native code invokes for GetIBitmapTransferProtocolServer; the struct
        /// is passed by value to construct.
        /// </summary>
        private ICeiadapteridatapathProtocols_GetIBitmapTransferProtocolServerDelegate GetIBitmapTransferProtocolServer;

        internal
        ICeiadapteridatapathProtocolsDelegates
        (
        ICeiadapteridatapathProtocols_GetIBitmapTransferProtocolServerDelegate getIBitmapTransferProtocolServer
        )
        {
            GetIBitmapTransferProtocolServer = getIBitmapTransferProtocolServer;
        }
    }

    internal class
    CeiadapteridatapathProtocolsStub
    {
        private static int32 mICeiadapteridatapathProtocolsId = 0;
        private static Dictionary<int32, ICeiadapteridatapathProtocols> mReferences = new Dictionary<int32, ICeiadapteridatapathProtocols>();
        private static Dictionary<ICeiadapteridatapathProtocols, IntPtr> mStubs = new Dictionary<ICeiadapteridatapathProtocols, IntPtr>();

        /// <summary>
        /// These delegates are held in static fields so they stay reachable for as long as native
        /// code may call them.
        /// </summary>
        private static ICeiadapteridatapathProtocols_OnReleaseDelegate onReleaseDelegate =
            new ICeiadapteridatapathProtocols_OnReleaseDelegate(CeiadapteridatapathProtocolsStub.OnRelease);

        private static ICeiadapteridatapathProtocolsDelegates callbackDelegates =
            new ICeiadapteridatapathProtocolsDelegates(new ICeiadapteridatapathProtocols_GetIBitmapTransferProtocolServerDelegate(CeiadapteridatapathProtocolsStub.GetIBitmapTransferProtocolServer));

        internal static IntPtr
        CreateHandle
            (
            ICeiadapteridatapathProtocols serverInstance
            )
        {
            lock (mStubs)
            {
                // A stored handle is reused only if try_add_ref succeeds; otherwise a new id and
                // handle replace the mapping.
                if ((mStubs.ContainsKey(serverInstance))
                    && (CWrapper.ceiadapteridatapath_ceiadapteridatapath_protocols__try_add_ref(mStubs[serverInstance]) != 0))
                {
                    return mStubs[serverInstance];
                }
                else
                {
                    int32 id;
                    lock (mReferences)
                    {
                        // Ids start at 0 and increase by one for each new handle.
                        id = mICeiadapteridatapathProtocolsId++;
                        mReferences[id] = serverInstance;
                    }

                    // The id travels as the handle's data pointer; the value 2 passed here is also
                    // the value GetObjFromHandle checks with is_local.
                    IntPtr handle = CWrapper.ceiadapteridatapath_ceiadapteridatapath_protocols__construct(callbackDelegates, new IntPtr(id), 2, onReleaseDelegate);
                    mStubs[serverInstance] = handle;

                    return handle;
                }
            }
        }

        internal static ICeiadapteridatapathProtocols
        GetObjFromHandle(IntPtr handle)
        {
            ICeiadapteridatapathProtocols ret = null;

            lock (mReferences)
            {
                // When is_local returns 0 the result stays null, which sends the converter down
                // the proxy path.
                if (CWrapper.ceiadapteridatapath_ceiadapteridatapath_protocols__is_local(handle, 2) != 0)
                {
                    ret = mReferences[CWrapper.ceiadapteridatapath_ceiadapteridatapath_protocols__data(handle).ToInt32()];
                }
            }

            return ret;
        }

        /// <summary>
        /// Static slot for the registered handle, written and cleared by the connector.
        /// </summary>
        internal static IntPtr
        Handle
        {
            get
            {
                return mHandle;
            }

            set
            {
                mHandle = value;
            }
        }

        private static IntPtr mHandle;

        internal static void
        OnRelease(IntPtr handle)
        {
            int32 id;
            ICeiadapteridatapathProtocols target;

            // The id is recovered from the handle's data, which is the same value CreateHandle
            // stored.
            id = CWrapper.ceiadapteridatapath_ceiadapteridatapath_protocols__data(handle).ToInt32();

            lock (mReferences)
            {
                target = mReferences[id];
                mReferences.Remove(id);
            }

            lock (mStubs)
            {
                // The mapping is removed only if it still names this handle, so a newer handle
                // that CreateHandle made for the same object is kept.
                if ((mStubs.ContainsKey(target)) && (mStubs[target] == handle))
                {
                    mStubs.Remove(target);
                }
            }
        }

        internal static IntPtr
        GetIBitmapTransferProtocolServer(IntPtr instance, IntPtr client)
        {
            ICeiadapteridatapathProtocols target = GetObjFromHandle(instance);
            IIBitmapTransferProtocolClient conv_in0 = CeiadapteridatapathConverter.Convert_ceiadapteridatapath_i_bitmap_transfer_protocol_client_h_TO_IIBitmapTransferProtocolClient(client);
            // The managed call runs with the converted client, and its result is turned into a
            // handle that is returned to native code.
            IIBitmapTransferProtocolServer conv_result = target.GetIBitmapTransferProtocolServer(conv_in0);

            return CeiadapteridatapathConverter.Convert_IIBitmapTransferProtocolServer_TO_ceiadapteridatapath_i_bitmap_transfer_protocol_server_h(conv_result);
        }
    }
}
