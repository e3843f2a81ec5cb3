/// <summary>
/// The SDK as the editor has it: every call does nothing. SdkForAndroid forwards them to the
/// activity.
/// </summary>
public class SdkBase
{
    public virtual void showBannerStatic() { }
    public virtual void showInsertStatic() { }
    public virtual void showNativeStatic() { }
    public virtual void showNativeHallStatic() { }
    public virtual void showVideoStatic() { }
    public virtual void closeBannerStatic() { }
    public virtual void onPressBack() { }
    public virtual void getModuleFlag() { }
    public virtual void sendEvent(string eventMsg) { }
    public virtual void payPlatform(string orderID, string pName, string param, int money, int flag) { }
    public virtual void login() { }
}
