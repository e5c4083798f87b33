/*
 * Drives a stepped value dialog. Init maps a list of values onto slider positions, placing the
 * first entry within 0.1 of zero at slider value 0, and lays out one label per value. The Done
 * button hides the dialog and sends the chosen index, with its type, to the listeners registered
 * for the selected shape. Awake stores the label container's original size, and each Init grows
 * the container from that size.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using System;

public class SliderSetting : MonoBehaviour {

    [SerializeField]
    private Slider slider;
    [SerializeField]
    private Transform TxtValues;
    [SerializeField]
    private Text title;
    [SerializeField]
    private Button done;

    private List<float> list;
    private float upHeight;
    private RectTransform rt;
    private Vector2 sizeDelta;
    private Text text;
    private string str;
    private string type;
	void Awake () {
        done.onClick.AddListener(OnClickEvent);
        rt = TxtValues.GetComponent<RectTransform>();
        // The original size is kept so that repeated Init calls grow from it and do not compound.
        sizeDelta = rt.sizeDelta;
    }
	public void Init (List<float> list,string type,Text text,string str) {
        this.text = text;
        this.str = str;
        this.type = type;
        this.list = list;
        // For the list {-2,-1,0,1,2}, zero is at index 2, so the slider runs from -2 to 2; with no
        // zero entry it runs from 0 to Count-1.
        int index = FindIndex(list, 0);
        if (index != -1)
        {
            slider.minValue = -index;
            slider.maxValue = list.Count - index - 1;
        }       
        else {
            slider.minValue = 0;
            slider.maxValue = list.Count - 1;
        }  
        
        int txtConut = TxtValues.childCount;
        title.text = "Please set the "+ type + " speed";
        // Surplus labels are hidden from the end and missing ones are cloned from Dialogs/Text, so
        // the first list.Count children become the labels.
        for (int i = 0; i < txtConut - list.Count; i++)
        {          
            TxtValues.GetChild(txtConut-1-i).gameObject.SetActive(false);           
        }
        for (int i = 0; i < list.Count - txtConut; i++)
        {
            Text temText = Instantiate(Resources.Load<Text>("Dialogs/Text"));
            temText.transform.SetParent(TxtValues);
            temText.transform.localScale = Vector3.one;
        }

        for (int i = 0; i < list.Count; i++)
        {
            if (!TxtValues.GetChild(i).gameObject.activeSelf)
            {
                TxtValues.GetChild(i).gameObject.SetActive(true);
            }
            TxtValues.GetChild(i).GetComponent<Text>().text = list[i].ToString();
            TxtValues.GetChild(i).GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
        }             
        // The container gains one row's height: a height of 300 with 5 values adds 60, giving 360.
        upHeight = sizeDelta.y / list.Count;
        rt.sizeDelta = new Vector2(sizeDelta.x, sizeDelta.y + upHeight);
    }

    private void OnClickEvent()
    {
        gameObject.SetActive(false);
        // The slider value is shifted back to a list index: with zero at index 2, slider -1 sends
        // 1. What is sent is the index as a float, not the list entry.
        int index = FindIndex(list,0);
        float temValue = 0;
        if (index == -1)
            temValue = slider.value;
        else
            temValue = slider.value + FindIndex(list, 0);
        // Listeners are looked up by the selected shape's GameObject, so only callbacks registered
        // for that shape receive the value.
        SliderCtrl.Instance.InvokeListen(LevelEditorController.Instance.selectedShape.gameObject, temValue,type);
        if (SliderCtrl.Instance.setButtonText!=null)
        {
            SliderCtrl.Instance.setButtonText();
        }
    }

    /// <summary>
    /// Returns the first index whose entry is within 0.1 of value, or -1 when none is.
    /// </summary>
    private int FindIndex(List<float> list,float value) {
        for (int i = 0; i < list.Count; i++)
        {
            if(Math.Abs(list[i] - value) < 0.1f)
            {
                return i;
            }
        }
        return -1;
    }
}
