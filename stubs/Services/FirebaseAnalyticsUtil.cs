// Stands in for the analytics service: each event and its JSON are written to the log.
using UnityEngine;

public static class FirebaseAnalyticsUtil
{
    public static void SendEvent(string eventName, string json)
    {
        Debug.Log("SendEvent: " + eventName + " " + json);
    }
}
