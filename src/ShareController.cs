/*
 * Forwards each share action to the matching method on the Android share component. The two
 * end-of-game reward variants first hide the science-point hint panel.
 */
using UnityEngine;

public class ShareController : MonoBehaviour {

    public IOSShare m_IOSShare;

    public AndroidNativeShare m_AndroidShare;

    public HintForScienceTreePoint m_HintForScienceTreePoint;


	public void Share_Start()//开始游戏分享
    {
         m_AndroidShare.Share_Start();
       
    }


	public void Share_UpGrade()//升级分享
    {
        m_AndroidShare.Share_UpGrade();

    }

    public void Share_Over()//游戏结束分享
    {
        m_AndroidShare.Share_Gameover();

    }


    public void Share_DoubleReward()//游戏结束奖励分享
    {
        m_HintForScienceTreePoint.gameObject.SetActive(false);
        m_AndroidShare.Share_Reward();


    }

    public void Share_WithoutDoubleReward()//游戏结束非奖励分享
    {
        
        m_HintForScienceTreePoint.gameObject.SetActive(false);
        m_AndroidShare.Share_WithoutReward();

    }

    /// <summary>
    /// The qualifying variants leave the hint panel as it is.
    /// </summary>
    public void Share_DoubleReward_Qualifying() //质押双倍天赋点奖励分享
    { 
        m_AndroidShare.Share_Reward_QualifyingDoubleTalentPoint();
    }
    public void Share_WithoutDoubleReward_Qualifying() //质押非双倍天赋点奖励分享
    {
        m_AndroidShare.Share_Reward_QualifyingNoDoubleTalentPoint();
    }

}
