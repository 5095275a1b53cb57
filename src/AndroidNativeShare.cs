/*
 * Captures or loads an image, writes it as a PNG into the app's temporary cache folder, and passes
 * that file to NativeShare's share sheet. It then runs the game-over or qualifying follow-up once
 * the share is reported. Each public Share_ method records the kind of share in shared fields
 * (isStart, shareType_Android, sort, isDouble) and starts a coroutine. That coroutine calls the
 * owning screen's BeforeShare, waits 0.3 s, starts the screenshot via ShareWithNative, waits
 * another 0.6 s and calls OnShareSuccess. AfterShare then reads those fields to choose which
 * controller's AfterShare runs and which reward or hint follows.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AndroidNativeShare : MonoBehaviour
{
    public Texture2D imgStartShare;

    /// <summary>
    /// Selects the game-over follow-up. Share_Gameover sets 1, so no hint is shown afterwards.
    /// Share_Reward and Share_WithoutReward set 2, so a hint is shown. The qualifying paths leave
    /// it as it was.
    /// </summary>
    int sort;
    /// <summary>
    /// Set by OnShareSuccess or OnShareCancel just before AfterShare reads it. A reward is granted
    /// only when this and isDouble are both true.
    /// </summary>
    bool isSuccess;
    /// <summary>
    /// Whether the share offers the doubled reward. It keeps its last value between shares;
    /// Share_Gameover leaves it alone, which does not matter there because sort 1 skips the check.
    /// </summary>
    bool isDouble;
    /// <summary>
    /// While true, AfterShare does nothing, so shares begun by Share_Start have no follow-up.
    /// </summary>
    bool isStart;

    /// <summary>
    /// Picks AfterShare's branch; None does nothing.
    /// </summary>
    ShareType_Android shareType_Android;

    public GameOverUIController m_GameOverUIController;
    public HintForScienceTreePoint m_HintForScienceTreePoint;

    // Use this for initialization
    void Start()
    {
        Init();
    }

    public void Init()
    {
    }

    /// <summary>
    /// 分享成功
    /// </summary>
    void OnShareSuccess(string platform)
    {
        isSuccess = true;
        AfterShare();
    }

    /// <summary>
    /// 分享取消
    /// </summary>
    void OnShareCancel(string platform)
    {
        // A cancel still runs the full follow-up, only without the reward.
        isSuccess = false;
        AfterShare();
    }






    // ##########################################################################################################################
    // ====================================================================================
    // 分享处理函数

    /// <summary>
    /// 开始游戏应用内分享
    /// </summary>
    public void Share_Start()
    {
        isStart = true;
        // Shares the fixed imgStartShare texture instead of a screenshot.
        StartCoroutine(LoadImageAndroidShare());
    }

    /// <summary>
    /// 分享游戏和UpGrade截图
    /// </summary>
    public void Share_UpGrade()
    {
        // Shares the rank picture for the current qualifying level. It does not change isStart or
        // shareType_Android, which keep their earlier values.
        StartCoroutine(LoadImageAndroidShare_UpGrade());
    }

    /// <summary>
    /// 分享任务，无额外奖励
    /// </summary>
    public void Share_Gameover()
    {
        isStart = false;
        shareType_Android = ShareType_Android.Gameover;
        StartCoroutine(IEShare_Gameover());
    }
    IEnumerator IEShare_Gameover()
    {
        // Lets the game-over UI set up the screen first. The 0.3 s wait gives that state time to
        // render before the screenshot reads the frame.
        m_GameOverUIController.BeforeShare();
        yield return new WaitForSeconds(0.3f);
        sort = 1;
        // ShareWithNative only starts the screenshot coroutine, so it returns at once.
        ShareWithNative();

        yield return new WaitForSeconds(0.6f);
        // Success is reported after a fixed 0.6 s, whatever the user does in the share sheet, so
        // this path always reaches AfterShare with isSuccess true.
        OnShareSuccess("Android");
    }

    /// <summary>
    /// 分享任务 无双倍奖励
    /// </summary>
    public void Share_Reward_QualifyingNoDoubleTalentPoint()
    {
        isStart = false;
        shareType_Android = ShareType_Android.Qualigying;
        StartCoroutine(IEShare_Reward_QualifyingNoDoubleTalentPoint());
    }
    IEnumerator IEShare_Reward_QualifyingNoDoubleTalentPoint()
    {
        GameDataController._instance.m_QualifyingController.m_QualifyingSettlementController.BeforeShare();
        yield return new WaitForSeconds(0.3f);
        // With isDouble false, AfterShare_Qualifying calls ShareWithoutReward even on success.
        isDouble = false;
        ShareWithNative();

        yield return new WaitForSeconds(0.6f);
        OnShareSuccess("Android");
    }

    /// <summary>
    /// 分享任务 双倍奖励
    /// </summary>
    public void Share_Reward_QualifyingDoubleTalentPoint()
    {
        isStart = false;
        shareType_Android = ShareType_Android.Qualigying;
        StartCoroutine(IEShare_Reward_QualifyingDoubleTalentPoint());
    }
    IEnumerator IEShare_Reward_QualifyingDoubleTalentPoint()
    {
        GameDataController._instance.m_QualifyingController.m_QualifyingSettlementController.BeforeShare();
        yield return new WaitForSeconds(0.3f);
        // With isDouble true and the success reported below, AfterShare_Qualifying calls
        // ShareOrAdReward.
        isDouble = true;
        ShareWithNative();

        yield return new WaitForSeconds(0.6f);
        OnShareSuccess("Android");
    }

    /// <summary>
    /// 分享任务 双倍奖励
    /// </summary>
    public void Share_Reward()
    {
        isStart = false;
        shareType_Android = ShareType_Android.Gameover;
        StartCoroutine(IEShare_Reward());
    }
    IEnumerator IEShare_Reward()
    {
        m_GameOverUIController.BeforeShare();
        yield return new WaitForSeconds(0.3f);
        // Example: Share_Reward sets sort 2 and isDouble true. 0.6 s after the screenshot starts,
        // OnShareSuccess sets isSuccess true, AfterShare takes the Gameover branch, and
        // AfterShare_Gameover calls SetMsgAfterShare.
        sort = 2;
        isDouble = true;
        ShareWithNative();

        yield return new WaitForSeconds(0.6f);
        OnShareSuccess("Android");
    }

    /// <summary>
    /// 分享任务 无奖励
    /// </summary>
    public void Share_WithoutReward()
    {
        isStart = false;
        shareType_Android = ShareType_Android.Gameover;
        StartCoroutine(IEShare_WithoutReward());
    }
    IEnumerator IEShare_WithoutReward()
    {
        m_GameOverUIController.BeforeShare();
        yield return new WaitForSeconds(0.3f);
        // Same flow as IEShare_Reward, but isDouble false makes AfterShare_Gameover show the
        // no-reward message.
        sort = 2;
        isDouble = false;
        ShareWithNative();

        yield return new WaitForSeconds(0.6f);
        OnShareSuccess("Android");
    }

    // ====================================================================================
    void AfterShare()
    {
        // Shares started by Share_Start end here. The switch runs only after a Gameover or
        // qualifying share method has set isStart to false.
        if (!isStart)
        {
            switch (shareType_Android)
            {
                case ShareType_Android.None:
                    break;
                case ShareType_Android.Gameover:
                    AfterShare_Gameover();
                    break;
                case ShareType_Android.Qualigying:
                    AfterShare_Qualifying();
                    break;
                default:
                    break;
            }
        }        
    }
    void AfterShare_Gameover()
    {
        // 分享结束流程
        m_GameOverUIController.AfterShare();
        // The UI's AfterShare runs for every game-over share. The hint runs only for sort 2, and
        // SetMsgAfterShare only when a doubled share succeeded.
        if (sort == 2)
        {
            if (isDouble)
            {
                if (isSuccess)
                {
                    m_HintForScienceTreePoint.SetMsgAfterShare();                    
                }
                else
                {
                    m_HintForScienceTreePoint.SetMsgAfterShareWithoutReward();                    
                }
            }
            else
            {
                m_HintForScienceTreePoint.SetMsgAfterShareWithoutReward();                
            }
        }
    }
    void AfterShare_Qualifying()
    {
        // 分享结束流程
        GameDataController._instance.m_QualifyingController.m_QualifyingSettlementController.AfterShare();
        // 领取奖励        
        if (isDouble)
        {
            // The reward needs both a doubled share and a reported success; every other case goes
            // to ShareWithoutReward.
            if (isSuccess)
            {
                GameDataController._instance.m_QualifyingController.m_QualifyingSettlementController.ShareOrAdReward();
            }
            else
            {
                GameDataController._instance.m_QualifyingController.m_QualifyingSettlementController.ShareWithoutReward();
            }
        }
        else
        {
            GameDataController._instance.m_QualifyingController.m_QualifyingSettlementController.ShareWithoutReward();
        }
    }

    /// <summary>
    /// ====================================================================================================================
    /// 展示ShareWithNative进行分享
    /// </summary>
    public void ShareWithNative()
    {
        StartCoroutine(TakeScreenshot());
    }
    IEnumerator TakeScreenshot()
    {
        // ReadPixels must run after the frame has finished rendering, so the whole screen, UI
        // included, is captured.
        yield return new WaitForEndOfFrame();

        // Sized to the screen so one ReadPixels call copies all of it; RGB24 drops alpha.
        var ss = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
        ss.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        ss.Apply();

        // The screenshot and the Start share write the same file name, so each share overwrites
        // the previous file.
        string filePath = System.IO.Path.Combine(Application.temporaryCachePath, "shared img.png");
        System.IO.File.WriteAllBytes(filePath, ss.EncodeToPNG());

        // To avoid memory leaks
        Destroy(ss);

        // The PNG is fully written before this call, so the share sheet receives the finished
        // file.
        new NativeShare()
            .AddFile(filePath)
            .Share();
    }

    /// <summary>
    /// ====================================================================================================================
    /// 加载lImage（无额外奖励，到此为止）
    /// </summary>
    IEnumerator LoadImageAndroidShare()
    {
        yield return new WaitForEndOfFrame();

        string filePath = System.IO.Path.Combine(Application.temporaryCachePath, "shared img.png");
        System.IO.File.WriteAllBytes(filePath, imgStartShare.EncodeToPNG());

        new NativeShare().AddFile(filePath).Share();
    }
    IEnumerator LoadImageAndroidShare_UpGrade()
    {
        yield return new WaitForEndOfFrame();

        string texture2dName = "duanwei.png";

        // Indexes dicShare_Qualifying by the current qualifying level's sharePicName.
        Texture2D tex = GameDataController._instance.m_IconGatherController.dicShare_Qualifying[GameDataController._instance.m_QualifyingController.curLv.sharePicName];

        // Uses its own file name, so it does not replace the screenshot file.
        string filePath = System.IO.Path.Combine(Application.temporaryCachePath, texture2dName);
        System.IO.File.WriteAllBytes(filePath, tex.EncodeToPNG());

        new NativeShare().AddFile(filePath).Share();
    }
}
