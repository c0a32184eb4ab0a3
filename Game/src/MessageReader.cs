using System.IO;

/// <summary>
/// Reads a message's fields in order: c() a byte, i() an int, o() a string.
/// </summary>
public class MessageReader : BinaryReader
{
    public MessageReader(Stream stream) : base(stream)
    {
    }

    public sbyte c()
    {
        return ReadSByte();
    }

    public int i()
    {
        return ReadInt32();
    }

    public string o()
    {
        return ReadString();
    }
}
