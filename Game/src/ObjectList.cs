using System.Collections.Generic;

/// <summary>
/// A list of objects: add, count, item at, remove at and clear.
/// </summary>
public class ObjectList
{
    private readonly List<object> items = new List<object>();

    public void a(object item)
    {
        items.Add(item);
    }

    public int c()
    {
        return items.Count;
    }

    public object d(int index)
    {
        return items[index];
    }

    public void h(int index)
    {
        items.RemoveAt(index);
    }

    public void j()
    {
        items.Clear();
    }
}
