/// <summary>
/// Interface exposing four integer queries, a Start call, and a boolean IsActive check.
/// </summary>
public interface IDeviceReader {
    int GetCount();
    
    int GetWidth();
    
    int GetHeight();
    
    int GetDepth();
    
    void Start();
    
    bool IsActive();
}
