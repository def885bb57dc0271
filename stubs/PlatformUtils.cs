// Stand-in for the platform analytics: sends nothing, only logs the event.
using UnityEngine;

public static class PlatformUtils
{
    public static void ReportEvent(string category, string action, string label)
    {
        Debug.Log("[analytics stand-in] " + category + " " + action + " " + label);
    }
}
