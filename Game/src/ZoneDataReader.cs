using System.IO;

/// <summary>
/// One message of the game's protocol: a command number and its bytes. writer fills a new message; GetReader()
/// reads a received one.
/// </summary>
public class ZoneDataReader
{
    public sbyte command;
    public BinaryWriter writer;
    private readonly MemoryStream data;
    private BinaryReader reader;

    public ZoneDataReader(sbyte command)
    {
        this.command = command;
        data = new MemoryStream();
        writer = new BinaryWriter(data);
    }

    public ZoneDataReader(sbyte command, byte[] bytes)
    {
        this.command = command;
        data = new MemoryStream(bytes);
    }

    public BinaryReader GetReader()
    {
        if (reader == null)
            reader = new BinaryReader(data);
        return reader;
    }

    public byte[] GetData()
    {
        return data.ToArray();
    }
}
