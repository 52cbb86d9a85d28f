/*
 * Keeps the newest capacity items: Queue adds at the front and drops from the back once Count
 * exceeds capacity, so First is the newest item and Last the oldest.
 */
using System.Collections.Generic;

namespace iGUI
{
public class FixedQueue<T>
{
    private int size;
    LinkedList<T> list = new LinkedList<T>();
    public FixedQueue(int capacity) { 
        size = capacity; 
    }
    public void Queue (T element) 
    { 
        list.AddFirst(element);
        if (list.Count > size)
            list.RemoveLast();
    }
	
	public LinkedListNode<T> First
	{
		get
		{
			return list.First;
		}
	}
	public LinkedListNode<T> Last
	{
		get
		{
			return list.Last;
		}
	}
    public void Clear ()
    {
        list.Clear ();
    }

    public int Count { get { return list.Count; } }
}
}
