using System.IO;
using System.Net.Sockets;

/// <summary>
/// The game's connection to its server over TCP: each message goes out as its command, its length and its bytes.
/// </summary>
public class TcpSession : ISession
{
    private TcpClient client;
    private IStateSink sink;

    public bool IsReady()
    {
        return client != null && client.Connected;
    }

    public void Attach(IStateSink sink)
    {
        this.sink = sink;
    }

    public void Connect(string host, int port)
    {
        client = new TcpClient(host, port);
    }

    public void Process(ZoneDataReader reader)
    {
        byte[] data = reader.GetData();
        BinaryWriter output = new BinaryWriter(client.GetStream());
        output.Write(reader.command);
        output.Write(data.Length);
        output.Write(data);
        output.Flush();
    }

    public void Reset()
    {
        if (client != null)
            client.Close();
        client = null;
    }
}
