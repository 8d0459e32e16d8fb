/*
 * Opens a login dialog on Android by calling OpenLogin on the current Unity activity through the
 * Java bridge. loginSwitch lets only the first call on each instance through, and nothing here
 * resets it.
 */
using UnityEngine;
////使用TFSDK用户登陆
public class SDKManager : MonoBehaviour
{

    public static SDKManager instance;

    private bool loginSwitch;

    public SDKManager()
    {
    }

    private void Awake()
    {
        instance = this;
    }

    //打开TFSDK登陆对话框
    public void OpenLogin()
    {
        if (!loginSwitch)
        {
            Debug.Log("Unity3D - 登陆");//在控制台输出-OpenLogin
            //获取android的环境  // 获得Android设备上的类com.unity3d.player.UnityPlayer
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            //获取当前的activity
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            //调用activity里面的OpenLogin()方法
            jo.Call("OpenLogin");
            loginSwitch = true;
        }
    }
}
