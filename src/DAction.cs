/*
 * Wraps one System.Action so handlers can be set, added, removed or cleared, and Invoke calls them
 * only when any are held.
 */
using UnityEngine;

public class DAction
{
    private System.Action mAction;

    public void Set(System.Action action)
    {
        mAction = action;
    }

    public void Add(System.Action action)
    {
        // Removing first means a handler added twice is still held only once.
        mAction -= action;
        mAction += action;
    }

    public void Remove(System.Action action)
    {
        mAction -= action;
    }

    public void Clear()
    {
        mAction = null;
    }

    public void Invoke()
    {
        if (mAction != null)
        {
            mAction();
        }
    }
}
