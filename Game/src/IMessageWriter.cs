/// <summary>
/// Interface with a single method that accepts one string of text.
/// </summary>
public interface IMessageWriter {
    void WriteText(string text);
}
