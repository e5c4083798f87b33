// Stands in for the native platform and billing plug-in: events go to the log and the user is unpaid.
using UnityEngine;

public static class PlatformUtils
{
    /// <summary>
    /// What the billing answers; false (unpaid) unless a test sets them. Nothing in the program does.
    /// </summary>
    public static bool AdFree, Vip, SuperiorBundle;

    public static void ReportRealTimeEvent(string eventName, string value, string extra)
    {
        Debug.Log("ReportRealTimeEvent: " + eventName + " " + value + " " + extra);
    }

    public static bool IsAdFreeUser()
    {
        return AdFree;
    }

    public static bool CheckVIP()
    {
        return Vip;
    }

    public static bool IsSuperiorBundleUnlocked()
    {
        return SuperiorBundle;
    }
}
