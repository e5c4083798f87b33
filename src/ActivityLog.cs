/*
 * Accumulates the time the app spends in the foreground across pause and resume cycles, and
 * reports it as an activity_time event once it exceeds ten seconds.
 */
using LitJson;

using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ActivityLog : MonoBehaviour
{
    float passedTime;
    float resumeTime;
    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            // resumeTime is 0 before the first resume, so the first span counts from startup.
            // Spans of ten seconds or less carry over: 4s then 7s reports 11.
            passedTime += Time.realtimeSinceStartup - resumeTime;
            if (passedTime > 10.0f)
            {
                PlatformUtils.ReportRealTimeEvent("activity_time", ((int)passedTime).ToString(), string.Empty);
                FirebaseAnalyticsUtil.SendEvent("activity_time", "{\"time\":\"" + ((int)passedTime) + "\"}");
                passedTime = 0.0f;
            }
        }
        else
        {
            resumeTime = Time.realtimeSinceStartup;
        }
    }
}
