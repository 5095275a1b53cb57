/*
 * Plays the game's sound effects and music through AudioSources assigned in the Unity inspector,
 * and exposes the component through a static instance set in Awake. Each method that starts a
 * sound first checks ifplaySound and returns without doing anything when it is false. The stop
 * branches of the qualifying methods and StopClassmateReunionBgm skip that check, so those sounds
 * can still be silenced after sound is turned off. Classmate reunion music is picked at random
 * into curClassmateReunionBgm, then faded in and out by coroutines that change its volume once per
 * fixed-update step. The three BBC looping sounds exclude each other: starting one stops the other
 * two.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 游戏声效控制
/// </summary>
public class GameSoundController : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the component that woke most recently. It stays null until then, and if
    /// several of these components exist, the last one to wake replaces the others.
    /// </summary>
    public static GameSoundController _instance;

    /// <summary>
    /// 是否开启声音
    /// </summary>
    public bool ifplaySound = true;

    public AudioSource click_Sound;
    public AudioSource click_Failed_Sound;
    public AudioSource click_Close_Sound;

    public AudioSource item_BTC_Sound;
    public AudioSource item_Seeds_Sound;
    public AudioSource item_Goal_Sound;
    public AudioSource item_Car_Sound;
    public AudioSource item_Phone_Sound;
    public AudioSource item_Domain_Sound;
    public AudioSource item_Jade_Sound;
    public AudioSource item_White_Sound;
    public AudioSource item_Gouliang_Sound;
    public AudioSource item_Baobao_Sound;
    public AudioSource item_Wanju_Sound;

    public AudioSource costMoney_Sound;
    public AudioSource addMoney_Sound;
    public AudioSource event_GoodSound;
    public AudioSource event_BadSound;
    public AudioSource textShow_Sound;
    public AudioSource paymentBtn_Sound;

    public AudioSource achievement_Sound;
    public AudioSource marry_Sound;
    public AudioSource ScienceTree_TalentUp;

    public AudioSource ClassmateReunionBgm_1;
    public AudioSource ClassmateReunionBgm_2;
    public AudioSource ClassmateReunionBgm_3;
    public AudioSource ClassmateReunionBgm_4;
    public AudioSource ClassmateReunionBgm_5;
    public AudioSource ClassmateReunionBgm_6;
    public AudioSource ClassmateReunionBgm_7;
    public AudioSource ClassmateReunionBgm_8;
    public AudioSource ClassmateReunionGetFirst;
    public AudioSource ClassmateReunionNormalEnd;
    public AudioSource ClassmateReunionOnProgress;
    /// <summary>
    /// Written only by PlayClassmateReunionBgm and read by both fade coroutines. It is null until
    /// the first random pick, and while it is null both coroutines end at once. It keeps its last
    /// value after a fade-out.
    /// </summary>
    private AudioSource curClassmateReunionBgm;

    public AudioSource BBC_research_Sound;
    public AudioSource BBC_coalMine_Sound;
    public AudioSource BBC_ballTeam_Sound;
    public AudioSource BBC_coalMineClose_Sound;
    public AudioSource BBC_upSuccess_Sound;

    public AudioSource Child_growUpSlider;
    public AudioSource Child_born;

    public AudioSource Heirloom_gold;
    public AudioSource Heirloom_silver;

    public AudioSource QualifyingBigLvUp;
    public AudioSource QualifyingSmallLvUp;
    public AudioSource QualifyingLvDown;
    public AudioSource QualifyingLvSlider;
    public AudioSource QualifyingLoading;

    public AudioSource startFilming;
    public AudioSource FilmingBtn;

    private IEnumerator corClassmateBgmFadeIn;

	#region MonoBehaviour implementation
	private void Awake()
	{
		_instance = this;
		corClassmateBgmFadeIn = ClassmateSoundVolumnFadeIn ();
    }
    #endregion

    public void PlayStartFilmingSound()
    {
        if (ifplaySound == false)
            return;
        startFilming.Play();
    }

    public void PlayBBCFilmBtnSound()
    {
        if (ifplaySound == false)
            return;
        FilmingBtn.Play();
    }
    /// <summary>
    /// With true, plays the sound, but only when sound is enabled. With false, stops it whatever
    /// the flag says, so a sound started earlier can still be cut after sound is turned off. The
    /// next three qualifying methods work the same way.
    /// </summary>
    public void PlayQualifyingBigLvUp(bool OnOrOff)
    {
        if (OnOrOff)
        {
            if (ifplaySound == false)
                return;
            QualifyingBigLvUp.Play();
        }
        else
        {
            QualifyingBigLvUp.Stop();
        }
      
    }
    public void PlayQualifyingSmallLvUp(bool OnOrOff)
    {
        if (OnOrOff)
        {
            if (ifplaySound == false)
                return;
            QualifyingSmallLvUp.Play();
        }
        else
        {
            QualifyingSmallLvUp.Stop();
        }
      
    }
    public void PlayQualifyingLvDown(bool OnOrOff)
    {
        if (OnOrOff)
        {
            if (ifplaySound == false)
                return;
            QualifyingLvDown.Play();
        }
        else
        {
            QualifyingLvDown.Stop();
        }
      
    }
    public void PlayQualifyingLvSlider(bool OnOrOff)
    {
        if (OnOrOff)
        {
            if (ifplaySound == false)
                return;
            QualifyingLvSlider.Play();
        }
        else
        {
            QualifyingLvSlider.Stop();
        }
      
    }

    /// <summary>
    /// Same on/off pattern as the methods above, applied to the loading sound.
    /// </summary>
    public void PlayQualifyingLvLoading(bool OnOrOff)
    {
        if (OnOrOff)
        {
            if (ifplaySound == false)
                return;
            QualifyingLoading.Play();
        }
        else
        {
            QualifyingLoading.Stop();
        }
    }
    /// <summary>
    /// Because of the early return, the source field is not touched at all while sound is off.
    /// </summary>
    public void PlayOnClickButtonSound()
    {
        if (ifplaySound == false)
            return;
        click_Sound.Play();
    }
    public void PlayOnClickButtonFailedSound()
    {
        if (ifplaySound == false)
            return;
        click_Failed_Sound.Play();
    }
    public void PlayOnClickButtonCloseSound()
    {
        if (ifplaySound == false)
            return;
        click_Close_Sound.Play();
    }
    public void PlayPaymentBtnSound()
    {
        if (ifplaySound == false)
            return;
        paymentBtn_Sound.Play();
    }
    public void PlayAchievemtnShowSound()
    {
        if (ifplaySound == false)
            return;
        achievement_Sound.Play();
    }

    /// <summary>
    /// 按钮点击类型调用音乐
    /// </summary>
    /// <param name="t_ItemName"></param>
    public void PlayOnClickItemSound(ItemName t_ItemName)
    {
        if (ifplaySound == false)
            return;
        // Each listed ItemName plays its own source. Any other value reaches default and plays
        // nothing.
        switch (t_ItemName)
        {
            case ItemName.BTC:
                item_BTC_Sound.Play();
                break;
            case ItemName.Seeds:
                item_Seeds_Sound.Play();
                break;
            case ItemName.Goal:
                item_Goal_Sound.Play();
                break;
            case ItemName.Car:
                item_Car_Sound.Play();
                break;
            case ItemName.Phone:
                item_Phone_Sound.Play();
                break;
            case ItemName.Domain:
                item_Domain_Sound.Play();
                break;
            case ItemName.Jade:
                item_Jade_Sound.Play();
                break;
            case ItemName.White:
                item_White_Sound.Play();
                break;
            case ItemName.Gouliang:
                item_Gouliang_Sound.Play();
                break;
            case ItemName.Baobao:
                item_Baobao_Sound.Play();
                break;
            case ItemName.Wanju:
                item_Wanju_Sound.Play();
                break;
            default:
                break;
        }
    }
	/// <summary>
	/// 消费金钱冒泡
	/// </summary>
	public void PlayCostMoneySound()
	{
        if (ifplaySound == false)
            return;
        costMoney_Sound.Play();
    }
	/// <summary>
	/// 获得金钱冒泡
	/// </summary>
	public void PlayAddMoneySound()
	{
        if (ifplaySound == false)
            return;
        addMoney_Sound.Play();
    }
	/// <summary>
	/// 事件按键完成好的音效
	/// </summary>
	public void PlayEventGoodSound()
	{
        if (ifplaySound == false)
            return;
        event_GoodSound.Play();
    }
	/// <summary>
	/// 事件按键 坏的音效
	/// </summary>
	public void PlayEventBadSound()
	{
        if (ifplaySound == false)
            return;
        event_BadSound.Play();
    }

    /// <summary>
    /// 文字弹出音效
    /// </summary>
    public void PlayTextShowSound()
    {
        if (ifplaySound == false)
            return;
        textShow_Sound.Play();
    }

    public void PlayMarry()
    {
        if (ifplaySound == false)
            return;
        marry_Sound.Play();
    }

    public void PlayTalentUp()
    {
        if (ifplaySound == false)
            return;
        ScienceTree_TalentUp.Play();
    }

    ///  Start 同学会音乐控制  //////////////////////////////////////

    //播放随机音乐
    public void PlayClassmateReunionBgm()
    {
        if (ifplaySound == false)
            return;

        // With integer arguments the upper bound is excluded, so Range(1, 9) returns one of 1 to 8
        // with equal chance. Every result therefore matches a case, and default is never taken.
        switch (Random.Range(1, 9))
        {
            case 1:
                curClassmateReunionBgm = ClassmateReunionBgm_1;
                break;
            case 2:
                curClassmateReunionBgm = ClassmateReunionBgm_2;
                break;
            case 3:
                curClassmateReunionBgm = ClassmateReunionBgm_3;
                break;
            case 4:
                curClassmateReunionBgm = ClassmateReunionBgm_4;
                break;
            case 5:
                curClassmateReunionBgm = ClassmateReunionBgm_5;
                break;
            case 6:
                curClassmateReunionBgm = ClassmateReunionBgm_6;
                break;
            case 7:
                curClassmateReunionBgm = ClassmateReunionBgm_7;
                break;
            case 8:
                curClassmateReunionBgm = ClassmateReunionBgm_8;
                break;
            default:
                break;
        }
        // The previous track is not stopped here. Call StopClassmateReunionBgm before picking
        // again, because once curClassmateReunionBgm is reassigned, the fade-out can no longer
        // reach the old track.
        StartCoroutine(ClassmateSoundVolumnFadeIn());
    }

    //停止随机播放的音乐
    public void StopClassmateReunionBgm()
    {
        // This cancels a fade-in that is still raising the volume, so it cannot fight the
        // fade-out. It also cancels any other coroutine running on this component.
        StopAllCoroutines();
        StartCoroutine(ClassmateSoundVolumnFadeOut());
    }
    //播放开始界面的音乐   
    public void PlayClassmateReunionGetFirst()
    {
        if (ifplaySound == false)
            return;
        this.ClassmateReunionGetFirst.Play();
        // This always lowers ClassmateReunionBgm_1 to 0.5, the same level the fade-in stops at,
        // whichever track is currently picked.
        this.ClassmateReunionBgm_1.volume = 0.5f;
    }
    //播放结束界面的音乐
    public void PlayClassmateReunionNormalEnd()
    {
        if (ifplaySound == false)
            return;
        this.ClassmateReunionNormalEnd.Play();
        this.ClassmateReunionBgm_1.volume = 0.5f;
    }
    //播放进行界面的背景音
    public void PlayClassmateReunionOnProgress()
    {
        if (ifplaySound == false)
            return;
        this.ClassmateReunionOnProgress.Play();
        this.ClassmateReunionBgm_1.volume = 0.5f;
    }
    //播放停止界面的背景音
    public void StopClassmateReunionOnProgress()
    {
        // Unlike the qualifying stop branches, this returns early when sound is off, so the
        // progress sound is not stopped if sound was disabled after it started.
        if (ifplaySound == false)
            return;
        this.ClassmateReunionOnProgress.Stop();
        this.ClassmateReunionBgm_1.volume = 0.5f;
    }

    public IEnumerator ClassmateSoundVolumnFadeIn()
    {
        if (curClassmateReunionBgm == null)
            yield break;
        float time = 1.4f;
        // Example: up = 0.5 / 1.4 ≈ 0.357 volume per second. With a 0.02 s fixed timestep, each
        // step adds about 0.00714, so the volume reaches 0.5 after about 70 steps, or 1.4 seconds.
        float up = 0.5f / time;
        // The volume starts at 0 before Play so the track comes in silently instead of at its old
        // level.
        curClassmateReunionBgm.volume = 0;
        curClassmateReunionBgm.Play();
        while (true)
        {
            // The volume overshoots slightly on the last step, so it is clamped back to exactly
            // 0.5.
            if (curClassmateReunionBgm.volume >= 0.5f)
            {
                curClassmateReunionBgm.volume = 0.5f;
                yield break;
            }
            curClassmateReunionBgm.volume += up * Time.fixedDeltaTime;
            // Waiting for the fixed update matches each step to Time.fixedDeltaTime, so the fade
            // length stays as planned.
            yield return new WaitForFixedUpdate();
        }
    }
    public IEnumerator ClassmateSoundVolumnFadeOut()
    {
        if (curClassmateReunionBgm == null)
            yield break;
        // A track that is not playing is left as it is, including its volume.
        if (curClassmateReunionBgm.isPlaying == false)
            yield break;
        float time = 1f;
        // The rate comes from the current volume, so the fade lasts about one second from any
        // starting level. Example: at 0.5 the rate is 0.5 per second, or 0.01 per 0.02 s step,
        // which takes 50 steps. If the volume is already 0, the first check stops the track at
        // once.
        float down = curClassmateReunionBgm.volume / time;
        while (true)
        {
            if (curClassmateReunionBgm.volume <= 0f)
            {
                curClassmateReunionBgm.Stop();
                // After stopping, the volume goes back to 0.5 so the source is not left silent for
                // later use.
                curClassmateReunionBgm.volume = 0.5f;
                yield break;
            }
            curClassmateReunionBgm.volume -= down * Time.fixedDeltaTime;
            yield return new WaitForFixedUpdate();
        }
    }
    ///  End 同学会音乐控制  //////////////////////////////////////

    public void PlayBBCResearchSound()
    {
        // Stopping the coal mine and ball team sounds leaves research as the only one of the three
        // playing. The next two methods do the same for their own sound.
        if (ifplaySound == false)
            return;
        BBC_research_Sound.Play();
        BBC_coalMine_Sound.Stop();
        BBC_ballTeam_Sound.Stop();
    }
    public void PlayBBCCoalMineSound()
    {
        if (ifplaySound == false)
            return;
        BBC_coalMine_Sound.Play();
        BBC_research_Sound.Stop();
        BBC_ballTeam_Sound.Stop();
    }
    public void PlayBBCCoalMineCloseSound()
    {
        if (ifplaySound == false)
            return;
        // This one-off close sound does not stop the coal mine loop.
        BBC_coalMineClose_Sound.Play();
    }
    public void PlayBBCBallTeamSound()
    {
        if (ifplaySound == false)
            return;
        BBC_ballTeam_Sound.Play();
        BBC_research_Sound.Stop();
        BBC_coalMine_Sound.Stop();
    }
    public void PlayBBCUpSuccessSound()
    {
        if (ifplaySound == false)
            return;
        BBC_upSuccess_Sound.Play();
    }

    public void PlayGrowUpSound()
    {
        if (ifplaySound == false)
            return;
        // PlayOneShot with the source's own clip layers repeated calls on top of each other
        // instead of restarting the clip, so quick slider updates overlap.
        Child_growUpSlider.PlayOneShot(Child_growUpSlider.clip);
    }
    public void PlayChildBornSound()
    {
        if (ifplaySound == false)
            return;
        // Play restarts the clip from the beginning if it is already sounding, unlike the one-shot
        // growth sound above.
        Child_born.Play();
    }

    public void PlayHeirloom_goldSound()
    {
        if (ifplaySound == false)
            return;
        // Gold and silver use separate sources, so playing one does not cut off the other.
        Heirloom_gold.Play();
    }
    public void PlayHeirloom_silverSound()
    {
        if (ifplaySound == false)
            return;
        Heirloom_silver.Play();
    }
}
