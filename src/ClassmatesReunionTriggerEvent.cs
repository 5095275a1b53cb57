/*
 * Shrinks the run's target circle step by step and, on each shrink, moves the goal, picks a new
 * run target inside it and retunes the speed and survivor rate of ClassmatesReunionPointRun.
 * Shrinks fire from OnTriggerStay2D while a collider overlaps this trigger, up to allDescaleTimes.
 * The last shrink sets tag_LastCircle so PointRun's Update switches to its finish. avgRadius and
 * maxRadius are seeded by PointRun's Awake, and OnDisable resets the shrink count.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// 生存跑点击到事件
/// </summary>
public class ClassmatesReunionTriggerEvent : MonoBehaviour
{
    [SerializeField]
    public Button btnClose;
    [SerializeField]
    public GameObject objRun;
    [SerializeField]
    public GameObject objLastGoal_Pre;
    [SerializeField]
    public RectTransform tfTarget;
    [SerializeField]
    public CircleCollider2D cc;
    /// <summary>
    /// Number of shrinks in one run; the shrink that reaches it is treated as the last circle.
    /// </summary>
    [SerializeField]
    public int allDescaleTimes;
    [SerializeField]
    public GameObject objGoal;
    [SerializeField]
    public GameObject objRunPoint;
    [SerializeField]
    public Transform tfBeginPos;
    [SerializeField]
    public ClassmatesReunionPointRun m_ClassmatesReunionPointRun;
    [SerializeField]
    public ClassmatesReunionController m_ClassmatesReunionController;
    /// <summary>
    /// One fifth of maxRadius; each shrink takes one step of this size off the radius.
    /// </summary>
    [SerializeField]
    public float avgRadius;
    [SerializeField]
    public float maxRadius;
    /// <summary>
    /// Shrinks done so far in this run; reset to 0 in OnDisable.
    /// </summary>
    [SerializeField]
    public int curDescaleTime;
    [SerializeField]
    public float minRadius = 40f;
    [SerializeField]
    public float initWidth = 516f;
    [SerializeField]
    public RectTransform rtBg;
    [SerializeField]
    public Text txContourLine;


    //活动区域
    private int circleJump_X_Min;

    private int circleJump_X_Max;

    private int circleJump_Y_Min;

    private int circleJump_Y_Max;

    private int runTargetJump_X_Min;

    private int runTargetJump_X_Max;

    private int runTargetJump_Y_Min;

    private int runTargetJump_Y_Max;

    /// <summary>
    /// Same bounds as ClassmatesReunionPointRun: 65% of the background's half size for the goal,
    /// 90% for the run target.
    /// </summary>
    void Awake()
    {
        //通过RectTransform获取已经设置的活动界面（背景图）的尺寸
        float bgWidth = rtBg.rect.width;
        float bgHeight = rtBg.rect.height;

        //初始化跳动区域
        circleJump_X_Max = Convert.ToInt32(bgWidth * 0.5 * 0.65);
        circleJump_X_Min = Convert.ToInt32(-bgWidth * 0.5 * 0.65);
        circleJump_Y_Max = Convert.ToInt32(bgHeight * 0.5 * 0.65);
        circleJump_Y_Min = Convert.ToInt32(-bgHeight * 0.5 * 0.65);

        //初始化跳动区域
        runTargetJump_X_Max = Convert.ToInt32(bgWidth * 0.5 * 0.9);
        runTargetJump_X_Min = Convert.ToInt32(-bgWidth * 0.5 * 0.9);
        runTargetJump_Y_Max = Convert.ToInt32(bgHeight * 0.5 * 0.9);
        runTargetJump_Y_Min = Convert.ToInt32(-bgHeight * 0.5 * 0.9);
    }

    void OnEnable()
    {

    }

    void OnDisable()
    {
        curDescaleTime = 0;
    }

    /// <summary>
    /// Unity calls this every physics step while another collider stays inside, so shrinks can
    /// follow one another while the overlap lasts, until curDescaleTime reaches allDescaleTimes.
    /// </summary>
    void OnTriggerStay2D(Collider2D collision)
    {
        //当缩小的圆球碰撞到活动范围的边缘时，触发圆球缩放，产生新生成的目标点(当缩放次数没有达到最大时)
        if (curDescaleTime < allDescaleTimes)
        {
            UpdateCircle();
        }
    }

    void Update()
    {

    }

    // 缩放圆 
    public void UpdateCircle()
    {
        // Radius for shrink n is (5 − n) × avgRadius: with avgRadius 66.6, shrink 1 gives 266.4
        // and shrink 4 gives 66.6; shrink 5 keeps the size and only moves the target.
        curDescaleTime++;

        float curRadius = 0;

        if (curDescaleTime != 5)
        {
            curRadius = (5 - curDescaleTime) * avgRadius;
        }
        else
        {
            curRadius = avgRadius;
        }

        if (curDescaleTime != 5)
        {
            float curWidth = curRadius * 2;
            tfTarget.sizeDelta = new Vector2(curWidth, curWidth);

            cc.radius = curRadius;

            // Offsets start from the goal's position before the loop, so failed tries do not add
            // up; each try moves it avgRadius + 1 in a random direction until it stays inside the
            // 65% bounds.
            Vector3 curGogalPos = objGoal.transform.localPosition;
            while (true)
            {
                Vector3 randomPoint = UnityEngine.Random.insideUnitCircle * avgRadius;
                Vector3 point = randomPoint.normalized * (avgRadius + 1);
                Vector3 tipPos = new Vector3(point.x, point.y, 0);
                objGoal.transform.localPosition = tipPos + curGogalPos;

                if (CheckGoalArea())
                {
                    break;
                }
            }

            txContourLine.text = m_ClassmatesReunionController.GetContourLineValue() + string.Empty;
        }
        
        while (true)
        {
            // On shrink 5 the search radius halves on every try, starting from avgRadius / 2, so
            // retries pull the target closer to the goal.
            if (curDescaleTime == 5)
            {
                curRadius = curRadius / 2f;
            }

            Vector3 randomPoint = UnityEngine.Random.insideUnitCircle * curRadius;
            // Normalizing and rescaling by the magnitude leaves the random point as it was, a
            // point inside curRadius relative to the target's current parent.
            Vector3 point = randomPoint.normalized * randomPoint.magnitude;
            Vector3 tipPos = new Vector3(point.x, point.y, 0);
            m_ClassmatesReunionPointRun.objRunTarget.transform.localPosition = tipPos;

            if (CheckRunTargetPointArea())
            {
                break;
            }
        }

        //之前目标点和人的距离要除以之前的时间
        float dis = Vector3.Distance(objRunPoint.transform.position, m_ClassmatesReunionPointRun.objRunTarget.transform.position);
        m_ClassmatesReunionPointRun.speed = dis / m_ClassmatesReunionPointRun.descaleTime;

        // Last shrink: the rate is set so the count lands on the ranking, over descaleTime seconds
        // with 5 shrinks, otherwise over the lastDist / speed_CurLastDist seconds of the final
        // approach (3 / 10 = 0.3 s).
        if (curDescaleTime == allDescaleTimes)
        {
            m_ClassmatesReunionPointRun.tag_LastCircle = true;

            if(allDescaleTimes == 5)
            {
                m_ClassmatesReunionPointRun.eachSurvivorInterval = (m_ClassmatesReunionPointRun.curSurvivor - m_ClassmatesReunionController.curRanking) / m_ClassmatesReunionPointRun.descaleTime;
            }
            else
            {
                m_ClassmatesReunionPointRun.eachSurvivorInterval = (m_ClassmatesReunionPointRun.curSurvivor - m_ClassmatesReunionController.curRanking) / (m_ClassmatesReunionPointRun.lastDist / m_ClassmatesReunionPointRun.speed_CurLastDist);
            }
        }
        else
        {
            // Other shrinks carry the unspent part of the previous quota into this leg: 4 left
            // plus avgSurvivorInterval 16 over 5 s gives 4 per second.
            m_ClassmatesReunionPointRun.eachSurvivorInterval = (m_ClassmatesReunionPointRun.curSurvivorInterval + m_ClassmatesReunionPointRun.avgSurvivorInterval) / m_ClassmatesReunionPointRun.descaleTime;

            m_ClassmatesReunionPointRun.curSurvivorInterval = m_ClassmatesReunionPointRun.avgSurvivorInterval;
        }
    }

    /// <summary>
    /// Spawns an objLastGoal_Pre under objRun at this trigger's world position.
    /// </summary>
    private void AddPoint()
    {
        GameObject obj = (GameObject)Instantiate(objLastGoal_Pre, objRun.transform);
        obj.transform.position = this.transform.position;
    }

    /// <summary>
    /// True only when the goal's local position lies inside the 65% bounds on both axes, edges
    /// included.
    /// </summary>
    private bool CheckGoalArea()
    {
        int Num = 0;
        if (objGoal.transform.localPosition.x >= circleJump_X_Min)
        {
            if (objGoal.transform.localPosition.x <= circleJump_X_Max)
            {
                Num++;
            }
        }

        if (objGoal.transform.localPosition.y >= circleJump_Y_Min)
        {
            if (objGoal.transform.localPosition.y <= circleJump_Y_Max)
            {
                Num++;
            }
        }

        if (Num == 2)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Same test as PointRun's, but it restores the parent to objGoal, so from the first shrink on
    /// the target's local position is measured from the goal.
    /// </summary>
    private bool CheckRunTargetPointArea()
    {
        m_ClassmatesReunionPointRun.objRunTarget.transform.parent = rtBg;

        int Num = 0;
        if (m_ClassmatesReunionPointRun.objRunTarget.transform.localPosition.x >= runTargetJump_X_Min)
        {
            if (m_ClassmatesReunionPointRun.objRunTarget.transform.localPosition.x <= runTargetJump_X_Max)
            {
                Num++;
            }
        }

        if (m_ClassmatesReunionPointRun.objRunTarget.transform.localPosition.y >= runTargetJump_Y_Min)
        {
            if (m_ClassmatesReunionPointRun.objRunTarget.transform.localPosition.y <= runTargetJump_Y_Max)
            {
                Num++;
            }
        }

        m_ClassmatesReunionPointRun.objRunTarget.transform.parent = objGoal.transform;

        if (Num == 2)
        {
            return true;
        }

        return false;
    }

}
