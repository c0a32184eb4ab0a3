/// <summary>
/// Internal interface, visible only within its assembly, whose single member accepts one string.
/// </summary>
internal interface IAnnouncer {
    void WriteLine(string text);
}
