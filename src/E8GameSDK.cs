/*
 * Concrete Android bridge that fetches the Java singleton and forwards lifecycle, load and show
 * requests for video, interstitial and banner ads. It also decodes JSON events sent back from
 * Java. doCallBack reads each event's msg field, updates the static ready flags and fires the
 * static Action hooks, which a host component must assign before events arrive. The lifecycle
 * callback overrides only parse their JSON and keep nothing.
 */
using System
;
using LitJson;
using UnityEngine;

public class E8GameSDK : BaseSDK
{
    /// <summary>
    /// Static hooks invoked by doCallBack. They are shared by every instance, so the last
    /// assignment wins.
    /// </summary>
    public static Action E8ADShowCallback;
    public static Action E8ADFailCallback;
    public static Action E8ADInsertShowCallback;
    public static Action E8ADInsertFailCallback;
    public static Action E8RewardCallback = null;

    /// <summary>
    /// Set true on a ready event and cleared on show, dismiss or failure; isReady reports the video
    /// flag.
    /// </summary>
    private static bool isVedioReady = false;
    private static bool isInsertReady = false;
    /// <summary>
    /// Only the first call does any work. It fetches the Java instance via getInstance and passes
    /// objName to the Java AddListener method. Later calls find jo set and return without
    /// registering again.
    /// </summary>
    public override void AddListener(string objName)
    {
        if (jo == null)
        {
            using (AndroidJavaClass jc = new AndroidJavaClass(SDK_JAVA_CLASS))
            {
                jo = jc.CallStatic<AndroidJavaObject>("getInstance");
                Cs2Java("AddListener", objName);
            }
        }
    }

    /// <summary>
    /// Needs AddListener to have run first, since Cs2Java drops calls while jo is null.
    /// </summary>
    public override void Init(string videoCode,string ad_insertCode,string bannerCode)
    {
        Cs2Java("Init", videoCode , ad_insertCode , bannerCode);
    }

    public override void InitCallback(string result)
    {
        JsonData data = JsonMapper.ToObject(result);
    }

    public override void onActivityResultCallback(string result)
    {
        JsonData data = JsonMapper.ToObject(result);

    }

    public override void onDestroyCallback(string result)
    {
        JsonData data = JsonMapper.ToObject(result);

    }

    public override void onNewIntentCallback(string result)
    {
        JsonData data = JsonMapper.ToObject(result);

    }

    public override void onPause()
    {
        Cs2Java("Game_onPause");
    }

    public override void onPauseCallback(string result)
    {
        JsonData data = JsonMapper.ToObject(result);

    }

    public override void onRestart()
    {
        Cs2Java("Game_onRestart");
    }

    public override void onRestartCallback(string result)
    {
        JsonData data = JsonMapper.ToObject(result);

    }

    public override void onResume()
    {
        Cs2Java("Game_onResume");
    }

    public override void onResumeCallback(string result)
    {
        JsonData data = JsonMapper.ToObject(result);
    }

    public override void onStart()
    {
        Cs2Java("Game_onStart");
    }

    public override void onStartCallback(string result)
    {
        JsonData data = JsonMapper.ToObject(result);
    }

    public override void onStop()
    {
        Cs2Java("Game_onStop");
    }

    public override void onStopCallback(string result)
    {
        JsonData data = JsonMapper.ToObject(result);
    }



    public override void OnDestroy()
    {
        Cs2Java("Game_OnDestroy");
    }

    public override void OnExitGame()
    {
        Cs2Java("OnExitGame");
    }

    /// <summary>
    /// Show and load requests only forward to Java. Their outcome arrives later as doCallBack
    /// events, not as return values.
    /// </summary>
    public void ShowVideoAd()
    {

        Cs2Java("showVideoAd");
    }

    public void ShowInsertAd()
    {

        Cs2Java("showInsertAd");
    }

    public void LoadVideoAd()
    {

        Cs2Java("loadVideoAd");
    }

    public void loadInsertAd()
    {

        Cs2Java("loadInsertAd");
    }

    public void ShowBannerAD()
    {
        Cs2Java("ShowADBanner");
    }

    public void SetBannerVisibility(bool isVisbility)
    {
        Cs2Java("setBannerVisibility",isVisbility);
    }

    /// <summary>
    /// Expects JSON with a msg field naming the event. Show and dismiss both fire E8ADShowCallback,
    /// so a listener may see it twice for one video. Malformed JSON, a missing msg, or a null hook
    /// raises an exception that the empty catch discards, so the rest of that case is skipped.
    /// </summary>
    public void doCallBack(string result)
    {
        try
        {
            JsonData data = JsonMapper.ToObject(result);
            switch (data["msg"].ToString())
            {
                case "VideoOnAdShow":
                    {

                        E8ADShowCallback();
                        isVedioReady = false;
                        break;
                    }
                case "VideoOnAdReady":
                    {
                        isVedioReady = true;
                        break;
                    }
                case "VideoOnAdReward":
                    {
                        // The reward hook fires only on this event, not on show or dismiss; the
                        // listener decides which reward applies.
                        E8RewardCallback();
                        break;
                    }
                case "VideoOnAdFailed":
                    {
                        isVedioReady = false;
                        E8ADFailCallback();
                        break;
                    }
                case "VideoOnAdDismissed":
                    {

                        E8ADShowCallback();
                        isVedioReady = false;
                        break;
                    }
                case "InsertOnAdShow":
                    {
                        E8ADInsertShowCallback();
                        isInsertReady = false;
                        break;
                    }
                case "InsertOnAdReady":
                    {
                        isInsertReady = true;
                        break;
                    }
                // Interstitial reward and dismiss events, and any unknown message, are accepted
                // and ignored.
                case "InsertOnAdReward":
                    {
                        break;
                    }
                case "InsertOnAdFailed":
                    {
                        isInsertReady = false;
                        E8ADInsertFailCallback();
                        break;
                    }
                case "InsertOnAdDismissed":
                    {
                        break;
                    }
                default:
                    {
                        break;
                    }

            }
        }
        catch
        {
        }
    }

    public static bool isReady()
    {
        return isVedioReady;
    }

    public static bool isInsertADReady()
    {
        return true;
    }
}
