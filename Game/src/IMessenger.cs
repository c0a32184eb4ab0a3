/// <summary>
/// Interface that accepts string key-value pairs through Report, plus a parameterless Flush.
/// </summary>
public interface IMessenger {
    void Report(string key, string value);
    
    void Flush();
}
