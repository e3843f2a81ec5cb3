/// <summary>
/// The game's entry to the ad SDK of the platform it runs on.
/// </summary>
public class SDK_Manager
{
    public static SDK_Manager instance = new SDK_Manager();

    private SdkBase sdk = null;

    public SDK_Manager()
    {
#if UNITY_ANDROID && !UNITY_EDITOR
        sdk = new SdkForAndroid();
#else
        sdk = new SdkBase();
#endif
    }

    public void ShowNative()
    {
        sdk.showNativeStatic();
    }

    public void ShowInsert()
    {
        sdk.showInsertStatic();
    }

    public void ShowVideoStatic()
    {
        sdk.showVideoStatic();
    }
}
