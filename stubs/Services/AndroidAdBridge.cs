// Stands in for the ad network: LoadAd makes a placement loaded and ShowAd shows it once.
using System.Collections.Generic;
using UnityEngine;

public class AndroidAdBridge
{
    public static AndroidAdBridge Instance = new AndroidAdBridge();

    private readonly HashSet<int> loaded = new HashSet<int>();

    public void LoadAd(int viewId)
    {
        loaded.Add(viewId);
        Debug.Log("LoadAd: " + viewId);
    }

    public bool IsAdLoaded(int viewId)
    {
        return loaded.Contains(viewId);
    }

    public bool IsAdLoadedWhenShow(int viewId)
    {
        return loaded.Contains(viewId);
    }

    public void ShowAd(int viewId)
    {
        // Showing uses the ad up; a placement must be loaded again before the next show.
        Debug.Log(loaded.Remove(viewId) ? "ShowAd: " + viewId : "ShowAd: " + viewId + " not loaded, nothing shown");
    }
}
