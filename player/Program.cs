// The start: builds the level editor's scene on the engine stand-in and plays a touch script on it.
// Usage: Player [--level <ELevelType> <N>] [script file]   (the script comes from standard input without a file)
using System;
using System.IO;

public static class Program
{
    public static int Main(string[] args)
    {
        string script = null;
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--level")
            {
                ScenceCtrl.Instance.newLevel = false;
                ScenceCtrl.Instance.eLevelType = Enum.Parse<ELevelType>(args[++i]);
                ScenceCtrl.Instance.chooseId = int.Parse(args[++i]);
            }
            else
                script = args[i];
        }
        string saveFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "LevelEditor");
        Directory.CreateDirectory(saveFolder);
        Console.WriteLine("save folder: " + saveFolder);

        EditorScene.Build(saveFolder);
        UnityEngine.Host.Frame(2);
        using (var reader = script == null ? Console.In : new StreamReader(script))
        {
            string line;
            while ((line = reader.ReadLine()) != null)
                TouchScript.Run(line);
        }
        return 0;
    }
}
