/*
 * Implements the platform interface on Android by passing shared level content to a static Java
 * method on the Unity player activity class.
 */
using UnityEngine;  
  
public class AndroidAPI : IPlatformAPI  
{  
    private AndroidJavaClass activityClass;  
	private int buildNumber;  
  
    public AndroidAPI()  
    {  
    }  
  
    public void Initialize()  
    {  
        try
        {
            activityClass = new AndroidJavaClass("com.physics.sim.game.editor.UnityPlayerActivity");
        }
        catch (System.Exception)
        {
            
        }
    }  

    //获取构建号
	public int GetBuildNumber()
	{
		return this.buildNumber; 
	}

    // 分享关卡内容  
    public void ShareLevelContent(string levelContent)  
    {  
        Debug.Log(string.Format("ShareLevelContent: {0}", levelContent));  
        // Null when Initialize was not called or the class lookup threw, so sharing then only
        // logs.
        if (activityClass != null)  
        {  
            activityClass.CallStatic("shareLevelContent", levelContent);  
        }  
    }  
}  
