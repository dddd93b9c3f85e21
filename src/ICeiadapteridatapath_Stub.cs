/*
 * Publishes managed ICeiadapteridatapath implementations to native code and routes native
 * GetProtocolsServer calls back to them. Each published object gets an id, held in mReferences and
 * carried as the native handle's data. mStubs maps the object to its handle for reuse, and
 * OnRelease clears both when native code releases the handle. The static Handle holds the
 * registered server's handle for the connector.
 */
namespace Ixvera.IFace.Ceiadapteridatapath
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using int32 = System.Int32;

    internal struct
    ICeiadapteridatapathDelegates
    {
        /// <summary>
        /// Callback for GetProtocolsServer, handed to native code inside this struct by construct.
        /// </summary>
        private ICeiadapteridatapath_GetProtocolsServerDelegate GetProtocolsServer;

        internal
        ICeiadapteridatapathDelegates
        (
        ICeiadapteridatapath_GetProtocolsServerDelegate getProtocolsServer
        )
        {
            GetProtocolsServer = getProtocolsServer;
        }
    }

    internal class
    CeiadapteridatapathStub
    {
        private static int32 mICeiadapteridatapathId = 0;
        private static Dictionary<int32, ICeiadapteridatapath> mReferences = new Dictionary<int32, ICeiadapteridatapath>();
        private static Dictionary<ICeiadapteridatapath, IntPtr> mStubs = new Dictionary<ICeiadapteridatapath, IntPtr>();

        /// <summary>
        /// Static, so the delegate objects given to native code stay reachable and are not
        /// collected.
        /// </summary>
        private static ICeiadapteridatapath_OnReleaseDelegate onReleaseDelegate =
            new ICeiadapteridatapath_OnReleaseDelegate(CeiadapteridatapathStub.OnRelease);

        private static ICeiadapteridatapathDelegates callbackDelegates =
            new ICeiadapteridatapathDelegates(new ICeiadapteridatapath_GetProtocolsServerDelegate(CeiadapteridatapathStub.GetProtocolsServer));

        internal static IntPtr
        CreateHandle
            (
            ICeiadapteridatapath serverInstance
            )
        {
            lock (mStubs)
            {
                // Reuse depends on try_add_ref returning nonzero; a handle that cannot take a
                // reference is replaced by a new one under a new id.
                if ((mStubs.ContainsKey(serverInstance))
                    && (CWrapper.ceiadapteridatapath_ceiadapteridatapath__try_add_ref(mStubs[serverInstance]) != 0))
                {
                    return mStubs[serverInstance];
                }
                else
                {
                    int32 id;
                    lock (mReferences)
                    {
                        // Each new handle takes the next id after the previous one, starting at 0.
                        id = mICeiadapteridatapathId++;
                        mReferences[id] = serverInstance;
                    }

                    // The value 2 matches the one passed to is_local in GetObjFromHandle.
                    IntPtr handle = CWrapper.ceiadapteridatapath_ceiadapteridatapath__construct(callbackDelegates, new IntPtr(id), 2, onReleaseDelegate);
                    mStubs[serverInstance] = handle;

                    return handle;
                }
            }
        }

        internal static ICeiadapteridatapath
        GetObjFromHandle(IntPtr handle)
        {
            ICeiadapteridatapath ret = null;

            lock (mReferences)
            {
                if (CWrapper.ceiadapteridatapath_ceiadapteridatapath__is_local(handle, 2) != 0)
                {
                    // Only local handles are looked up; others leave ret null.
                    ret = mReferences[CWrapper.ceiadapteridatapath_ceiadapteridatapath__data(handle).ToInt32()];
                }
            }

            return ret;
        }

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
            ICeiadapteridatapath target;

            // Recovers the id that CreateHandle stored as the handle's data.
            id = CWrapper.ceiadapteridatapath_ceiadapteridatapath__data(handle).ToInt32();

            lock (mReferences)
            {
                target = mReferences[id];
                mReferences.Remove(id);
            }

            lock (mStubs)
            {
                // A later CreateHandle call may have mapped the same object to a newer handle;
                // that mapping is kept.
                if ((mStubs.ContainsKey(target)) && (mStubs[target] == handle))
                {
                    mStubs.Remove(target);
                }
            }
        }

        internal static IntPtr
        GetProtocolsServer(IntPtr instance, IntPtr peerName)
        {
            // The peer name is decoded from native UTF-8 before the managed call, and the returned
            // interface is converted to a handle for native code.
            ICeiadapteridatapath target = GetObjFromHandle(instance);
            String conv_in0 = CeiadapteridatapathConverter.Convert_ceiadapteridatapath__string_h_TO_string(peerName);
            ICeiadapteridatapathProtocols conv_result = target.GetProtocolsServer(conv_in0);

            return CeiadapteridatapathConverter.Convert_ICeiadapteridatapathProtocols_TO_ceiadapteridatapath_ceiadapteridatapath_protocols_h(conv_result);
        }
    }
}
