/*
 * Each test reconnects NetworkClient's session to a listener on a free loopback port and reads
 * what reaches the accepted socket. Frame builds the expected bytes: the command as an sbyte, the
 * body length as an int, then the body written with BinaryWriter. Sent compares frames in order,
 * so a missing, extra or reordered request shows up as a mismatch. Dispose resets the session and
 * stops the listener.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

// Each request is read back as the bytes that reach a loopback listener.
public class RequestTests : IDisposable
{
    /// <summary>
    /// Port 0 lets the system choose a free port; the chosen one is read back from LocalEndpoint.
    /// </summary>
    readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
    readonly BinaryReader server;

    public RequestTests()
    {
        listener.Start();
        // Resetting first drops any connection left by a previous test before connecting here.
        NetworkClient.GetInstance().session.Reset();
        NetworkClient.GetInstance().session.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
        TcpClient client = listener.AcceptTcpClient();
        // With the timeout, a request that never comes makes ReadBytes throw after five seconds
        // instead of blocking.
        client.ReceiveTimeout = 5000;
        server = new BinaryReader(client.GetStream());
    }

    public void Dispose()
    {
        NetworkClient.GetInstance().session.Reset();
        listener.Stop();
    }

    static byte[] Frame(int command, params object[] args)
    {
        MemoryStream body = new MemoryStream(), frame = new MemoryStream();
        BinaryWriter b = new BinaryWriter(body), f = new BinaryWriter(frame);
        foreach (object arg in args)
        {
            // Untyped numbers reach Frame as int, so shorts and sbytes must be cast at the call to
            // get 2 or 1 bytes; anything else is written as a length-prefixed string.
            if (arg is int) b.Write((int)arg);
            else if (arg is short) b.Write((short)arg);
            else if (arg is sbyte) b.Write((sbyte)arg);
            else b.Write((string)arg);
        }
        f.Write((sbyte)command);
        f.Write((int)body.Length);
        f.Write(body.ToArray());
        return frame.ToArray();
    }

    void Sent(params byte[][] frames)
    {
        foreach (byte[] frame in frames)
            Assert.Equal(frame, server.ReadBytes(frame.Length));
    }

    [Fact]
    public void ChatAndFlagRequests()
    {
        GameScreen screen = GameScreenTests.NewScreen();
        CharacterInfo me = CharacterInfo.Me();
        me.charID = 1;
        screen.TargetInfo.playerID = 9;
        // Only two frames arrive: the private line goes to target 9 with command 1, and the world
        // line uses command 2. A private line to oneself and an empty line send nothing.
        screen.Report("hi", eg.id);
        screen.Report("all", "world");
        screen.TargetInfo.playerID = 1;
        screen.Report("me", eg.id);
        screen.Report("", "world");
        Sent(Frame(1, "hi", 9), Frame(2, "all"));

        // Both calls for the own character send command 3 with 2 and flag 6, whether or not
        // FlagList knows the flag. The other player's call sends flag 5.
        screen.ApplyFlag(1, 6);
        screen.FlagList.Add(new FlagInfo { cflag = 6, IDimageFlag = 60 });
        me.cFlag = 6;
        screen.ApplyFlag(1, 6);
        CharacterInfo other = new CharacterInfo { charID = 2, cFlag = 5 };
        screen.Players.Add(other);
        screen.ApplyFlag(2, 5);
        Sent(Frame(3, 2, (sbyte)6), Frame(3, 2, (sbyte)6), Frame(3, 2, (sbyte)5));

        NetworkClient.GetInstance().session.Reset();
        screen.Report("offline", "world");
        // After Reset the session stays not ready, and Report does not reconnect.
        Assert.False(NetworkClient.GetInstance().session.IsReady());
    }

    [Fact]
    public void ButtonRequests()
    {
        GameScreen screen = GameScreenTests.NewScreen();
        CharacterInfo focus = new CharacterInfo { charID = 7, menuSelect = 2 }, other = new CharacterInfo { charID = 8 };
        CharacterInfo.Me().charFocus = focus;
        ClanInfo clan = new ClanInfo { clanID = 30, code = 31 };
        Action<int, object> click = screen.OnButtonClicked;

        click(2000, other);
        click(2000, null);
        click(2005, other);
        click(2005, null);
        // Four clicks give five frames: with no character, one of the calls also sends command 5,
        // and a missing target is sent as -1.
        Sent(Frame(4, 1, 3, 8), Frame(5), Frame(4, 1, 3, -1), Frame(4, 1, 4, 8), Frame(4, 1, 4, -1));
        WaitingSign.isShow = false;
        click(2003, null);
        Assert.True(WaitingSign.isShow);
        click(2004, null);
        click(2006, null);
        // These actions use the focus character's ID 7; 2003 also shows the waiting sign.
        Sent(Frame(4, 0, 3, 7), Frame(4, 0, 4, 7), Frame(4, 2, 4, 7));

        GameState.Panel.vPlayerMenu.Clear();
        click(11111, null);
        // Action 11111 fills the player menu with six entries and sets the panel's player to the
        // focus.
        Assert.Equal(6, GameState.Panel.vPlayerMenu.Count());
        Assert.Same(focus, GameState.Panel.player);
        click(11112, other);
        click(11113, null);
        click(11113, other);
        click(11114, other);
        click(11115, null);
        // Five clicks produce these six frames in order; the last sends the focus's menuSelect of
        // 2 as a short.
        Sent(Frame(6, 7), Frame(7, 7), Frame(8, 1, 8), Frame(9, 0, 8, -1, -1), Frame(9, 1, 8, -1, -1), Frame(10, 7, (short)2));

        click(12000, null);
        click(12002, clan);
        click(12003, clan);
        // Clan actions send the clan's ID 30 and code 31.
        Sent(Frame(11, 1, -1, ""), Frame(12, 1, -1, 30, 31), Frame(12, 2, -1, 30, 31));

        az.r.Add(1);
        GameState.Menu.menuSelectedItem = 3;
        click(11057, new NpcInfo(40, 0, 0, 0, 0, 0));
        Assert.Equal(0, az.r.Count());
        click(11057, new NpcInfo(40, 0, 0, 0, 50, 0));
        GameState.Menu.menuSelectedItem = 0;
        click(11057, new NpcInfo(40, 0, 0, 0, 50, 0));
        // Three NPC clicks give two frames; the first also empties az.r.
        Sent(Frame(13, (short)40, (sbyte)3), Frame(14, 50));

        screen.SelectedItemId = fy.bc = 12;
        click(11067, null);
        // When SelectedItemId equals fy.bc, action 11067 sets eg.de as the inventory message; the
        // next 11067, with fy.bc -1, sends command 17 with item 12 and index 2.
        Assert.Equal(eg.de, InventoryPanel.message);
        screen.indexItemUse = 2;
        fy.bc = -1;
        click(11067, null);
        click(110382, null);
        click(110383, null);
        click(110391, null);
        click(888351, null);
        // The remaining four actions each send one of the last four frames.
        Sent(Frame(17, 12, 2), Frame(15), Frame(16), Frame(12, 0, 7, -1, -1), Frame(18, 5));
        CharacterInfo.Me().charFocus = null;
    }

    [Fact]
    public void TheStandInServerPrintsWhatTheGameSends()
    {
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        // The listener is stopped to free its port for the GameServer process.
        listener.Stop();
        Process stub = Process.Start(new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GameServer.exe"), port.ToString()) { UseShellExecute = false, RedirectStandardOutput = true });
        try
        {
            Assert.StartsWith("listening on 127.0.0.1:" + port, stub.StandardOutput.ReadLine());
            Main.Connect(new[] { "game", "127.0.0.1", port.ToString() });
            GameScreenTests.NewScreen().Report("hello", "world");
            // The server prints the command and the body bytes, which match the length-prefixed
            // string that Frame would write.
            Assert.Equal("command 2: 05-68-65-6C-6C-6F", stub.StandardOutput.ReadLine());
        }
        finally
        {
            // The server is killed in finally, so a failed assertion does not leave it running.
            stub.Kill();
        }
    }
}
