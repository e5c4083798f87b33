/*
 * Plain classes that LitJson can fill from a shape config document. The root holds a data list,
 * and each item in it holds a list of per-shape entries with name, initial size, scale limits and
 * axis locks.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;


public class ShapeSelectorItemConfig
{
    public string name { get; set; }
    public double initWidth { get; set; }
    public double initHeight { get; set; }
    public bool isAspectRatioFixed { get; set; }
    public bool isScaleXFixed { get; set; }
    public bool isScaleYFixed { get; set; }
    public double minScale { get; set; }
    public double maxScale { get; set; }
}

public class DataItem
{
    public List<ShapeSelectorItemConfig> list { get; set; }
}

public class ShapeDataRoot
{
    public List<DataItem> data { get; set; }
}
