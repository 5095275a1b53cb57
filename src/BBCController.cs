/*
 * Passes each game-level call on to the filming, coal mine, ball team, foreign trade and research
 * controllers held in its fields, so the game can start, pay, advance, value and reset all
 * businesses with one call each. Init and Reset both end by hiding the panel through ShowObj. The
 * yearly income and next-year calls reach only filming, coal mine and ball team.
 */
using UnityEngine;

public class BBCController : MonoBehaviour
{
    public BBC_FilmingController m_FilmingController;       //电影
    public BBC_CoalMineController m_CoalMineController;     //煤矿
    public BBC_BallTeamController m_BallTeamController;     //球队
    public BBC_FTradeController m_FTradeController;         //外贸
    public BBC_ResearchController m_ResearchController;     //研究

    /// <summary>
    /// 每局开始时初始化各项业务(外贸在读表后已初始化，结束时由结算界面重置)
    /// </summary>
    public void Init(Player m_Player)
    {
        m_FilmingController.Init(m_Player);
        m_CoalMineController.Init(m_Player);
        m_BallTeamController.Init(m_Player);
        m_ResearchController.Init(m_Player);
        // Each new game starts with the panel hidden.
        ShowObj(false);
    }

    /// <summary>
    /// 各项业务的年度收入
    /// </summary>
    public void UpdateBBCIncome()
    {
        m_FilmingController.Income();
        m_CoalMineController.Income();
        m_BallTeamController.Income();
    }

    /// <summary>
    /// 各项业务进入下一年(先算新一年的票房与热度，再刷新界面)
    /// </summary>
    public void UpdateNextYear()
    {
        m_FilmingController.UpdateTotalBoxOfficeData();
        m_FilmingController.UpdateFilmHeatDataIncomes();
        m_FilmingController.NextYear();
        m_CoalMineController.NextYear();
        m_BallTeamController.NextYear();
    }

    /// <summary>
    /// 玩家在各项业务中持有的资产
    /// </summary>
    public long GetTotalMoney()
    {
        // The sum covers coal mine, ball team and foreign trade holdings only; filming and
        // research add nothing to it.
        return m_CoalMineController.GetTotalMoney() + m_BallTeamController.GetTotalMoney() + m_FTradeController.GetTotalMoney();
    }

    /// <summary>
    /// 显示/隐藏界面(用缩放隐藏，业务的协程在隐藏时也能运行)
    /// </summary>
    public void ShowObj(bool state)
    {
        if (state)
        {
            gameObject.transform.localScale = new Vector3(1, 1, 1);
        }
        else
        {
            // Only x goes to 0, which flattens the panel to zero width while the object stays
            // active; the 1,1,1 scale restores it.
            gameObject.transform.localScale = new Vector3(0, 1, 1);
        }
    }

    /// <summary>
    /// 游戏结束时重置
    /// </summary>
    public void Reset()
    {
        m_FilmingController.ResetBBCFilming();
        m_CoalMineController.ResetCoalMine();
        m_BallTeamController.ResetBallTeam();
        ShowObj(false);
    }
}
