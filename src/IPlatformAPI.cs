/// <summary>
/// Platform operations; on Android, sharing only logs until Initialize succeeds.
/// </summary>
public interface IPlatformAPI  
{  
    // 初始化  
    void Initialize();

    //获取构建号
    int GetBuildNumber();
 
    // 分享关卡内容  
    void ShareLevelContent(string levelContent);  
}
