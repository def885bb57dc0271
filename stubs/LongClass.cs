// Stand-in for the ad SDK's entry point: shows no ad, only logs the call.
using UnityEngine;

public class LongClass
{
    public static LongClass mInstance = new LongClass();

    public void post_show_inter(int index, long interval, int type)
    {
        Debug.Log("[ad stand-in] post_show_inter(" + index + ", " + interval + ", " + type + "): no ad shown");
    }
}
