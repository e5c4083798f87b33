/*
 * Keeps the editor's level data: the level list config, the names of shapes with their own
 * colours, and the board layout. SaveDate walks the direct children of a root and turns each into
 * a ShapeData holding its transform, tag, body settings, size and element components, then writes
 * the whole LayoutData as JSON. ReadDate reverses this, making each shape from its prefab and
 * applying the same fields. Paired helpers (Element and ReadElement, ReadSize and WriteSize,
 * ToList and ToVector) keep what is written and what is read in step.
 */
using System.Collections.Generic;
using System.IO;
using LitJson;
using UnityEngine;

/// <summary>
/// Level data: the level list config, the shapes that keep their own colours, and the board layout
/// saved to and rebuilt from JSON files in the save folder.
/// </summary>
public class SaveDateCtrl : Singleton<SaveDateCtrl>
{
    /// <summary>
    /// Filled on the first read of ConFigRoot; later reads return the parsed object without loading
    /// the asset again.
    /// </summary>
    private ConfigRoot configRoot;
    public ConfigRoot ConFigRoot
    {
        get
        {
            if (configRoot == null)
                configRoot = JsonMapper.ToObject<ConfigRoot>(Resources.Load<TextAsset>("Config/" + "LevelConfig").text);
            return configRoot;
        }
    }

    public List<string> SpecialShapesList = new List<string>();
    /// <summary>
    /// One line per shape that AddMoveTrack gave a path; a later track for the same shape replaces
    /// its entry, and ReadDate never empties this map.
    /// </summary>
    public Dictionary<GameObject, LineRenderer> shapeLineDic = new Dictionary<GameObject, LineRenderer>();
    /// <summary>
    /// The MoveTrack objects from the latest ReadDate; emptied at the start of each read that finds
    /// its file.
    /// </summary>
    public List<GameObject> LineList = new List<GameObject>();

    /// <summary>
    /// Reads PrefabsType, one prefab name a line; the list is refilled, so repeated calls add nothing.
    /// </summary>
    public void ReadPrefabsType()
    {
        SpecialShapesList.Clear();
        // Splitting on '\n' leaves a trailing '\r' on files with Windows line ends; Trim removes
        // it, and blank lines are skipped.
        foreach (string line in Resources.Load<TextAsset>("SerializableFile/" + "PrefabsType").text.Split('\n'))
        {
            if (line.Trim() != "")
                SpecialShapesList.Add(line.Trim());
        }
    }

    /// <summary>
    /// Writes every shape directly under root to level0.json; Outline and MoveTrack are not shapes.
    /// </summary>
    public void SaveDate(Transform root)
    {
        LayoutData layout = new LayoutData { shapes = new List<ShapeData>() };
        // Only direct children are visited, so a shape's own children, such as its MoveTrack, are
        // never saved as shapes.
        for (int i = 0; i < root.childCount; i++)
        {
            Transform t = root.GetChild(i);
            if (t.name == "Outline" || t.name == "MoveTrack")
                continue;
            GameObject go = t.gameObject;
            // "(Clone)" is stripped so ReadDate can load the prefab from Prefabs/Base under the
            // same name. Position is world space, scale is local, and only the z angle is kept.
            ShapeData d = new ShapeData
            {
                name = go.name.Replace("(Clone)", ""),
                position = ToList(t.position),
                rotation = t.eulerAngles.z,
                scale = ToList(t.localScale),
                tag = go.tag,
                size = ReadSize(t),
                elements = new List<ElementData>()
            };
            // A shape without a Rigidbody2D leaves bodyType null and gravityScale 0; ReadDate uses
            // the null to skip the body step.
            Rigidbody2D body = go.GetComponent<Rigidbody2D>();
            if (body != null)
            {
                d.bodyType = body.bodyType.ToString();
                d.gravityScale = body.gravityScale;
            }
            // Only CustomTranslate saves a path besides its speed; the other speed elements save
            // speedLevel alone through Element.
            CustomTranslate move = go.GetComponent<CustomTranslate>();
            if (move != null)
                d.elements.Add(new ElementData { type = "CustomTranslate", speedLevel = move.speedLevel, start = ToList(move.start), end = ToList(move.end) });
            if (go.GetComponent<RotateAnimation>() != null)
                d.elements.Add(Element("RotateAnimation", go.GetComponent<RotateAnimation>().speedLevel));
            if (go.GetComponent<DangerChangeable>() != null)
                d.elements.Add(Element("DangerChangeable", go.GetComponent<DangerChangeable>().speedLevel));
            if (go.GetComponent<Conveyer>() != null)
                d.elements.Add(Element("Conveyer", go.GetComponent<Conveyer>().speedLevel));
            if (go.GetComponent<Cannon>() != null)
                d.elements.Add(Element("Cannon", go.GetComponent<Cannon>().speedLevel));
            // GravityZone saves gravityScale and leaves speedLevel 0.
            if (go.GetComponent<GravityZone>() != null)
                d.elements.Add(new ElementData { type = "GravityZone", gravityScale = go.GetComponent<GravityZone>().gravityScale });
            layout.shapes.Add(d);
        }
        // Every save goes to the same level0.json, replacing the one before.
        File.WriteAllText(Path.Combine(Application.persistentDataPath, "level0.json"), JsonMapper.ToJson(layout));
    }

