/// <summary>
/// The game's requests. Each writes one message, its own command number and then its arguments in order, and
/// hands it to the session; while the session is not ready nothing is sent.
/// </summary>
public class NetworkClient
{
    private static NetworkClient instance;
    public ISession session = new TcpSession();

    /// <summary>
    /// Created on the first call and shared on every later call.
    /// </summary>
    public static NetworkClient GetInstance()
    {
        if (instance == null)
            instance = new NetworkClient();
        return instance;
    }

    /// <summary>
    /// Each argument is written by its runtime type: an int as 4 bytes, a short as 2, an sbyte as
    /// 1. Anything else is cast to string, with null sent as empty and any other type throwing
    /// InvalidCastException. Example: ChatToPlayer("hi", 7) writes a length byte, two UTF-8 bytes
    /// and a 4-byte int, 7 bytes in all, which TcpSession then frames after command 1.
    /// </summary>
    private void Send(sbyte command, params object[] args)
    {
        // Drops the request silently before Connect or after Reset, since the session has no open
        // client then.
        if (!session.IsReady())
            return;
        ZoneDataReader message = new ZoneDataReader(command);
        foreach (object arg in args)
        {
            if (arg is int)
                message.writer.Write((int)arg);
            else if (arg is short)
                message.writer.Write((short)arg);
            else if (arg is sbyte)
                message.writer.Write((sbyte)arg);
            else
                message.writer.Write((string)arg ?? string.Empty);
        }
        session.Process(message);
    }

    public void ChatToPlayer(string text, int playerId) { Send(1, text, playerId); }

    public void ChatToAll(string text) { Send(2, text); }

    public void ee(int type, sbyte flag) { Send(3, type, flag); }

    public void cq(int a, int b, int charId) { Send(4, a, b, charId); }

    /// <summary>
    /// Takes no arguments, so the body is empty and goes out with a length of 0.
    /// </summary>
    public void au() { Send(5); }

    public void q(int charId) { Send(6, charId); }

    public void ep(int charId) { Send(7, charId); }

    public void o(int a, int charId) { Send(8, a, charId); }

    public void h(int a, int charId, int b, int c) { Send(9, a, charId, b, c); }

    /// <summary>
    /// The short menu takes 2 bytes after the 4-byte id, so the declared type of each argument
    /// fixes the message layout.
    /// </summary>
    public void eq(int charId, short menu) { Send(10, charId, menu); }

    public void ad(int a, int b, string text) { Send(11, a, b, text); }

    public void ac(int a, int charId, int clanId, int code) { Send(12, a, charId, clanId, code); }

    /// <summary>
    /// A short followed by an sbyte makes a 3-byte body.
    /// </summary>
    public void bj(short npcTemplateId, sbyte menuItem) { Send(13, npcTemplateId, menuItem); }

    public void bz(int itemId) { Send(14, itemId); }

    public void cb() { Send(15); }

    public void cc() { Send(16); }

    public void @as(int itemId, int index) { Send(17, itemId, index); }

    public void eg(int a) { Send(18, a); }
}
