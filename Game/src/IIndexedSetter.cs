/// <summary>
/// Interface with one method that stores an arbitrary object at an integer index.
/// </summary>
public interface IIndexedSetter {
    void SetValue(int index, object value);
}
