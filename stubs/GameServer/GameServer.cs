// Stand-in for the game's server: it listens on a loopback port given on its command line, prints each
// message a game sends (its command and bytes) and answers nothing.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

public static class GameServer
{
    public static void Main(string[] args)
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
        listener.Start();
        Console.WriteLine("listening on " + listener.LocalEndpoint);
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            new Thread(() => Print(client)) { IsBackground = true }.Start();
        }
    }

    static void Print(TcpClient client)
    {
        BinaryReader input = new BinaryReader(client.GetStream());
        try
        {
            while (true)
            {
                sbyte command = input.ReadSByte();
                byte[] data = input.ReadBytes(input.ReadInt32());
                Console.WriteLine("command " + command + ": " + BitConverter.ToString(data));
            }
        }
        catch (IOException)
        {
            client.Close();
        }
    }
}
