/// <summary>
/// Interface that attaches an IStateSink, connects by host and port, processes ZoneDataReader
/// input, and resets.
/// </summary>
public interface ISession {
    bool IsReady();
    
    void Attach(IStateSink sink);
    
    void Connect(string host, int port);
    
    void Process(ZoneDataReader reader);
    
    void Reset();
}
