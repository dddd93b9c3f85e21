/*
 * Tests the connector's registration lifecycle. Connect should reach the registered module and its
 * protocol set. The module should become collectable once it is unregistered and every proxy is
 * disposed. A connection shared by two users should keep reaching the module until the last user
 * disposes it.
 */
namespace Ixvera.IFace.Ceiadapteridatapath.Tests
{
    using System;
    using System.Runtime.CompilerServices;
    using Xunit;

    public class ConnectorTests
    {
        [Fact]
        public void ConnectReachesTheRegisteredServerAndItsProtocolSet()
        {
            var protocols = new Protocols();
            var module = new Module { Protocols = protocols };
            CeiadapteridatapathConnector.RegisterServer(module);
            using (ICeiadapteridatapath connected = CeiadapteridatapathConnector.Connect())
            {
                ICeiadapteridatapathProtocols first = connected.GetProtocolsServer("rip-1");
                ICeiadapteridatapathProtocols second = connected.GetProtocolsServer("rip-2");
                // With Protocols cleared, the module returns null, and the test expects null to
                // come back as null rather than wrapped.
                module.Protocols = null;
                Assert.Null(connected.GetProtocolsServer("rip-3"));

                // Peer names are recorded in call order, including the call whose answer was null.
                Assert.Equal(new[] { "rip-1", "rip-2", "rip-3" }, module.PeerNames);
                Assert.NotNull(first);
                // The caller gets a wrapper, not the module's own object, and a repeated answer
                // yields the same wrapper. Disposing that wrapper twice is expected not to throw.
                Assert.NotSame(protocols, first);
                Assert.Same(first, second);
                first.Dispose();
                second.Dispose();
            }
            CeiadapteridatapathConnector.UnregisterServer();
        }

        [Fact]
        public void ServerIsReleasedOnceEveryProxyIsDisposedAndItIsUnregistered()
        {
            // Registration and use happen in a non-inlined helper, so no local variable in this
            // frame keeps the module reachable during collection.
            WeakReference module = RegisterAndUseServer();
            CeiadapteridatapathConnector.UnregisterServer();
            // The second collection reclaims whatever became unreachable once the pending
            // finalizers had run.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();

            Assert.False(module.IsAlive);
            // After unregistering, Connect still returns an object, but it reaches no module and
            // answers null.
            using (ICeiadapteridatapath none = CeiadapteridatapathConnector.Connect())
            {
                Assert.Null(none.GetProtocolsServer("rip-1"));
            }
        }

        [Fact]
        public void SharedProxyKeepsTheServerUntilEveryUserDisposedIt()
        {
            var module = new Module();
            CeiadapteridatapathConnector.RegisterServer(module);
            ICeiadapteridatapath first = CeiadapteridatapathConnector.Connect();
            ICeiadapteridatapath second = CeiadapteridatapathConnector.Connect();
            // Two connections made while the same server is registered are one shared object.
            Assert.Same(first, second);

            first.Dispose();
            // Calling UnregisterServer a second time is expected not to throw. The undisposed
            // second user still reaches the module.
            CeiadapteridatapathConnector.UnregisterServer();
            CeiadapteridatapathConnector.UnregisterServer();
            second.GetProtocolsServer("rip-1");
            Assert.Equal(new[] { "rip-1" }, module.PeerNames);

            second.Dispose();
            using (ICeiadapteridatapath none = CeiadapteridatapathConnector.Connect())
            {
                none.GetProtocolsServer("rip-2");
            }
            // After the last user disposes, a new connection no longer reaches the module, so
            // "rip-2" is not recorded.
            Assert.Equal(new[] { "rip-1" }, module.PeerNames);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static WeakReference RegisterAndUseServer()
        {
            var module = new Module { Protocols = new Protocols() };
            CeiadapteridatapathConnector.RegisterServer(module);
            using (ICeiadapteridatapath connected = CeiadapteridatapathConnector.Connect())
            {
                connected.GetProtocolsServer("rip-1").Dispose();
            }
            return new WeakReference(module);
        }
    }
}
