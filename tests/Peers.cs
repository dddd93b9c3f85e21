// The module keeps one registered server per process, so no two tests run at once.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Ixvera.IFace.Ceiadapteridatapath.Tests
{
    using System.Collections.Generic;

    /// <summary>
    /// A caller's implementations of the module's interfaces, recording every call that reaches them.
    /// </summary>
    internal class Module : ICeiadapteridatapath
    {
        /// <summary>
        /// Peer names are kept in call order, duplicates included.
        /// </summary>
        public readonly List<string> PeerNames = new List<string>();
        /// <summary>
        /// A null value makes GetProtocolsServer answer null, which the connector tests use on
        /// purpose.
        /// </summary>
        public ICeiadapteridatapathProtocols Protocols;

        public ICeiadapteridatapathProtocols GetProtocolsServer(string peerName)
        {
            PeerNames.Add(peerName);
            return Protocols;
        }

        public void Dispose()
        {
        }
    }

    internal class Protocols : ICeiadapteridatapathProtocols
    {
        /// <summary>
        /// One server end exists per Protocols instance, and every request returns that same
        /// object.
        /// </summary>
        public readonly ServerEnd Server = new ServerEnd();

        public IIBitmapTransferProtocolServer GetIBitmapTransferProtocolServer(IIBitmapTransferProtocolClient client)
        {
            // Each request overwrites Client, so this field holds the most recent client passed
            // in.
            Server.Client = client;
            return Server;
        }

        public void Dispose()
        {
        }
    }

    internal class ServerEnd : IIBitmapTransferProtocolServer
    {
        /// <summary>
        /// Each entry is a pair of method name and argument, in arrival order. The argument is
        /// stored as received, and the tests compare it by equality.
        /// </summary>
        public readonly List<(string, object)> Calls = new List<(string, object)>();
        public IIBitmapTransferProtocolClient Client;

        public void BindTo(string peer) => Calls.Add(("BindTo", peer));
        public void UnbindFrom(string peer) => Calls.Add(("UnbindFrom", peer));
        public void ValidateConnectionRequestReady(bool data) => Calls.Add(("ValidateConnectionRequestReady", data));
        public void BitmapInfoData(BitmapInfo data) => Calls.Add(("BitmapInfoData", data));

        /// <summary>
        /// Dispose records nothing, so disposals from using blocks never appear in Calls.
        /// </summary>
        public void Dispose()
        {
        }
    }

    internal class ClientEnd : IIBitmapTransferProtocolClient
    {
        /// <summary>
        /// This is the client-side record, in the same (name, argument) form and order as the
        /// server side's.
        /// </summary>
        public readonly List<(string, object)> Calls = new List<(string, object)>();

        public void BoundTo(string peer) => Calls.Add(("BoundTo", peer));
        public void UnboundFrom(string peer) => Calls.Add(("UnboundFrom", peer));
        public void ValidateConnectionRequest(RipUnitId data) => Calls.Add(("ValidateConnectionRequest", data));
        public void BitmapRequest(BitmapId data) => Calls.Add(("BitmapRequest", data));
        public void TransferBitmapRequest(BitmapId data) => Calls.Add(("TransferBitmapRequest", data));
        public void BitmapRequestReady(BitmapId data) => Calls.Add(("BitmapRequestReady", data));

        /// <summary>
        /// As on the server end, disposal is not recorded.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
