/*
 * A global registry of slider callbacks keyed by GameObject. AddListent combines the delegates for
 * each object, InvokeListen calls them with a value and a type, and RemoveListen detaches one.
 * setButtonText is a separate single hook run after a value is applied.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class SliderCtrl : Singleton<SliderCtrl>
{
    public delegate void SetButtonText();
    public SetButtonText setButtonText;
    public Dictionary<GameObject, Action<float, string>> dic = new Dictionary<GameObject, Action<float, string>>();
   
    public void AddListent(GameObject obj,Action<float,string> function)
    {
        if (dic.ContainsKey(obj))
        {
            dic[obj] += function;
        }
        else
        {
            dic.Add(obj, function);
        }
    }

    public void InvokeListen(GameObject obj, float value, string type)
    {
        if (dic.ContainsKey(obj) && dic[obj] != null)
        {
            dic[obj](value, type);
        }
    }

    public void RemoveListen(GameObject obj, Action<float, string> function)
    {
        if (dic.ContainsKey(obj) && dic[obj] != null)
        {
            // Removing the last handler leaves a null entry, which InvokeListen skips and a later
            // AddListent fills again through +=.
            dic[obj] -= function;
        }
    }
}
