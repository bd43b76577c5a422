/*
 * Drives the HYKB anti-addiction (fcm) Android SDK through JNI calls. On Android, Start builds
 * Java lists of holiday and working dates. CallFcm then runs InitSDK on the UI thread, which
 * builds a config with play-time limits, night hours and both lists, and hands it with a listener
 * proxy to the SDK singleton. The proxy answers SDK result codes by quitting the game or showing
 * toasts, and OnDestroy tears the SDK down. Every step is skipped when OpenFcm is false.
 */
using System.Collections;
using System;
using HykbSingleFcm;
using UnityEngine;

public class HYKBFcm :Singleton<HYKBFcm>
{
    //防沉迷开关
    public bool OpenFcm = true;
    /// <summary>
    /// Java ArrayLists of date strings built by InitDayList; they stay null off Android or when
    /// OpenFcm is false, and InitSDK passes them on either way.
    /// </summary>
    private AndroidJavaObject holidayList;
    private AndroidJavaObject workDayList;

    private bool fcmOpen;

    private HykbSingleFcm.HykbContext hykbContext;
    private AndroidJavaObject fcmSDKObject;

    private bool isHomeOrMenu = false;

    void Awake()
    {
        // Keeps the object across scene loads, so the SDK object survives until this object is
        // destroyed.
        DontDestroyOnLoad(gameObject);
    }
    // Use this for initialization
    void Start()
    {
        // The lists are Java objects, so they are built only on Android.
        if (Application.platform == RuntimePlatform.Android)
        {
            InitDayList();
        }
    }

    private void InitDayList()
    {
        //防沉迷开关
        if (OpenFcm)
        {
            Debug.Log("add holidayList------");
            //假期列表
            holidayList = new AndroidJavaObject("java.util.ArrayList");
            // Each entry is wrapped as its own java.lang.String object before the Java list's add
            // is called; add's bool result is not used.
            holidayList.Call<bool>("add", new AndroidJavaObject("java.lang.String", new object[] { "2020-06-25" }));
            holidayList.Call<bool>("add", new AndroidJavaObject("java.lang.String", new object[] { "2020-06-26" }));
            holidayList.Call<bool>("add", new AndroidJavaObject("java.lang.String", new object[] { "2020-06-27" }));
            holidayList.Call<bool>("add", new AndroidJavaObject("java.lang.String", new object[] { "2020-10-01" }));
            holidayList.Call<bool>("add", new AndroidJavaObject("java.lang.String", new object[] { "2020-10-02" }));
            holidayList.Call<bool>("add", new AndroidJavaObject("java.lang.String", new object[] { "2020-10-03" }));
            holidayList.Call<bool>("add", new AndroidJavaObject("java.lang.String", new object[] { "2020-10-04" }));
            holidayList.Call<bool>("add", new AndroidJavaObject("java.lang.String", new object[] { "2020-10-05" }));
            holidayList.Call<bool>("add", new AndroidJavaObject("java.lang.String", new object[] { "2020-10-06" }));
            holidayList.Call<bool>("add", new AndroidJavaObject("java.lang.String", new object[] { "2020-10-07" }));
            holidayList.Call<bool>("add", new AndroidJavaObject("java.lang.String", new object[] { "2020-10-08" }));
            //工作列表
            workDayList = new AndroidJavaObject("java.util.ArrayList");
            workDayList.Call<bool>("add", new AndroidJavaObject("java.lang.String", new object[] { "2020-06-28" }));
            workDayList.Call<bool>("add", new AndroidJavaObject("java.lang.String", new object[] { "2020-09-27" }));
            workDayList.Call<bool>("add", new AndroidJavaObject("java.lang.String", new object[] { "2020-10-10" }));
            Debug.Log("add holidayList------finish");
        }
    }
    public void CallFcm()
    {
        //防沉迷调用
        if (OpenFcm)
        {
            // Stored here because InitSDK later reads it for the activity, so InitSDK works only
            // after CallFcm has set it.
            hykbContext = HykbContext.GetInstance();
            // SDK initialization is posted to the Android UI thread through the HYKB context
            // rather than run on Unity's thread.
            hykbContext.RunOnUIThread(() =>
            {
                InitSDK();
            });
        }
    }

