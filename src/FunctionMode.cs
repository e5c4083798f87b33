/*
 * Wires each child button of this object to an action on the shape selected in the level editor.
 * Child 0 flips the sign of a GravityZone's gravityScale, and children 1 and 2 open the value
 * panel for a Conveyer or Cannon, adding the component when it is missing. Update watches for a
 * new selection and sets the gravity label from the sign of that shape's gravityScale.
 * SetTextValue is hooked to SliderCtrl's setButtonText in Start and unhooked in OnDestroy, and it
 * rewrites the rotate or frequency label from the selected shape's speedLevel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class FunctionMode:MonoBehaviour
{
    [SerializeField]
    private GameObject ValueSettingPanel;
    [SerializeField]
    private Text gravityText;
    [SerializeField]
    private Text rotateText;
    [SerializeField]
    private Text frequencyText;

    public Color highlightColor = Color.green;

    private Image kindHighImage;
    public Color normalColor;

    /// <summary>
    /// The gravity label cycles through these two entries via index.
    /// </summary>
    string[] strs = { "UpGravity", "DownGravity" };
    /// <summary>
    /// Update sets this to match the sign of the selected GravityZone's gravityScale, so the next
    /// flip shows the right label.
    /// </summary>
    private int index = 0;
    private GameObject obj;
    void Start()
    {
        for(int i = 0; i < transform.childCount; i++)
        {
            // A fresh object per iteration gives each lambda its own id; capturing the loop
            // variable i would leave every listener seeing its final value.
            ButtonTempClass btc = new ButtonTempClass();
            btc.id = i;
            transform.GetChild(i).GetComponent<Button>().onClick.AddListener(() => { ButtonOnClickEvent(btc); });
        }
        gravityText.text = strs[0];
        // Taken from the first child button, so KindColors can restore a highlighted child to this
        // color.
        normalColor = GetComponentInChildren<Button>().image.color;

        Singleton<SliderCtrl>.Instance.setButtonText += SetTextValue;
    }

    void Update()
    {
        // The check runs only when the selection changes, so the label is not rewritten every
        // frame; a negative gravityScale maps to "UpGravity" and index 0.
        if(LevelEditorController.Instance.selectedShape &&
            obj != LevelEditorController.Instance.selectedShape.gameObject)
        {
            obj = LevelEditorController.Instance.selectedShape.gameObject;
            if(obj.GetComponent<GravityZone>() != null)
            {
                GravityZone shapeClass = obj.GetComponent<GravityZone>();
                if(shapeClass.gravityScale < 0)
                {
                    gravityText.text = strs[0];
                    index = 0;
                }
                else
                {
                    gravityText.text = strs[1];
                    index = 1;
                }
            }
        }
    }

    private void ButtonOnClickEvent(ButtonTempClass btc)
    {
        // A shape must be selected when any of these buttons is clicked.
        GameObject obj = LevelEditorController.Instance.selectedShape.gameObject;
        switch(btc.id)
        {
            case 0:
                GravityZone gravityZone = obj.GetComponent<GravityZone>() == null ? obj.AddComponent<GravityZone>() : obj.GetComponent<GravityZone>();
                // x - 2x is -x, so the sign flips: 3 becomes -3, and 0 stays 0.
                gravityZone.gravityScale = gravityZone.gravityScale - gravityZone.gravityScale * 2;
                gravityZone.Init(gravityZone.gravityScale);
                // Pre-increment then modulo alternates the label: index 0 becomes 1 and shows
                // "DownGravity", and the next click gives 2 % 2 = 0, "UpGravity".
                gravityText.text = strs[++index % strs.Length];
                break;
            case 1:
                Conveyer conveyer;
                if(obj.GetComponent<Conveyer>() == null)
                    conveyer = obj.AddComponent<Conveyer>();
                else
                    conveyer = obj.GetComponent<Conveyer>();
                // setType is passed both as the value type and as the panel title.
                OpenSetShapeValue(conveyer.list, conveyer.setType, rotateText, conveyer.setType);
                // Shows speedLevel as the panel opens; later slider changes reach the label
                // through SetTextValue.
                rotateText.text = "Rotate " + conveyer.speedLevel;
                break;
            case 2:
                Cannon cannonScript;
                if(obj.GetComponent<Cannon>() == null)
                    cannonScript = obj.AddComponent<Cannon>();
                else
                    cannonScript = obj.GetComponent<Cannon>();
                OpenSetShapeValue(cannonScript.list, cannonScript.setType, frequencyText, cannonScript.setType);
                frequencyText.text = "Frequency " + cannonScript.speedLevel;
                break;
        }
    }

    private void OpenSetShapeValue(List<float> list, string type, Text text, string title)
    {
        // The panel is activated before Init fills it.
        ValueSettingPanel.SetActive(true);
        ValueSettingPanel.GetComponent<SliderSetting>().Init(list, type, text, title);
    }

    private void SetTextValue()
    {
        GameObject obj = LevelEditorController.Instance.selectedShape.gameObject;
        // Conveyer is checked first, so a shape with both components refreshes only the rotate
        // label.
        if(obj.GetComponent<Conveyer>() != null)
        {
            rotateText.text = "Rotate " + obj.GetComponent<Conveyer>().speedLevel;
        }
        else if(obj.GetComponent<Cannon>() != null)
        {
            frequencyText.text = "Frequency " + obj.GetComponent<Cannon>().speedLevel;
        }
    }

    /// <summary>
    /// Keeps one child highlighted at a time: the previous one goes back to normalColor before
    /// child index gets highlightColor. The parameter hides the index field.
    /// </summary>
    private void KindColors(int index)
    {
        if(kindHighImage != null)
        {
            kindHighImage.color = normalColor;
        }

        Image image = transform.GetChild(index).GetComponent<Image>();
        image.color = highlightColor;
        kindHighImage = image;
    }

    private void OnDestroy()
    {
        // Removes the handler so the singleton's delegate stops calling into this destroyed
        // component.
        Singleton<SliderCtrl>.Instance.setButtonText -= SetTextValue;
    }
}
