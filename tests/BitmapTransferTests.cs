/*
 * Checks that calls made through the connector reach the opposite end with equal arguments. Each
 * test registers a Module whose recording Protocols stores the client it receives. It then
 * connects and asks for the bitmap-transfer server for a recording ClientEnd. The server side's
 * view of the client is read back from protocols.Server.Client. RegisterServer comes before
 * Connect, and UnregisterServer runs only after the using blocks have disposed everything.
 */
namespace Ixvera.IFace.Ceiadapteridatapath.Tests
{
    using Xunit;

    public class BitmapTransferTests
    {
        /// <summary>
        /// The peer name contains non-ASCII characters, so the string comparisons below also cover
        /// those characters passing through unchanged in both directions.
        /// </summary>
        private const string Peer = "Drucker-Größe ✓";

        [Fact]
        public void EachCallArrivesOnTheOtherEndWithItsValue()
        {
            var protocols = new Protocols();
            var client = new ClientEnd();
            // Each field gets a distinct non-default value, so a field that is lost or misplaced
            // on the way shows up in the ToString comparison below.
            var info = new BitmapInfo
            {
                BitmapId = new BitmapId { Id = 42 },
                EngineId = 3,
                Type = BitmapType.Cmyk,
                Compressed = true,
                SizeX = 640,
                SizeY = 480,
                ResolutionX = 600,
                ResolutionY = 1200,
                TransferSize = 307200,
            };
            var unit = new RipUnitId { Id = "unit-7" };
            var bitmap = new BitmapId { Id = 43 };
            CeiadapteridatapathConnector.RegisterServer(new Module { Protocols = protocols });
            using (ICeiadapteridatapath connected = CeiadapteridatapathConnector.Connect())
            using (ICeiadapteridatapathProtocols set = connected.GetProtocolsServer("rip-1"))
            using (IIBitmapTransferProtocolServer server = set.GetIBitmapTransferProtocolServer(client))
            using (IIBitmapTransferProtocolClient clientProxy = protocols.Server.Client)
            {
                // Neither end receives the object it was handed, so the calls below cross the
                // connector instead of landing directly on the recording objects.
                Assert.NotSame(protocols.Server, server);
                Assert.NotSame(client, clientProxy);

                server.BindTo(Peer);
                server.UnbindFrom(Peer);
                // Both boolean values are sent, so a conversion that always produced one of them
                // would fail.
                server.ValidateConnectionRequestReady(true);
                server.ValidateConnectionRequestReady(false);
                server.BitmapInfoData(info);
                clientProxy.BoundTo(Peer);
                clientProxy.UnboundFrom(Peer);
                clientProxy.ValidateConnectionRequest(unit);
                clientProxy.BitmapRequest(bitmap);
                clientProxy.TransferBitmapRequest(bitmap);
                clientProxy.BitmapRequestReady(bitmap);
            }
            CeiadapteridatapathConnector.UnregisterServer();

            // The expected list is compared by element equality. The arrived BitmapInfo may be a
            // different instance and still match, because equality follows content.
            Assert.Equal(new (string, object)[]
            {
                ("BindTo", Peer),
                ("UnbindFrom", Peer),
                ("ValidateConnectionRequestReady", true),
                ("ValidateConnectionRequestReady", false),
                ("BitmapInfoData", info),
            }, protocols.Server.Calls);
            // Fields print in declaration order, and the nested BitmapId is printed inline with
            // its own type name.
            Assert.Equal("BitmapInfo; bitmap_id=BitmapId; id=42; engine_id=3; type=Cmyk; compressed=True; size_x=640; size_y=480; resolution_x=600; resolution_y=1200; transfer_size=307200",
                protocols.Server.Calls[4].Item2.ToString());
            Assert.Equal(new (string, object)[]
            {
                ("BoundTo", Peer),
                ("UnboundFrom", Peer),
                ("ValidateConnectionRequest", unit),
                ("BitmapRequest", bitmap),
                ("TransferBitmapRequest", bitmap),
                ("BitmapRequestReady", bitmap),
            }, client.Calls);
        }

        [Fact]
        public void ClientHandedBackAcrossReachesTheOriginalObject()
        {
            var protocols = new Protocols();
            var client = new ClientEnd();
            CeiadapteridatapathConnector.RegisterServer(new Module { Protocols = protocols });
            using (ICeiadapteridatapath connected = CeiadapteridatapathConnector.Connect())
            using (ICeiadapteridatapathProtocols set = connected.GetProtocolsServer("rip-1"))
            using (IIBitmapTransferProtocolServer server = set.GetIBitmapTransferProtocolServer(client))
            using (IIBitmapTransferProtocolClient clientProxy = protocols.Server.Client)
            using (IIBitmapTransferProtocolServer again = set.GetIBitmapTransferProtocolServer(clientProxy))
            {
                // Handing it back should unwrap it to the original ClientEnd and yield the same
                // server object as the first request.
                Assert.Same(client, protocols.Server.Client);
                Assert.Same(server, again);
            }
            CeiadapteridatapathConnector.UnregisterServer();
        }
    }
}
