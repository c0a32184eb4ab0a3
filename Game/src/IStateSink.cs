/// <summary>
/// Interface that takes ZoneDataReader items plus boolean setters for enabled, visible and
/// selected.
/// </summary>
public interface IStateSink {
    void HandleItem(ZoneDataReader reader);
    
    void SetEnabled(bool value);
    
    void SetVisible(bool value);
    
    void SetSelected(bool value);
}
