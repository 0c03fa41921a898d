/*
 * End-of-level summary driven by a PlayMaker FSM. "AllGoalsDone", summary taps and close callbacks
 * are forwarded as FSM events, and the state components show or hide the parts referenced here. On
 * enable it fills the best-time label from the player's saved result and the developers' time
 * label. Close loads the map, or the outro after the last level.
 */
using UnityEngine;

public class LvlSummary : MonoBehaviour
{
    public GameObject nowTime;
    public GameObject bestTime;
    public GameObject devTime;
    public GameObject buttonClose;
    public GameObject background;
    public GameObject title;
    public Transform star;


    public string goldStarSpriteName;
    public string silverStarSpriteName;

    public GameObject beatenLabel;

	public UILabel bestTimeLabel;
    public UILabel devTimeLabel;

    private PlayMakerFSM fsm;

    private PlayMakerFSM Fsm
    {
        get
        {
            if (fsm == null)
            {
                fsm = GetComponent<PlayMakerFSM>();
            }
            return fsm;
        }
    }

    void OnEnable()
    {
        NotificationCenter.DefaultCenter.AddObserver(gameObject, "AllGoalsDone");

		// An index of -1 means no level is being played, so there is no result and the label shows
		// "---".
		LevelResult lR = MapLoadingLevelInfo.Instance.CurrentlyPlayingLevelIndex != -1 ? Player.Instance.GetLevelResult(MapLoadingLevelInfo.Instance.CurrentlyPlayingLevelIndex) : null;
		// An unfinished result also shows "---" instead of a time.
		string bestTimeString = lR != null && lR.Finished ? GameUtils.LvlTimeToString(lR.TimeScore) : "---";

        bestTimeLabel.text = bestTimeString;

        devTimeLabel.text = GameUtils.LvlTimeToString(ObjectManager.LevelManager.DevelopersTime);
    }


    void OnDisable()
    {
        NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "AllGoalsDone");
    }


    void AllGoalsDone(NotificationCenter.Notification n)
    {
        Fsm.Fsm.Event("GoalsDone");
    }


    void SummaryTapped()
    {
        Fsm.Fsm.Event("SummaryTapped");
    }

    void SummaryClosed()
    {
        Fsm.Fsm.Event("SummaryClosed");
    }

    public void Close()
    {
        // For example, with levelCount 10, index 9 returns to the map and index 10 loads the
        // outro.
        if (MapLoadingLevelInfo.Instance.CurrentlyPlayingLevelIndex < ObjectManager.LevelManager.levelCount)
        {
            ObjectManager.LevelManager.LoadMap();
        }
        else
        {
            ObjectManager.LevelManager.LoadOutro();
        }

    }
}
