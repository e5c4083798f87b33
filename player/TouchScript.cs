// The touchscreen's stand-in: plays touch script commands on the engine stand-in and prints what the screen shows.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class TouchScript
{
    /// <summary>Runs one command: tap, drag, pinch, twist, click, key, wait, pause, resume or dump.</summary>
    public static void Run(string line)
    {
        var words = line.Split('#')[0].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        float F(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
        int frames = 20;
        switch (words[0])
        {
            case "tap":
                Gesture(1, t => new[] { new Vector2(F(1), F(2)) });
                break;
            case "drag":
                frames = words.Length > 5 ? (int)F(5) : frames;
                Gesture(frames, t => new[] { Vector2.Lerp(new Vector2(F(1), F(2)), new Vector2(F(3), F(4)), t) });
                break;
            case "pinch":
                frames = words.Length > 5 ? (int)F(5) : frames;
                Gesture(frames, t =>
                {
                    float half = Mathf.Lerp(F(3), F(4), t) / 2;
                    return new[] { new Vector2(F(1) - half, F(2)), new Vector2(F(1) + half, F(2)) };
                });
                break;
            case "twist":
                frames = words.Length > 4 ? (int)F(4) : frames;
                Gesture(frames, t =>
                {
                    float angle = F(3) * t * Mathf.Deg2Rad;
                    var arm = new Vector2(Mathf.Cos(angle), Mathf.Sin(angle)) * 40;
                    return new[] { new Vector2(F(1), F(2)) - arm, new Vector2(F(1), F(2)) + arm };
                });
                break;
            case "click":
                Click(words[1]);
                Host.Frame(10);
                break;
            case "key":
                Input.PressKey(Enum.Parse<KeyCode>(words[1]));
                Host.Frame();
                break;
            case "wait":
                Host.Frame((int)F(1));
                break;
            case "pause":
            case "resume":
                Host.Pause(words[0] == "pause");
                break;
            case "dump":
                Console.Write(Dump());
                break;
            default:
                throw new ArgumentException("unknown command: " + line);
        }
    }

    /// <summary>Fingers go down where fingers(0) puts them, move over the frames, then lift.</summary>
    static void Gesture(int frames, Func<float, Vector2[]> fingers)
    {
        for (int frame = 0; frame <= frames; frame++)
        {
            var points = fingers(frame / (float)frames);
            for (int i = 0; i < points.Length; i++)
                Input.Press(i, points[i]);
            Host.Frame();
        }
        for (int i = 0; i < fingers(1).Length; i++)
            Input.Release(i);
        Host.Frame(10);
    }

    /// <summary>Clicks a Button or flips a Toggle found by its /-separated path from the root, as a tap on it would.</summary>
    static void Click(string path)
    {
        var parts = path.Split('/', 2);
        var target = GameObject.Find(parts[0])?.transform;
        target = parts.Length > 1 ? target?.Find(parts[1]) : target;
        if (target == null || !target.gameObject.activeInHierarchy)
            throw new ArgumentException("nothing active at " + path);
        var button = target.GetComponent<Button>();
        var toggle = target.GetComponent<Toggle>();
        if (button != null && button.enabled)
            button.onClick.Invoke();
        else if (toggle != null && toggle.enabled)
            toggle.isOn = !toggle.isOn;
    }

    /// <summary>The shapes on the board, the selection, the panels, the labels and where to touch.</summary>
    public static string Dump()
    {
        var s = new StringBuilder();
        var editor = LevelEditorController.Instance;
        s.AppendLine($"state {editor.currentState}, time scale {Time.timeScale}, camera {Camera.main.transform.position}, scene \"{UnityEngine.SceneManagement.SceneManager.GetActiveScene().name}\"");
        foreach (Transform t in Children(editor.shapeRoot))
        {
            var body = t.GetComponent<Rigidbody2D>();
            s.Append($"shape {t.name} at {t.position} rot {t.eulerAngles.z:0.#} scale {t.localScale} tag {t.tag} body {body?.bodyType}");
            foreach (var r in t.GetComponentsInChildren<SpriteRenderer>().Where(r => r.name != "Outline"))
                s.Append($" size {r.size} order {r.sortingOrder}");
            if (t.GetComponent<CustomTranslate>() is CustomTranslate move)
                s.Append($" Move {move.speedLevel} from {move.start} to {move.end}");
            if (t.GetComponent<RotateAnimation>() is RotateAnimation rotate)
                s.Append($" Rotate {rotate.speedLevel}");
            if (t.GetComponent<DangerChangeable>() is DangerChangeable danger)
                s.Append($" DangerInterval {danger.speedLevel}");
            if (t.GetComponent<Conveyer>() is Conveyer conveyer)
                s.Append($" Conveyer {conveyer.speedLevel}");
            if (t.GetComponent<Cannon>() is Cannon cannon)
                s.Append($" Cannon {cannon.speedLevel}");
            if (t.GetComponent<GravityZone>() is GravityZone zone)
                s.Append($" gravity {zone.gravityScale}");
            s.AppendLine();
        }
        s.AppendLine("selected " + (editor.selectedShape ? editor.selectedShape.name : "none"));
        var canvas = editor.transform;
        var panels = new[] { "EditPanel", "ShowPalette", "Palette", "UtilPanel", "ModeNode", "ModeToggles", "KindToggles", "FunctionNode", "ValueSettingPanel", "GameCtrl" };
        s.AppendLine("active " + string.Join(", ", panels.Where(p => GameObject.Find(p) != null)));
        s.AppendLine("labels " + string.Join(", ", canvas.GetComponentsInChildren<Text>().Where(x => x.text != "").Select(x => x.text)));
        foreach (var item in canvas.GetComponentsInChildren<ShapeSelectorItem>())
            s.AppendLine($"palette {item.name} at {Center(item.rect)}");
        foreach (var b in canvas.GetComponentsInChildren<Selectable>())
            s.AppendLine($"{b.GetType().Name.ToLower()} {b.name} at {Center((RectTransform)b.transform)}" + (b is Toggle t ? " on " + t.isOn : ""));
        var bin = (RectTransform)canvas.Find("EditPanel/UtilPanel/Bin");
        s.AppendLine($"bin at {Center(bin)} while the util panel shows");
        return s.ToString();
    }

    static Transform[] Children(Transform t) => Enumerable.Range(0, t.childCount).Select(t.GetChild).ToArray();

    static Vector2 Center(RectTransform r) => (Vector2)r.position + r.rect.center;
}
