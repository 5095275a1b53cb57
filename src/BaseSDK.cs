/*
 * Abstract bridge to an Android Java activity. Subclasses obtain the Java object into jo, then
 * forward game lifecycle and ad requests through Cs2Java. The paired Callback methods receive
 * string results coming back from Java.
 */
using UnityEngine;

public abstract class BaseSDK
{

    protected BaseSDK() { }
    public const string SDK_JAVA_CLASS = "com.e8game.gameSDK.MainActivity";
    public AndroidJavaObject jo;

    /// <summary>
    /// Invokes the named Java method on jo with the given arguments. Until jo is set, every call is
    /// dropped and only a log line is written.
    /// </summary>
    protected void Cs2Java(string funcName, params object[] paras)
    {
        if (jo != null)
        {
            jo.Call(funcName, paras);
        }
        else
        {
            Debug.Log("null null");
        }
    }

    public abstract void Init(string videoCode, string ad_insertCode, string bannerCode);
    public abstract void InitCallback(string result);

    public abstract void AddListener(string objName);
    public abstract void onStart();
    public abstract void onStartCallback(string result);

    public abstract void onRestart();
    public abstract void onRestartCallback(string result);

    public abstract void onResume();
    public abstract void onResumeCallback(string result);

    public abstract void onPause();
    public abstract void onPauseCallback(string result);

    public abstract void onStop();
    public abstract void onStopCallback(string result);

    public abstract void onDestroyCallback(string result);

    public abstract void onNewIntentCallback(string result);


    public abstract void onActivityResultCallback(string result);

    public abstract void OnDestroy();

    public abstract void OnExitGame();
}
