// Stand-in for the analytics SDK (not the SDK): an event is logged.
using UnityEngine;

public class UmengMgr
{
    public static readonly UmengMgr Instance = new UmengMgr();

    public void Event(string eventId, string label) => Debug.Log("event " + eventId + " " + label);
}
