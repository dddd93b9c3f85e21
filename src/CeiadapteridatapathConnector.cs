/*
 * Gives managed code access to the native service and publishes a managed implementation to it.
 * Connect wraps the handle from the native connect call in a proxy. RegisterServer stores a stub
 * handle for the given object in CeiadapteridatapathStub.Handle, and UnregisterServer releases
 * that handle's reference and zeroes it, so it belongs after a RegisterServer call.
 */
namespace  Ixvera.IFace.Ceiadapteridatapath
{
    using System;

    public sealed class
    CeiadapteridatapathConnector
    {
        private static ICeiadapteridatapath
        ConnectImpl()
        {
            IntPtr id = CWrapper.ceiadapteridatapath_ceiadapteridatapath__connect();

            ICeiadapteridatapath ret = CeiadapteridatapathProxy.CreateObjFromHandle(id);
            // The proxy takes its own native reference, so the reference returned by connect is
            // released here.
            CWrapper.ceiadapteridatapath_ceiadapteridatapath__remove_ref(id);

            return ret;
        }

        private static void
        RegisterServerImpl(ICeiadapteridatapath serverInstance)
        {
            CeiadapteridatapathStub.Handle = CeiadapteridatapathStub.CreateHandle(serverInstance);
        }

        private static void
        UnregisterServerImpl()
        {
            GC.Collect();
            CWrapper.ceiadapteridatapath_ceiadapteridatapath__remove_ref(CeiadapteridatapathStub.Handle);
            CeiadapteridatapathStub.Handle = IntPtr.Zero;
        }

        public static ICeiadapteridatapath
        Connect()
        {
            return ConnectImpl();
        }

        public static void
        RegisterServer(ICeiadapteridatapath serverInstance)
        {
            RegisterServerImpl(serverInstance);
        }

        public static void
        UnregisterServer()
        {
            UnregisterServerImpl();
        }
    }
}
