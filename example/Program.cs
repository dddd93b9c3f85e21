// Drives one bitmap transfer through the module: dotnet run --project example -- PEER UNIT ID...
using System;
using System.Linq;
using Ixvera.IFace.Ceiadapteridatapath;

// The example needs a peer name, a unit id and at least one bitmap id; with fewer arguments it
// prints the usage line and returns before anything is registered.
if (args.Length < 3)
{
    Console.WriteLine("usage: dotnet run --project example -- PEER UNIT ID...");
    return;
}

// The server has to be registered before Connect. args[1] becomes the unit id and each later
// argument goes through int.Parse, so a non-numeric id throws FormatException here. For example,
// "rip-1 unit-7 42 43" gives unit "unit-7" and ids {42, 43}.
CeiadapteridatapathConnector.RegisterServer(new Module(args[1], args.Skip(2).Select(int.Parse).ToArray()));
ICeiadapteridatapath module = CeiadapteridatapathConnector.Connect();
ICeiadapteridatapathProtocols protocols = module.GetProtocolsServer(args[0]);
ClientEnd client = new ClientEnd();
// The server end gets the client before client.Server is set. Server must be assigned before
// BindTo, because ClientEnd's callbacks call back into the server through that field.
client.Server = protocols.GetIBitmapTransferProtocolServer(client);
// BindTo runs the whole exchange synchronously. ServerEnd calls BoundTo and then
// ValidateConnectionRequest(unit). ClientEnd answers with ValidateConnectionRequestReady(true) for
// a non-empty unit. ServerEnd then sends one BitmapRequest per id, and ClientEnd answers each one
// with BitmapInfoData. With ids 42 and 43 this prints two request lines and two info lines.
client.Server.BindTo(args[0]);
// UnbindFrom notifies the client and then disposes the server's client reference, so no callback
// should follow it.
client.Server.UnbindFrom(args[0]);
// Each object is disposed in the reverse order it was obtained, and the server is unregistered
// last.
client.Server.Dispose();
protocols.Dispose();
module.Dispose();
CeiadapteridatapathConnector.UnregisterServer();

/// <summary>
/// Every peer name gets the same Protocols instance; the peer name is only logged.
/// </summary>
class Module : ICeiadapteridatapath
{
    private readonly Protocols mProtocols;

    public Module(string unit, int[] bitmapIds)
    {
        mProtocols = new Protocols(unit, bitmapIds);
    }

    public ICeiadapteridatapathProtocols GetProtocolsServer(string peerName)
    {
        Console.WriteLine("module: GetProtocolsServer(" + peerName + ")");
        return mProtocols;
    }

    public void Dispose()
    {
    }
}

class Protocols : ICeiadapteridatapathProtocols
{
    private readonly string mUnit;
    private readonly int[] mBitmapIds;

    public Protocols(string unit, int[] bitmapIds)
    {
        mUnit = unit;
        mBitmapIds = bitmapIds;
    }

    public IIBitmapTransferProtocolServer GetIBitmapTransferProtocolServer(IIBitmapTransferProtocolClient client)
    {
        Console.WriteLine("protocols: GetIBitmapTransferProtocolServer(" + client.GetType().Name + ")");
        return new ServerEnd(client, mUnit, mBitmapIds);
    }

    public void Dispose()
    {
    }
}

/// <summary>
/// The client callback, unit id and bitmap ids are fixed when Protocols creates this end.
/// </summary>
class ServerEnd : IIBitmapTransferProtocolServer
{
    private readonly IIBitmapTransferProtocolClient mClient;
    private readonly string mUnit;
    private readonly int[] mBitmapIds;

    public ServerEnd(IIBitmapTransferProtocolClient client, string unit, int[] bitmapIds)
    {
        mClient = client;
        mUnit = unit;
        mBitmapIds = bitmapIds;
    }

    public void BindTo(string peer)
    {
        Console.WriteLine("server: BindTo(" + peer + ")");
        mClient.BoundTo(peer);
        mClient.ValidateConnectionRequest(new RipUnitId { Id = mUnit });
    }

    public void UnbindFrom(string peer)
    {
        Console.WriteLine("server: UnbindFrom(" + peer + ")");
        mClient.UnboundFrom(peer);
        mClient.Dispose();
    }

    /// <summary>
    /// When the flag is false, or the id list is empty, no bitmap is requested. Otherwise ids are
    /// requested in command-line order.
    /// </summary>
    public void ValidateConnectionRequestReady(bool data)
    {
        Console.WriteLine("server: ValidateConnectionRequestReady(" + data + ")");
        if (data)
        {
            foreach (int id in mBitmapIds)
            {
                mClient.BitmapRequest(new BitmapId { Id = id });
            }
        }
    }

    public void BitmapInfoData(BitmapInfo data)
    {
        Console.WriteLine("server: BitmapInfoData(" + data + ")");
    }

    public void Dispose()
    {
    }
}

class ClientEnd : IIBitmapTransferProtocolClient
{
    /// <summary>
    /// This field is public and is set after construction, because the server end can only be
    /// obtained by passing this client in.
    /// </summary>
    public IIBitmapTransferProtocolServer Server;

    public void BoundTo(string peer)
    {
        Console.WriteLine("client: BoundTo(" + peer + ")");
    }

    public void UnboundFrom(string peer)
    {
        Console.WriteLine("client: UnboundFrom(" + peer + ")");
    }

    public void ValidateConnectionRequest(RipUnitId data)
    {
        Console.WriteLine("client: ValidateConnectionRequest(" + data + ")");
        // Any unit id other than the empty string counts as ready, and that includes a null id.
        Server.ValidateConnectionRequestReady(data.Id != "");
    }

    public void BitmapRequest(BitmapId data)
    {
        Console.WriteLine("client: BitmapRequest(" + data + ")");
        // Each request is answered immediately with a BitmapInfo that carries only the requested
        // id; every other field keeps its default.
        Server.BitmapInfoData(new BitmapInfo { BitmapId = data });
    }

    public void TransferBitmapRequest(BitmapId data)
    {
        Console.WriteLine("client: TransferBitmapRequest(" + data + ")");
    }

    public void BitmapRequestReady(BitmapId data)
    {
        Console.WriteLine("client: BitmapRequestReady(" + data + ")");
    }

    public void Dispose()
    {
    }
}
