/*
 * Repeats a ball-team stat increase while the pointer is held on this element: after
 * durationThreshold seconds of holding, Update calls LongPressAddBallTeamStatsEvent on the team
 * given to Init and restarts the timer, so the call fires again after each further threshold.
 * Releasing or leaving the element stops it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;


public class LongPressEventTrigger : UIBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
{
    [Tooltip("How long must pointer be down on this object to trigger a long press")]
    public float durationThreshold = 0.5f;

    public UnityEvent onLongPress = new UnityEvent();

    private bool isPointerDown = false;
    private bool longPressTriggered = false;
    private float timePressStarted;

    BBC_BallTeam ballTeam;
    TeamStats teamStats;

    /// <summary>
    /// Must run before the first press, since Update calls into ballTeam.
    /// </summary>
    public void Init(BBC_BallTeam _BallTeam,TeamStats teamStats)
    {
        ballTeam = _BallTeam;
        this.teamStats = teamStats;
    }


    private void Update()
    {
        if (isPointerDown && !longPressTriggered)
        {
            if (Time.time - timePressStarted > durationThreshold)
            {
                ballTeam.LongPressAddBallTeamStatsEvent(teamStats);
                // Restarting the timer instead of setting longPressTriggered makes the call
                // repeat, e.g. every 0.5 s with the default threshold.
                timePressStarted = Time.time;
            }
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        timePressStarted = Time.time;
        isPointerDown = true;
        longPressTriggered = false;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        isPointerDown = false;
        longPressTriggered = false;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        // Leaving the element ends the hold just as a release does.
        isPointerDown = false;
        longPressTriggered = false;
    }
}
