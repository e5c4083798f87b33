using UnityEngine;
using Xunit;

public class EditorTests
{
    [Fact]
    public void NewLevelOpensWithPaletteBallAndTarget()
    {
        Editor.Open();
        var tabs = Editor.Ui("EditPanel/Palette/TabButtons").transform;
        var panels = Editor.Ui("EditPanel/Palette/Viewport/TabPanels").transform;
        Assert.Equal(2, tabs.childCount);
        Assert.Equal(2, panels.childCount);
        Assert.True(panels.GetChild(0).gameObject.activeSelf);
        Assert.False(panels.GetChild(1).gameObject.activeSelf);
        Assert.Equal(new Vector3(-3, 3, 0), Editor.Shape("Ball(Clone)").transform.position);
        Assert.Equal(new Vector3(3, 3, 0), Editor.Shape("Target(Clone)").transform.position);
        Assert.Equal(StateType.Edit, Editor.Controller.currentState);
        Assert.Equal(0, Time.timeScale);
    }
}
