using System.IO;
using UnityEngine;

/// <summary>
/// Captures the screen to level0.png in the save folder, beside the level0.json of the play test.
/// </summary>
public class ScreenShot : MonoSingleton<ScreenShot>
{
    public void Shot()
    {
        ScreenCapture.CaptureScreenshot(Path.Combine(Application.persistentDataPath, "level0.png"));
    }
}
