/*
 * Drives a levelled build or teardown. A Timer sized from the one-worker task time counts down
 * while workers work. Each level gained sends ShowMore, or ShowLess when disassembling, to sibling
 * components. In single-task mode one timer expiry raises one level and ends the task; with
 * allLevelsInOneTask, ratio events spread the remaining levels over a single timer run. Start must
 * run before a task begins, because it builds the timer and hands it to every
 * GradualResourceRequirements on the object. Finishing ends in
 * LevelControlRequestSource.TriggerTaskFinished.
 */
using UnityEngine;

public class BuildableRequestSource : MonoBehaviour {
	
	public int actualLevel = 1;
	public int maxLevel = 3;
	public float firstWorkerWorkWeight = 2.0f;
	public bool destroyOnTaskDone;
	/// <summary>
	/// Set once the object is destroyed for destroyOnTaskDone, so CanBuildMore reports false from
	/// then on.
	/// </summary>
	private bool destroyOnTaskDoneFinished = false;
	public GameObject objectToShowAfter;
	public bool allLevelsInOneTask=false;

	private LevelControlRequestSource rSource;
	private Timer buildingTimer;
	private InfoProgress iProgress;
	private TimerEvent[] timeEvents;
	private float oneWorkerTime;
	
	public bool gradualResourceRequirements=false;
	public GradualResourceRequirements gRReq;
	private GradualResourceRequirements[] gRReqs;
	
	public bool disassembling = false;

	// Use this for initialization
	void Start () {
		rSource = GetComponent<LevelControlRequestSource>();
		gRReqs = GetComponents<GradualResourceRequirements>();
		
		oneWorkerTime = Services.WorkerActions.GetTimeToPerform(rSource);
		
		buildingTimer = new Timer();
		buildingTimer.Time = oneWorkerTime;
		buildingTimer.AutoOff = true;
		// The timer stays idle until OnTaskStarted activates it.
		buildingTimer.Active = false;
		if(allLevelsInOneTask) {
			MakeOneTaskEvents();
		}else {
			buildingTimer.TimeIsUpEvent += new Timer.TimeDelegate(SingleTaskDone);
		}
		foreach (GradualResourceRequirements grr in gRReqs) {grr.Timer = buildingTimer;}
		
	}
	
	private void MakeOneTaskEvents()
	{
		// There is one event per missing level, each at an even fraction of the run. From level 1
		// of 3, diff is 2, giving events at ratios 0.5 and 1.0. When actualLevel already equals
		// maxLevel, the array is empty and no event fires.
		int diff = maxLevel-actualLevel;
		timeEvents = new TimerEvent[diff];
		for (int i=0; i<maxLevel-actualLevel; i++) 
		{
			float ratio = ((float)i+1)/(float)diff;
    		TimerEvent tEvent = TimerEvent.Ratio(ratio, buildingTimer);
			tEvent.TimeEventOccured += new Timer.TimeDelegate(TimeEventOccured);
			timeEvents[i] = tEvent;
		}
	}
	
	private void TimeEventOccured() {
		actualLevel++;
		if(disassembling) {
			SendMessage("ShowLess", SendMessageOptions.DontRequireReceiver);
		}else {
			SendMessage("ShowMore", SendMessageOptions.DontRequireReceiver);
		}
		// Once the last level is reached, the whole task ends here rather than on timer expiry.
		if(!CanBuildMore()) {
			WorkFinished();
		}
	}
	
	private void SingleTaskDone() {
		// the level rises once per task, however many workers did it, and before the task counts as finished
		if(!destroyOnTaskDone) {
			actualLevel++;
			if(disassembling) {
				SendMessage("ShowLess", SendMessageOptions.DontRequireReceiver);
			}else {
    			SendMessage("ShowMore", SendMessageOptions.DontRequireReceiver);
			}
		}
		// Runs whether or not the level rose; it stops the timer and reports the finish.
		WorkFinished();
	}

	private void OnTaskStarted() {
		buildingTimer.Active = true;
		// The progress bar is created once per task run. Workers who join later reuse it, and
		// RecalculateTime rescales it.
		if(iProgress == null) {
			iProgress = Services.GUI.ShowInfoProgress(buildingTimer.Time, rSource.ProgressParent, Services.WorkersWork);
		}
		RecalculateTime();
	}

	private void OnTaskDone() {
		if(destroyOnTaskDone) {
    		destroyOnTaskDoneFinished = true;
			// objectToShowAfter must be assigned whenever destroyOnTaskDone is set.
			objectToShowAfter.SetActive(true);
			Destroy(gameObject);
		}
    }
	
	// Update is called once per frame
	void Update () {
		buildingTimer.Update(Services.WorkersWork.tpf);
		if(allLevelsInOneTask) {
			UpdateTimeEvents();
		}
	}
	
	private void UpdateTimeEvents()
	{
		foreach (TimerEvent tEvent in timeEvents) 
		{
    		tEvent.Update(Services.WorkersWork.tpf);
		}
	}
	
	
	// Public methods
	public bool CanBuildMore()
	{
		return actualLevel<maxLevel && !destroyOnTaskDoneFinished;
	}
	
	private void RecalculateTime()
	{
		// The first worker counts as firstWorkerWorkWeight workers and each extra one as one. With
		// weight 2, oneWorkerTime 10 and three workers, 20/(2+2) gives 5; a single worker gets
		// 20/2 = 10, the unscaled time.
		float ftime = (firstWorkerWorkWeight*oneWorkerTime) / (firstWorkerWorkWeight+(rSource.WorkingWorkerCount-1));
		buildingTimer.RemapTime(ftime);
		
		// The progress bar copies the remapped timer so its display matches.
		if(iProgress != null) {
			iProgress.CopyTimer(buildingTimer);
		}
	}
	
	public void RefreshComponents()
	{
		// Adds or removes GradualResourceRequirements to match the flag; passing true to
		// DestroyImmediate also allows destroying assets.
		if(gradualResourceRequirements && gRReq == null) {
			gRReq = gameObject.AddComponent<GradualResourceRequirements>();
		} 

		if(!gradualResourceRequirements && gRReq != null) {
			DestroyImmediate(gRReq, true);
			gRReq = null;
		}
				
	}
	
	private void NotEnoughResourcesMessage()
	{
		// GradualResourceRequirements sends this when a slice can't be paid; the build stops
		// without reporting a finish.
		WorkCancelled();
	}
	
	private void WorkFinished()
	{
		buildingTimer.Active = false;
		if(iProgress != null) {
			iProgress.HideProgress();
			iProgress = null;
		}
		SendMessage("TryUnblockPath", SendMessageOptions.DontRequireReceiver);
		SendMessage("WorkFinishedMessage", SendMessageOptions.DontRequireReceiver);
		// TriggerTaskFinished uses CanBuildMore to decide whether the request is fully finished.
		rSource.TriggerTaskFinished();
	}
	
	private void WorkCancelled()
	{
		buildingTimer.Active = false;
		if(iProgress != null) {
			iProgress.HideProgress();
			iProgress = null;
		}
		SendMessage("WorkCancelledMessage", SendMessageOptions.DontRequireReceiver);
	}
	
	private void WorkingWorkerCancelledMessage()
	{
		
		// Remaining workers get a recomputed, longer time; with none left, the task is cancelled
		// instead.
		if(rSource.WorkingWorkerCount>0) {
			RecalculateTime();
		}else {
			WorkCancelled();
		}
	}
}
