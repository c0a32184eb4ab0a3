using System.Collections.Generic;

/// <summary>
/// A list of objects: add, count, item at, remove at and clear.
/// </summary>
public class ObjectList
{
    private readonly List<object> items = new List<object>();

    public void Add(object item)
    {
        items.Add(item);
    }

    public int Count()
    {
        return items.Count;
    }

    public object ElementAt(int index)
    {
        return items[index];
    }

    public void RemoveAt(int index)
    {
        items.RemoveAt(index);
    }

    public void Clear()
    {
        items.Clear();
    }
}
