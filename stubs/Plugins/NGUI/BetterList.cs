// Stand-in for NGUI's BetterList<T>: a growable array whose buffer and size are public.
using System.Collections.Generic;

/// <summary>
/// Growable array: buffer holds size items, starting at 32 and doubling when full, as NGUI's does,
/// but this stub lacks NGUI's Insert, Contains, ToArray, Sort and Release.
/// </summary>
public class BetterList<T>
{
    public T[] buffer;
    public int size = 0;

    public T this[int i]
    {
        get { return buffer[i]; }
        set { buffer[i] = value; }
    }

    public IEnumerator<T> GetEnumerator()
    {
        for (int i = 0; i < size; i++)
        {
            yield return buffer[i];
        }
    }

    void Grow()
    {
        T[] larger = new T[buffer == null ? 32 : buffer.Length * 2];
        if (buffer != null && size > 0)
        {
            System.Array.Copy(buffer, larger, size);
        }
        buffer = larger;
    }

    public void Add(T item)
    {
        if (buffer == null || size == buffer.Length)
        {
            Grow();
        }
        buffer[size++] = item;
    }

    public void Clear()
    {
        size = 0;
    }

    public int IndexOf(T item)
    {
        if (buffer == null)
        {
            return -1;
        }
        EqualityComparer<T> cmp = EqualityComparer<T>.Default;
        for (int i = 0; i < size; i++)
        {
            if (cmp.Equals(buffer[i], item))
            {
                return i;
            }
        }
        return -1;
    }

    public bool Remove(T item)
    {
        int i = IndexOf(item);
        if (i < 0)
        {
            return false;
        }
        RemoveAt(i);
        return true;
    }

    public void RemoveAt(int index)
    {
        if (buffer == null || index < 0 || index >= size)
        {
            return;
        }
        size--;
        System.Array.Copy(buffer, index + 1, buffer, index, size - index);
        buffer[size] = default(T);
    }

    public T Pop()
    {
        if (buffer == null || size == 0)
        {
            return default(T);
        }
        T item = buffer[--size];
        buffer[size] = default(T);
        return item;
    }
}