    /// <summary>
    /// Rebuilds the layout saved in fileName under root. Shapes keep their saved size, since their
    /// ShapeController is not initializing; Move paths come back as MoveTracks shown only if showLine.
    /// </summary>
    public void ReadDate(Transform root, string fileName, bool showLine = true)
    {
        string path = Path.Combine(Application.persistentDataPath, fileName);
        // A missing file returns before LineList is cleared, so the tracks of the previous read
        // stay listed.
        if (!File.Exists(path))
        {
            Debug.Log("Level file not found: " + path);
            return;
        }
        LineList.Clear();
        LayoutData layout = JsonMapper.ToObject<LayoutData>(File.ReadAllText(path));
        foreach (ShapeData d in layout.shapes)
        {
            // The saved name must match a prefab under Resources/Prefabs/Base.
            GameObject prefab = Resources.Load<GameObject>("Prefabs/Base/" + d.name);
            GameObject go = Object.Instantiate(prefab);
            go.name = d.name;
            go.transform.SetParent(root);
            go.transform.position = ToVector(d.position);
            // x and y are set to 0, as only the z angle was saved.
            go.transform.eulerAngles = new Vector3(0, 0, (float)d.rotation);
            go.transform.localScale = ToVector(d.scale);
            go.tag = d.tag;
            Rigidbody2D body = go.GetComponent<Rigidbody2D>();
            if (body != null && d.bodyType != null)
            {
                // Enum.Parse reverses the ToString done in SaveDate.
                body.bodyType = (RigidbodyType2D)System.Enum.Parse(typeof(RigidbodyType2D), d.bodyType);
                body.gravityScale = (float)d.gravityScale;
            }
            // Elements go first because ReadElement may add a Conveyer that WriteSize then looks
            // for; reversing the two steps would leave that size unset.
            foreach (ElementData e in d.elements)
                ReadElement(go, e);
            if (d.size != null)
                WriteSize(go, ToVector(d.size));

            ShapeController sc = go.AddComponent<ShapeController>();
            sc.outlinePrefab = prefab;
            LevelEditorController.Instance.generatedShapes.Add(sc);
            // The end point comes from the CustomTranslate that ReadElement just filled in.
            if (go.GetComponent<CustomTranslate>() != null)
                AddMoveTrack(go, go.GetComponent<CustomTranslate>().end, showLine);
        }
    }

    /// <summary>
    /// Builds the record for a speed element; start, end and gravityScale stay null or 0.
    /// </summary>
    static ElementData Element(string type, float speedLevel)
    {
        return new ElementData { type = type, speedLevel = speedLevel };
    }

    static void ReadElement(GameObject go, ElementData e)
    {
        // An unknown type matches no case and is ignored.
        switch (e.type)
        {
            case "CustomTranslate":
                CustomTranslate move = Need<CustomTranslate>(go);
                move.speedLevel = (float)e.speedLevel;
                move.start = ToVector(e.start);
                move.end = ToVector(e.end);
                break;
            case "RotateAnimation":
                Need<RotateAnimation>(go).speedLevel = (float)e.speedLevel;
                break;
            case "DangerChangeable":
                Need<DangerChangeable>(go).speedLevel = (float)e.speedLevel;
                break;
            case "Conveyer":
                Need<Conveyer>(go).speedLevel = (float)e.speedLevel;
                break;
            case "Cannon":
                Need<Cannon>(go).speedLevel = (float)e.speedLevel;
                break;
            case "GravityZone":
                // The zone's Init runs only after gravityScale holds the saved value.
                GravityZone zone = Need<GravityZone>(go);
                zone.gravityScale = (float)e.gravityScale;
                zone.Init(zone.gravityScale);
                break;
        }
    }

