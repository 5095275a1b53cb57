/*
 * Runs the point-run animation of the classmates reunion screen: this object's point walks toward
 * objRunTarget at a speed chosen so each leg lasts descaleTime seconds, while the survivor count
 * falls from 100 toward the player's ranking. Awake turns the background size into placement
 * bounds. OnEnable places the circle, the point and the first target and derives the speeds and
 * survivor rates. Update moves the point each frame until the run ends, when ShowRankMsg writes
 * the result and applies the reward. ClassmatesReunionTriggerEvent shares this state, moving
 * objRunTarget and rewriting speed, eachSurvivorInterval and tag_LastCircle on each shrink.
 */
using UnityEngine;
using UnityEngine.UI;
using System;


/// <summary>
/// 生存跑点数控制
/// </summary>

public class ClassmatesReunionPointRun : MonoBehaviour
{
    /// <summary>
    /// Receives the first-place record line in OnEnable and the reputation reward and first-place
    /// count in ShowRankMsg.
    /// </summary>
    [SerializeField]
    public Player m_Player;
    [SerializeField]
    public ClassmatesReunionController m_ClassmatesReunionController;
    [SerializeField]
    public RectTransform rtBg;
    [SerializeField]
    public RectTransform rtRunPoint;
    [SerializeField]
    public Transform tfCircleCenterPoint;
    [SerializeField]
    public Transform radiusPos;
    [SerializeField]
    public GameObject objRunTarget;
    [SerializeField]
    public RectTransform rfCircle;
    [SerializeField]
    public GameObject objRun;
    [SerializeField]
    public GameObject objLastGoal_Pre;
    [SerializeField]
    public Text txContentCompare;
    [SerializeField]
    public Text txContentResult;
    [SerializeField]
    public Text txSurvivor;
    [SerializeField]
    public Text txMidContent;
    [SerializeField]
    public GameObject objTxMidContent;
    [SerializeField]
    public float curTime;
    /// <summary>
    /// Units per second toward objRunTarget; OnEnable and
    /// ClassmatesReunionTriggerEvent.UpdateCircle set it to the current distance divided by
    /// descaleTime, so each leg takes about descaleTime seconds.
    /// </summary>
    [SerializeField]
    public float speed;
    [SerializeField]
    public ClassmatesReunionTriggerEvent m_ClassmatesReunionTriggerEvent;
    [SerializeField]
    public CircleCollider2D cc;
    [SerializeField]
    public Text txContourLine;
    [SerializeField]
    public Button btnClose;
    /// <summary>
    /// Seconds one leg lasts; every speed and survivor rate here and in
    /// ClassmatesReunionTriggerEvent divides by it, so it must stay above zero.
    /// </summary>
    [SerializeField]
    public float descaleTime = 5f;
    /// <summary>
    /// Used as a diameter: OnEnable gives the circle and its trigger this width, and the collider
    /// radius and maxRadius are half of it (666 gives 333, and avgRadius 66.6).
    /// </summary>
    [SerializeField]
    public float initRadius = 666f;
    /// <summary>
    /// Total distance the point still walks toward the circle centre on the last circle when the
    /// ranking is above 5; with speed_CurLastDist 10 the default 3 units take 0.3 s.
    /// </summary>
    [SerializeField]
    public float lastDist = 3f;
    [SerializeField]
    public float speed_CurLastDist = 10f;
    /// <summary>
    /// Survivor count kept as a float; starts at 100, drops by eachSurvivorInterval per second and
    /// is shown rounded through Convert.ToInt32.
    /// </summary>
    [SerializeField]
    public float curSurvivor = 100f;
    /// <summary>
    /// Distance covered so far in the last-circle approach; compared with lastDist and reset to 0
    /// in OnDisable.
    /// </summary>
    [SerializeField]
    public float curLastDist = 0f;

    //活动区域
    private bool tag_RunOver = false;

    /// <summary>
    /// Bounds for the circle centre in the background's local space, 65% of the half width and half
    /// height: a 1000-wide background gives -325 to 325.
    /// </summary>
    private int circleJump_X_Min;

    private int circleJump_X_Max;

    private int circleJump_Y_Min;

    private int circleJump_Y_Max;

    /// <summary>
    /// Bounds that keep the whole run point inside the background: half the background size minus
    /// half the point's size.
    /// </summary>
    private int runPointJump_X_Min;

