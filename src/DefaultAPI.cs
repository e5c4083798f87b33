/*
 * Fallback platform implementation: Initialize does nothing, and sharing only writes the level
 * content to the Unity log.
 */
using UnityEngine;  
  
public class DefaultAPI : IPlatformAPI  
{  
	private bool hasWon;
	private int buildNumber;

    public DefaultAPI()  
    {  
    }  
  
    public void Initialize()  
    {  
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
    }  
}  