    /// <summary>
    /// The size set through SetSize, read back from the renderer it changed, or AnchoredSquare's
    /// Square scale; null for other shapes.
    /// </summary>
    static List<double> ReadSize(Transform t)
    {
        // The name test comes before the component tests, so an AnchoredSquare gives its Square
        // scale even if it carries one of those components. A renderer size is a Vector2, saved
        // with z 0: a Net of 3 by 2 becomes [3, 2, 0].
        if (t.name == "AnchoredSquare")
            return ToList(t.Find("Square").localScale);
        if (t.GetComponent<Spring>() != null)
            return ToList(t.Find("Square").GetComponent<SpriteRenderer>().size);
        if (t.GetComponent<Laser>() != null)
            return ToList(t.Find("Renderer").GetComponent<SpriteRenderer>().size);
        if (t.GetComponent<Conveyer>() != null || t.GetComponent<Net>() != null)
            return ToList(t.GetComponent<SpriteRenderer>().size);
        return null;
    }

    static void WriteSize(GameObject go, Vector3 size)
    {
        // Tests run in the same order as ReadSize, so each shape gets back the value that branch
        // wrote. Spring and Laser use x alone; Conveyer rounds x to whole units, so 2.6 becomes 3;
        // Net uses x and y.
        if (go.name == "AnchoredSquare")
            go.transform.Find("Square").localScale = size;
        else if (go.GetComponent<Spring>() != null)
            go.GetComponent<Spring>().SetSize(size.x);
        else if (go.GetComponent<Laser>() != null)
            go.GetComponent<Laser>().SetSize(size.x);
        else if (go.GetComponent<Conveyer>() != null)
            go.GetComponent<Conveyer>().SetSize(Mathf.RoundToInt(size.x));
        else if (go.GetComponent<Net>() != null)
            go.GetComponent<Net>().SetSize(new Vector2(size.x, size.y));
    }

    /// <summary>
    /// The path as UtilPanelCtrl makes it: a handle under the shape at the end, its line from the
    /// shape to the end.
    /// </summary>
    void AddMoveTrack(GameObject shape, Vector3 end, bool showLine)
    {
        GameObject obj = Object.Instantiate(Resources.Load<GameObject>("Prefabs/CustomLine"));
        obj.name = "MoveTrack";
        LineRenderer line = obj.GetComponent<LineRenderer>();
        // Parented before it is moved, so the world position given next lands at the end point
        // under the shape.
        obj.transform.SetParent(shape.transform);
        obj.transform.position = end;
        // Both ends are set with z 0: the shape's point is rebuilt from x and y, and the cast to
        // Vector2 drops end's z.
        line.SetPositions(new Vector3[] { new Vector3(shape.transform.position.x, shape.transform.position.y), (Vector2)end });
        shapeLineDic[shape] = line;
        LineList.Add(obj);
        // A hidden track is still recorded in shapeLineDic and LineList.
        obj.SetActive(showLine);
    }

    static T Need<T>(GameObject go) where T : Component
    {
        // Reuses the component the prefab already carries, adding one only when none exists.
        return go.GetComponent<T>() == null ? go.AddComponent<T>() : go.GetComponent<T>();
    }

    static List<double> ToList(Vector3 v)
    {
        return new List<double> { v.x, v.y, v.z };
    }

    static Vector3 ToVector(List<double> l)
    {
        // Needs at least three entries; a shorter list throws on the missing index.
        return new Vector3((float)l[0], (float)l[1], (float)l[2]);
    }
}

/// <summary>
/// A saved layout. LitJson has no float or vector support, so vectors are lists of x, y, z.
/// </summary>
public class LayoutData
{
    public List<ShapeData> shapes { get; set; }
}

/// <summary>
/// One saved shape; size stays null for shapes ReadSize does not know, and elements holds one
/// record per element component found.
/// </summary>
public class ShapeData
{
    public string name { get; set; }
    public List<double> position { get; set; }
    /// <summary>
    /// The z angle in degrees.
    /// </summary>
    public double rotation { get; set; }
    public List<double> scale { get; set; }
    public string tag { get; set; }
    public string bodyType { get; set; }
    public double gravityScale { get; set; }
    public List<double> size { get; set; }
    public List<ElementData> elements { get; set; }
}

/// <summary>
/// One element component: speedLevel for the speed ones, start and end for CustomTranslate,
/// gravityScale for GravityZone.
/// </summary>
public class ElementData
{
    public string type { get; set; }
    /// <summary>
    /// Read back as float; LitJson stores numbers as double.
    /// </summary>
    public double speedLevel { get; set; }
    public double gravityScale { get; set; }
    public List<double> start { get; set; }
    public List<double> end { get; set; }
}