    private int runPointJump_X_Max;

    private int runPointJump_Y_Min;

    private int runPointJump_Y_Max;

    /// <summary>
    /// Bounds for the run target, tested in background space: 90% of the half width and half
    /// height.
    /// </summary>
    private int runTargetJump_X_Min;

    private int runTargetJump_X_Max;

    private int runTargetJump_Y_Min;

    private int runTargetJump_Y_Max;

    /// <summary>
    /// Ring radii for placing the run point around the circle centre; only the max sets the
    /// distance, the min just scales the random direction vector before it is normalized.
    /// </summary>
    private int rollRunPointRadius_Min;

    private int rollRunPointRadius_Max;

    //是否为最后一圈
    [SerializeField]
    public bool tag_LastCircle = false;

    /// <summary>
    /// Survivors to shed per leg: (100 − ranking) split evenly over all shrinks plus the first leg.
    /// </summary>
    [SerializeField]
    public float avgSurvivorInterval;

    /// <summary>
    /// Survivors shed per second during the current leg; Update subtracts it times deltaTime.
    /// </summary>
    [SerializeField]
    public float eachSurvivorInterval;

    /// <summary>
    /// What is left of the current leg's quota; UpdateCircle folds it into the next leg's rate and
    /// then resets it to avgSurvivorInterval.
    /// </summary>
    [SerializeField]
    public float curSurvivorInterval;

    /// <summary>
    /// When true, Update skips the normal run and walks the point toward the circle centre instead;
    /// it must be set before OnEnable, which computes its distance and speed, and OnDisable clears
    /// it.
    /// </summary>
    [SerializeField]
    public bool tag_outOf85 = false;


    [SerializeField]
    public float speed_outOf85;

    /// <summary>
    /// Distance to cover in that case: point-to-centre minus the circle radius marked by radiusPos,
    /// minus 15.
    /// </summary>
    [SerializeField]
    public float dist_outOf85;

    [SerializeField]
    public float curDist_outOf85;


    /// <summary>
    /// Caches bounds once from the laid-out sizes of rtBg, rtRunPoint and rfCircle and seeds the
    /// trigger's radii; OnEnable relies on all of these.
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
        runPointJump_X_Max = Convert.ToInt32(bgWidth * 0.5 - rtRunPoint.rect.width / 2);
        runPointJump_X_Min = Convert.ToInt32(-bgWidth * 0.5 + rtRunPoint.rect.width / 2);
        runPointJump_Y_Max = Convert.ToInt32(bgHeight * 0.5 - rtRunPoint.rect.height / 2);
        runPointJump_Y_Min = Convert.ToInt32(-bgHeight * 0.5 + rtRunPoint.rect.height / 2);

        //初始化跳动区域
        runTargetJump_X_Max = Convert.ToInt32(bgWidth * 0.5 * 0.9);
        runTargetJump_X_Min = Convert.ToInt32(-bgWidth * 0.5 * 0.9);
        runTargetJump_Y_Max = Convert.ToInt32(bgHeight * 0.5 * 0.9);
        runTargetJump_Y_Min = Convert.ToInt32(-bgHeight * 0.5 * 0.9);

        // Half the background diagonal, centre to corner: 800x600 gives 500, so the ring radius
        // becomes 485. This local shadows the cc field only inside Awake.
        float cc = Mathf.Sqrt(Mathf.Pow(bgWidth / 2, 2) + Mathf.Pow(bgHeight / 2, 2));

        //初始化生存跑生成位置
        rollRunPointRadius_Max = Convert.ToInt32(cc - 15);

        float circleWidth = rfCircle.rect.width;
        // Min ring radius is the circle's half width plus 25.
        rollRunPointRadius_Min = Convert.ToInt32(circleWidth * 0.5 + 25);