    #region 初始化 init
    /// <summary>
    /// init
    /// </summary>
    public void InitSDK()
    {  //初始化前需要将假期和工作日集合设置好。

        // Uses the Java builder's nested class name. Each setter returns the builder, so the calls
        // chain, and build produces the config object; play times go in as floats and the night
        // bounds as strings.
        AndroidJavaObject builder = new AndroidJavaObject("com.m3839.fcm.sdk.HykbFcmSDKConfig$Builder");
        Debug.Log("Init hykb fcm start --------1");
        AndroidJavaObject HykbFcmSDKConfig = builder.Call<AndroidJavaObject>("setNormalPlayTime", 1.5f)
                                                    .Call<AndroidJavaObject>("setHolidayPlayTime", 1.5f)
                                                    .Call<AndroidJavaObject>("setNightStartTime", "22")
                                                    .Call<AndroidJavaObject>("setNightEndTime", "8")
                                                    .Call<AndroidJavaObject>("setDefaultPassword", "8888")
                                                    .Call<AndroidJavaObject>("setContact", "support@gamestudio.example")
                                                    .Call<AndroidJavaObject>("setHolidayList", holidayList)
                                                    .Call<AndroidJavaObject>("setWorkdayList", workDayList)
                                                    .Call<AndroidJavaObject>("build");
        AndroidJavaClass jc = new AndroidJavaClass("com.m3839.fcm.sdk.HykbFcmSDK");
        fcmSDKObject = jc.CallStatic<AndroidJavaObject>("getInstance");
        // The listener proxy created here is the only receiver of the SDK's result codes.
        fcmSDKObject.Call("initSDK", hykbContext.GetActivity(), HykbFcmSDKConfig, new HykbFcmListenerProxy());
        fcmSDKObject.Call("setDebug", true);
        //测试输出
        Debug.Log("Init hykb fcm end --------");
    }

    internal class HykbFcmListenerProxy : AndroidJavaProxy
    {
        /// <summary>
        /// Binds the proxy to the Java listener interface by name; Java calls onFcm through it,
        /// matched by method name and signature.
        /// </summary>
        public HykbFcmListenerProxy() : base("com.m3839.fcm.sdk.IHykbFcmListener") { }

        void onFcm(int code, string msg)
        {
            Debug.Log($"code = {code},msg = {msg}");
            // When the lock time ends, the game activity is finished first. If the SDK's launch
            // activity exists, it is told to exit and Unity quits; if not, the method returns
            // after only finishing the activity.
            if (code == (int)FcmCode.CODE_LOCK_TIME_IS_END)
            {
                AndroidJavaClass launchActivityClass = new AndroidJavaClass("com.m3839.fcm.sdk.LaunchActivity");
                AndroidJavaObject launchObject = launchActivityClass.GetStatic<AndroidJavaObject>("launchActivity");
                AndroidJavaObject gameActivity = HykbContext.GetInstance().GetActivity();
                gameActivity.Call("finish");
                if (launchObject == null)
                {
                    Debug.Log("launchobject 为空");
                    return;
                }
                Debug.Log("launchobject 不为空");
                launchObject.Call("exit");
                Application.Quit();
            }
            else if (code == (int)FcmCode.CODE_CLOSE)//关闭青少年模式
            {
                // Most other listed codes only show a toast; any code not listed here is just
                // logged.
                ToastUtils.showToast("青少年模式已关闭");
            }
            else if (code == (int)FcmCode.CODE_OPEN)//开启青少年模式
            {
                ToastUtils.showToast("青少年模式已开启");
            }
            else if (code == (int)FcmCode.CODE_UNSET_CONTACT)
            {
                ToastUtils.showToast("游戏未设置找回密码联系方式");
            }
        }
    }
    #endregion

    #region destroy SDK
    void Update()
    {
    }

    void OnDestroy()
    {
        //防沉迷调用
        if (OpenFcm)
        {
            // Only calls destroy when InitSDK has run and set the SDK object.
            if (fcmSDKObject != null)
            {
                fcmSDKObject.Call("destroy");
                Debug.Log("destroy : 游戏对象被销毁了");
            }

        }
    }
    #endregion
}
