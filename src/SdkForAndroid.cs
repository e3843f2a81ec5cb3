/*
 * Forwards each SdkBase request (ads, back press, module flag, events, payment, login) to a Java
 * method of the same name on the current Android activity through Unity's JNI bridge. The
 * constructor resolves the activity once and stores it. Every override logs a line and then goes
 * through Call. Call invokes the method by name with the given arguments and turns any exception
 * into a warning, so a missing Java method or a bridge failure never reaches the caller.
 */
using UnityEngine;

public class SdkForAndroid : SdkBase
{
    /// <summary>
    /// Handle to Unity's player Java class, used only to read the activity from its static
    /// currentActivity field.
    /// </summary>
    private AndroidJavaClass jc = null;
    /// <summary>
    /// Activity captured at construction; if it is null, Call skips the invocation without logging
    /// anything.
    /// </summary>
    private AndroidJavaObject jo = null;

    public SdkForAndroid()
    {
        jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
    }

    /// <summary>
    /// Invokes funcName on the activity with args in the order given, so payPlatform's five values
    /// must match the Java method's parameter list. Nothing is returned, and any exception is
    /// logged as a warning and dropped.
    /// </summary>
    void Call(string funcName, params object[] args)
    {
        try
        {
            if (jo != null)
            {
                jo.Call(funcName, args);
            }
        }
        catch (System.Exception e)
        {
            Debug.LogWarning(e.Message);
        }
    }

    public override void showBannerStatic()
    {
        Debug.Log("norroro SdkForAndroid showBannerStatic()");
        Call("showBannerStatic");
    }

    public override void showInsertStatic()
    {
        Debug.Log("norroro SdkForAndroid showInsertStatic()");
        Call("showInsertStatic");
    }

    public override void showNativeStatic()
    {
        Debug.Log("norroro SdkForAndroid showNativeStatic()");
        Call("showNativeStatic");
    }

    public override void showNativeHallStatic()
    {
        Debug.Log("norroro SdkForAndroid showNativeHallStatic()");
        Call("showNativeHallStatic");
    }

    public override void showVideoStatic()
    {
        Debug.Log("norroro SdkForAndroid showVideoStatic()");
        Call("showVideoStatic");
    }

    public override void closeBannerStatic()
    {
        Debug.Log("norroro SdkForAndroid closeBannerStatic()");
        Call("closeBannerStatic");
    }

    public override void onPressBack()
    {
        Debug.Log("norroro SdkForAndroid onPressBack()");
        Call("onPressBack");
    }

    public override void getModuleFlag()
    {
        Debug.Log("norroro SdkForAndroid getModuleFlag()");
        Call("getModuleFlag");
    }

    public override void sendEvent(string eventMsg)
    {
        Debug.Log("norroro SdkForAndroid sendEvent()");
        Call("sendEvent", eventMsg);
    }

    public override void payPlatform(string orderID, string pName, string param, int money, int flag)
    {
        Debug.Log("norroro SdkForAndroid payPlatform()");
        Call("payPlatform", orderID, pName, param, money, flag);
    }

    public override void login()
    {
        Debug.Log("norroro SdkForAndroid login()");
        Call("login");
    }
}