        // initRadius 666 gives maxRadius 333 and avgRadius 66.6, one fifth, matching the five
        // steps UpdateCircle shrinks by.
        m_ClassmatesReunionTriggerEvent.maxRadius = initRadius / 2f;
        m_ClassmatesReunionTriggerEvent.avgRadius = m_ClassmatesReunionTriggerEvent.maxRadius / 5f;
    }

    void OnEnable()
    {
        // Restores the circle to initRadius before placement, because the target placement below
        // reads rfCircle's width.
        rfCircle.GetComponent<RectTransform>().sizeDelta = new Vector2(initRadius, initRadius);

        // Close stays disabled until Update finishes the run and ShowRankMsg has written the
        // result.
        btnClose.enabled = false;
        objTxMidContent.SetActive(false);

        ClassmatesReunionTypeData CurType = m_ClassmatesReunionController.curType;
        string TitleContent = string.Format(LanguageController.GetText("tx_code_TitleClass"), CurType.name);
        txContentCompare.text = TitleContent;
        txContentResult.text = LanguageController.GetText("tx_code_NoClass");
        txSurvivor.text = LanguageController.GetText("tx_code_Survivor") + " " + 100;

        curSurvivor = 100f;

        // Example: ranking 20 and 4 shrinks give (100 − 20) / 5 = 16 survivors per leg, and with
        // descaleTime 5 eachSurvivorInterval is 3.2 per second.
        avgSurvivorInterval = (100f - m_ClassmatesReunionController.curRanking) / (m_ClassmatesReunionController.GetAllDescaleTimes() + 1);
        eachSurvivorInterval = avgSurvivorInterval / descaleTime;
        curSurvivorInterval = eachSurvivorInterval;

        if(m_ClassmatesReunionController.curRanking == 1)
        {
            //为了记录而记录
            string recordMsg = string.Format(LanguageController.GetText("tx_code_ClassFirstRecord"), GameDataController.year, m_ClassmatesReunionController.curType.name, m_ClassmatesReunionController.curRanking);
            m_Player.addPlayerRecord(recordMsg);
        }

        txContourLine.text = m_ClassmatesReunionController.GetContourLineValue();

        // Resets the trigger's rect and the cc collider to the starting circle so a new run does
        // not begin at a previous run's shrunken size.
        m_ClassmatesReunionTriggerEvent.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(initRadius, initRadius);
        cc.radius = initRadius / 2;

        //初始化圈的位置
        int circle_x = UnityEngine.Random.Range(circleJump_X_Min, circleJump_X_Max);
        int circle_y = UnityEngine.Random.Range(circleJump_Y_Min, circleJump_Y_Max);
        tfCircleCenterPoint.localPosition = new Vector3(circle_x, circle_y, 0);

        // The loop ends only when CheckArea accepts the point, which lies at
        // rollRunPointRadius_Max from the centre in a random direction.
        while (true)
        {
            Vector3 randomPoint = UnityEngine.Random.insideUnitCircle * rollRunPointRadius_Min;
            // The random vector only supplies a direction; normalizing drops its length, so every
            // try lies on the same ring.
            Vector3 point = randomPoint.normalized * rollRunPointRadius_Max;
            Vector3 tipPos = new Vector3(point.x, point.y, 0) + tfCircleCenterPoint.localPosition;
            gameObject.transform.localPosition = tipPos;

            if (CheckArea())
            {
                break;
            }
        }

        // Parenting the target to the circle centre makes the local position set below measured
        // from that centre.
        objRunTarget.transform.parent = tfCircleCenterPoint;

        float circleWidth = rfCircle.rect.width * 0.5f;
        float avgRadis = circleWidth / 5;
        // Example: width 666 gives radius 333 and avgRadis 66.6; with 4 shrinks maxRadis = 66.6 ×
        // 5 − 10 = 323 and minRadis = 323 − 66.6 + 15 = 271.4.
        float maxRadis = avgRadis * (m_ClassmatesReunionTriggerEvent.allDescaleTimes + 1) - 10f;
        float minRadis = maxRadis - avgRadis + 15f;
        while (true)
        {
            Vector3 randomPoint = UnityEngine.Random.insideUnitCircle * circleWidth;
            // The distance used is 2 × minRadis − maxRadis, 219.8 in the example, in a random
            // direction.
            Vector3 point = randomPoint.normalized * (minRadis - (maxRadis - minRadis));
            Vector3 tipPos = new Vector3(point.x, point.y, 0);
            objRunTarget.transform.localPosition = tipPos;

            // CheckRunTargetPointArea parents the target to rtBg for the test and back to the
            // centre, keeping its world position.
            if (CheckRunTargetPointArea())
            {
                break;
            }
        }

        float dist = Vector3.Distance(gameObject.transform.position, objRunTarget.transform.position);
        // Dividing the world-space distance by descaleTime makes the first leg last descaleTime
        // seconds.
        speed = dist / descaleTime;

        //如果是屏幕之外的情形，需要进行特殊处理
        if (tag_outOf85)
        {
            // Out-of-area case: the point heads for the circle centre instead of the target.
            curDist_outOf85 = 0f;

            float distance1 = Vector3.Distance(radiusPos.transform.position, tfCircleCenterPoint.position);
            float distance2 = Vector3.Distance(tfCircleCenterPoint.position, gameObject.transform.position);

            // The point stops 15 units outside the circle edge: distance2 is point-to-centre and
            // distance1 the radius marked by radiusPos.
            dist_outOf85 = distance2 - distance1 - 15f;

            speed_outOf85 = dist_outOf85 / descaleTime;
        }

        GameSoundController._instance.PlayClassmateReunionBgm();
    }

    /// <summary>
    /// Three paths per frame: the normal leg toward objRunTarget, the last-circle finish, or the
    /// out-of-area approach. tag_RunOver stops all of them once ShowRankMsg has run, so the result
    /// is shown once per enable.
    /// </summary>
    void Update()
    {
        if (!tag_outOf85 && !tag_RunOver)
        {
            if (tag_LastCircle)
            {
                // Top-five finish: keep walking to the target, then snap onto it and end the run.
                if (m_ClassmatesReunionController.curRanking <= 5)
                {
                    // Within 2 units counts as arrived.
                    if (Vector3.Distance(objRunTarget.transform.position, gameObject.transform.position) > 2)
                    {
                        curSurvivorInterval -= eachSurvivorInterval * Time.deltaTime;
                        curSurvivor -= (eachSurvivorInterval * Time.deltaTime);

                        txSurvivor.text = LanguageController.GetText("tx_code_Survivor") + Convert.ToInt32(curSurvivor);

                        Vector3 runTargetToRunPoint = ((objRunTarget.transform.position - gameObject.transform.position).normalized);
                        gameObject.transform.Translate(runTargetToRunPoint * speed * Time.deltaTime);
                    }
                    else
                    {
                        tag_RunOver = true;

                        gameObject.transform.position = objRunTarget.transform.position;
                        // The final count shows the exact ranking rather than the rounded float.
                        txSurvivor.text = LanguageController.GetText("tx_code_Survivor") + m_ClassmatesReunionController.curRanking;

                        ShowRankMsg();
                        btnClose.enabled = true;
                    }
                }
                else //最后一圈，最后上限前五 为活动区域之外
                {
                    //如果圆球和人之间还有一个距离
                    if (curLastDist < lastDist) //当前移动的距离还小于限制距离的话，可以继续移动
                    {
                        // Above fifth on the last circle: step toward the circle centre, not the
                        // target, until lastDist is covered, then end.
                        curLastDist += (speed_CurLastDist * Time.deltaTime);

                        Vector3 runTargetToRunPoint = ((tfCircleCenterPoint.transform.position - gameObject.transform.position).normalized);
                        gameObject.transform.Translate(runTargetToRunPoint * speed_CurLastDist * Time.deltaTime);

                        curSurvivorInterval -= (eachSurvivorInterval * Time.deltaTime);
                        curSurvivor -= (eachSurvivorInterval * Time.deltaTime);

                        txSurvivor.text = LanguageController.GetText("tx_code_Survivor") + Convert.ToInt32(curSurvivor);
                    }
                    else
                    {
                        tag_RunOver = true;

                        txSurvivor.text = LanguageController.GetText("tx_code_Survivor") + m_ClassmatesReunionController.curRanking;

                        ShowRankMsg();
                        btnClose.enabled = true;
                    }
                }
            }
            else
            {
                // Intermediate legs keep the run open; on arrival the point is held on the target
                // until the next shrink.
                if (Vector3.Distance(objRunTarget.transform.position, gameObject.transform.position) > 2)
                {
                    curSurvivorInterval -= eachSurvivorInterval * Time.deltaTime;
                    curSurvivor -= (eachSurvivorInterval * Time.deltaTime);

                    txSurvivor.text = LanguageController.GetText("tx_code_Survivor") + Convert.ToInt32(curSurvivor);

                    Vector3 runTargetToRunPoint = ((objRunTarget.transform.position - gameObject.transform.position).normalized);
                    gameObject.transform.Translate(runTargetToRunPoint * speed * Time.deltaTime);
                }
                else
                {
                    // Holding position does not end the run; the next UpdateCircle moves the
                    // target and resets speed.
                    gameObject.transform.position = objRunTarget.transform.position;
                }
            }
        }
        else if (tag_outOf85 && !tag_RunOver)
        {
            // Covers dist_outOf85 at speed_outOf85, about descaleTime seconds, then ends like the
            // other finishes.
            if (curDist_outOf85 < dist_outOf85)
            {
                curDist_outOf85 += (speed_outOf85 * Time.deltaTime);

                Vector3 runTargetToRunPoint = ((tfCircleCenterPoint.transform.position - gameObject.transform.position).normalized);
                gameObject.transform.Translate(runTargetToRunPoint * speed_outOf85 * Time.deltaTime);

                curSurvivorInterval -= (eachSurvivorInterval * Time.deltaTime);
                curSurvivor -= (eachSurvivorInterval * Time.deltaTime);

                txSurvivor.text = LanguageController.GetText("tx_code_Survivor") + Convert.ToInt32(curSurvivor);
            }
            else
            {
                tag_RunOver = true;

                txSurvivor.text = LanguageController.GetText("tx_code_Survivor") + m_ClassmatesReunionController.curRanking;

                ShowRankMsg();
                btnClose.enabled = true;
            }
        }
    }

    /// <summary>
    /// Spawns an objLastGoal_Pre under objRun at the circle centre's world position.
    /// </summary>
    private void AddPoint()
    {
        GameObject obj = (GameObject)Instantiate(objLastGoal_Pre, objRun.transform);
        obj.transform.position = tfCircleCenterPoint.position;
    }

    /// <summary>
    /// Writes the result texts and applies the reward for curRanking: 1 gets GameDataController's
    /// reunion reward and a first-place count, 2–5 get 5 reputation, 6–25 get 3, and others get
    /// none.
    /// </summary>
    private void ShowRankMsg()
    {
        ClassmatesReunionTypeData CurType = m_ClassmatesReunionController.curType;

        GameSoundController._instance.StopClassmateReunionBgm();

        string resultMsg = string.Format(LanguageController.GetText("tx_code_resultNoClass"), m_ClassmatesReunionController.curRanking);
        txContentResult.text = resultMsg;

        if (m_ClassmatesReunionController.curRanking == 1)
        {
            GameSoundController._instance.PlayClassmateReunionGetFirst();
        }

        string sortMsg_Tip = string.Empty;

        // Names what the class was compared on; house and car use the best item's name and fall
        // back to a generic label when it is empty.
        switch (m_ClassmatesReunionController.curType.sort)
        {
            case ClassmatesReunionSort.None:

                break;

            case ClassmatesReunionSort.TotalMoney:

                sortMsg_Tip = LanguageController.GetText("tx_code_moneyName");

                break;

            case ClassmatesReunionSort.Health:

                sortMsg_Tip = LanguageController.GetText("tx_code_healthName");

                break;

            case ClassmatesReunionSort.Reputation:

                sortMsg_Tip = LanguageController.GetText("tx_code_reputarionName");

                break;

            case ClassmatesReunionSort.House:

                if(m_ClassmatesReunionController.curBestHouseName == string.Empty)
                {
                    sortMsg_Tip = LanguageController.GetText("tx_code_houseName");
                }
                else
                {
                    sortMsg_Tip = m_ClassmatesReunionController.curBestHouseName;
                }

                break;

            case ClassmatesReunionSort.Car:

                if (m_ClassmatesReunionController.curBestCarName == string.Empty)
                {
                    sortMsg_Tip = LanguageController.GetText("tx_code_carName");
                }
                else
                {
                    sortMsg_Tip = m_ClassmatesReunionController.curBestCarName;
                }
                
                break;
                
            default:

                sortMsg_Tip = LanguageController.GetText("tx_code_defaultName");

                break;
        }

        string ContentEnd = string.Empty;
        // Tiers are checked from the top: above 85, 65, 45, 25, 5 and 1, then exactly 1; a ranking
        // below 1 leaves ContentEnd empty.
        if (m_ClassmatesReunionController.curRanking > 85)
        {
            ContentEnd = LanguageController.GetText("tx_code_resultClass_01");
        }
        else if (m_ClassmatesReunionController.curRanking > 65)
        {
            ContentEnd = LanguageController.GetText("tx_code_resultClass_02");
        }
        else if (m_ClassmatesReunionController.curRanking > 45)
        {
            ContentEnd = LanguageController.GetText("tx_code_resultClass_03");
        }
        else if (m_ClassmatesReunionController.curRanking > 25)
        {
            ContentEnd = LanguageController.GetText("tx_code_resultClass_04");
        }
        else if (m_ClassmatesReunionController.curRanking > 5)
        {
            ContentEnd = LanguageController.GetText("tx_code_resultClass_05");
        }
        else if (m_ClassmatesReunionController.curRanking > 1)
        {
            ContentEnd = LanguageController.GetText("tx_code_resultClass_06");
        }
        else if (m_ClassmatesReunionController.curRanking == 1)
        {
            ContentEnd = LanguageController.GetText("tx_code_resultClass_07");
        }


        if (m_ClassmatesReunionController.curRanking == 1)
        {
            string reMsg = string.Format(LanguageController.GetText("tx_code_resultClass_Tip_01"), sortMsg_Tip, ContentEnd, GameDataController._instance.classmatesReunionReward);
            txMidContent.text = reMsg;

            m_Player.ChangeReputation(GameDataController._instance.classmatesReunionReward);
            m_Player.reunionGetFirstCount++;//自己想要的统计次数，等于第一名个数
        }
        else if (m_ClassmatesReunionController.curRanking >= 2 && m_ClassmatesReunionController.curRanking <= 5)
        {
            string reMsg = string.Format(LanguageController.GetText("tx_code_resultClass_Tip_03"), sortMsg_Tip, ContentEnd);
            // The reputation gain is appended after the formatted message, so the text ends with 5
            // here and 3 in the next tier.
            txMidContent.text = reMsg + 5;

            m_Player.ChangeReputation(5);
        }
        else if (m_ClassmatesReunionController.curRanking > 5 && m_ClassmatesReunionController.curRanking <= 25)
        {
            string reMsg = string.Format(LanguageController.GetText("tx_code_resultClass_Tip_03"), sortMsg_Tip, ContentEnd);
            txMidContent.text = reMsg + 3;

            m_Player.ChangeReputation(3);
        }
        else
        {
            string reMsg = string.Format(LanguageController.GetText("tx_code_resultClass_Tip_02"), sortMsg_Tip, ContentEnd);
            txMidContent.text = reMsg;
        }

        objTxMidContent.SetActive(true);
    }

    /// <summary>
    /// Clears per-run state so the next OnEnable starts over, including the controller's best house
    /// and car names so they are not shown again in the next result.
    /// </summary>
    void OnDisable()
    {
        m_ClassmatesReunionController.curBestCarName = string.Empty;
        m_ClassmatesReunionController.curBestHouseName = string.Empty;

        tag_RunOver = false;
        btnClose.enabled = false;
        curLastDist = 0f;

        tag_LastCircle = false;
        curSurvivor = 100f;

        tag_outOf85 = false;
    }

    /// <summary>
    /// True only when the run point's local position is inside the runPointJump bounds on both
    /// axes, edges included.
    /// </summary>
    private bool CheckArea()
    {
        int Num = 0;
        if (gameObject.transform.localPosition.x >= runPointJump_X_Min)
        {
            if (gameObject.transform.localPosition.x <= runPointJump_X_Max)
            {
                Num++;
            }
        }

        if (gameObject.transform.localPosition.y >= runPointJump_Y_Min)
        {
            if (gameObject.transform.localPosition.y <= runPointJump_Y_Max)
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
    /// Tests the target in rtBg's local space by briefly parenting it to rtBg; setting parent keeps
    /// the world position, so only local coordinates change. The parent is set back to the circle
    /// centre before returning.
    /// </summary>
    private bool CheckRunTargetPointArea()
    {
        objRunTarget.transform.parent = rtBg;

        int Num = 0;
        if (objRunTarget.transform.localPosition.x >= runTargetJump_X_Min)
        {
            if (objRunTarget.transform.localPosition.x <= runTargetJump_X_Max)
            {
                Num++;
            }
        }

        if (objRunTarget.transform.localPosition.y >= runTargetJump_Y_Min)
        {
            if (objRunTarget.transform.localPosition.y <= runTargetJump_Y_Max)
            {
                Num++;
            }
        }

        objRunTarget.transform.parent = tfCircleCenterPoint.transform;

        if (Num == 2)
        {
            return true;
        }

        return false;
    }
}
