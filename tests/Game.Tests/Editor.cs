/*
 * Opens the editor scene for a test. It clears three singletons, picks a save folder, sets which
 * level to load and builds the scene; Run then feeds touch-script lines, and the helpers look up
 * shapes, UI objects and world points.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Opens the editor through the start's scene and touch script, in a save folder of its own.</summary>
static class Editor
{
    public static string Folder;

    public static void Open(ELevelType? level = null, int id = 0, string folder = null)
    {
        // Nulling each singleton's static instance makes the next Instance call build a fresh one,
        // so no state carries over between opens.
        foreach (var t in new[] { typeof(Singleton<SaveDateCtrl>), typeof(Singleton<ScenceCtrl>), typeof(Singleton<SliderCtrl>) })
            t.GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        Folder = folder ?? Directory.CreateTempSubdirectory().FullName;
        ScenceCtrl.Instance.newLevel = level == null;
        ScenceCtrl.Instance.eLevelType = level ?? default;
        ScenceCtrl.Instance.chooseId = id;
        EditorScene.Build(Folder);
        Host.Frame(2);
    }

    public static void Run(params string[] lines)
    {
        foreach (var line in lines)
            TouchScript.Run(line);
    }

    public static LevelEditorController Controller => LevelEditorController.Instance;

    public static GameObject Shape(string name) =>
        Enumerable.Range(0, Controller.shapeRoot.childCount).Select(i => Controller.shapeRoot.GetChild(i).gameObject).FirstOrDefault(g => g.name == name);

    /// <summary>
    /// Converts screen pixels to world units around the 960, 540 centre at 108 pixels a unit; (808,
    /// 916) gives about (-1.41, 3.48).
    /// </summary>
    public static Vector3 World(float x, float y) => new Vector3((x - 960) / 108, (y - 540) / 108, 0);

    public static GameObject Ui(string path) => Controller.transform.Find(path).gameObject;
}
