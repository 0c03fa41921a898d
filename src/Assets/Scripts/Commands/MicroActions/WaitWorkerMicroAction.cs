/*
 * Waits for a fixed or randomized time, advanced by the WorkersWork frame delta. It can optionally
 * show a progress display and notify a task shortly before the end. The private constructor sets
 * up an inactive auto-off timer whose TimeIsUpEvent reports done, plus a time-left event bound to
 * the level's nearlyDoneTaskTime. The factories then set the duration and options through Create.
 * Perform activates the timer, and the caller must keep calling OnUpdate, because time advances
 * only there.
 */
using UnityEngine;

/// <summary>
/// Timer worker microaction.
/// </summary>
public class WaitWorkerMicroAction : AbstractWorkerMicroAction
{
	private Timer			timer;
	private bool			showProgress;
	private Transform		progressTarget;
	private Vector2 		progressOffset				= Vector2.zero;
	
	private TimerEvent		nearlyDoneEvent;
	private bool			triggerNearlyDoneEvent;
	private IMicroActionTask	task;
	private Worker				worker;

	private WaitWorkerMicroAction()
	{
		timer						= new Timer();									
		timer.AutoOff				= true;			
		timer.TimeIsUpEvent			+= TriggerWorkerMicroActionDone;
		timer.RealTime				= false;						// needed so that nearlyDoneTask does not depend on the gameclocks
		timer.Active				= false;
		
		// Reads ObjectManager.LevelManager every time an action is constructed; the event is tied
		// to this instance's own timer.
		nearlyDoneEvent				= TimerEvent.TimeLeft(ObjectManager.LevelManager.nearlyDoneTaskTime, this.timer);
		nearlyDoneEvent.TimeEventOccured	+= TaskNearlyDone;
	}
	
	#region create
	
	public static WaitWorkerMicroAction Time(float time)
	{
		return WaitWorkerMicroAction.Create(time, 0, false, null, Vector2.zero, false, null, null);
	}

	public static WaitWorkerMicroAction RandomTime(float time, float randomTime)
	{
		return WaitWorkerMicroAction.Create(time, randomTime, false, null, Vector2.zero, false, null, null);
	}

	public static WaitWorkerMicroAction TimeWithProgress(float time, Transform target)
	{
		return WaitWorkerMicroAction.Create(time, 0, true, target, Vector2.zero, false, null, null);
	}

	public static WaitWorkerMicroAction TimeWithProgress(float time, Transform target, Vector2 progressOffset)
	{
		return WaitWorkerMicroAction.Create(time, 0, true, target, progressOffset, false, null, null);
	}

	public static WaitWorkerMicroAction TimeWithProgressAndNearlyDoneEvent(float time, Transform target, IMicroActionTask task, Worker worker)
	{
		return WaitWorkerMicroAction.Create(time, 0, true, target, Vector2.zero, true, task, worker);
	}

	public static WaitWorkerMicroAction RandomTimeWithProgress(float time, float randomTime, Transform target)
	{
		return WaitWorkerMicroAction.Create(time, randomTime, true, target, Vector2.zero, false, null, null);
	}

	public static WaitWorkerMicroAction RandomTimeWithProgressAndNearlyDoneEvent(float time, float randomTime, Transform target, IMicroActionTask task, Worker worker)
	{
		return WaitWorkerMicroAction.Create(time, randomTime, true, target, Vector2.zero, true, task, worker);
	}

	private static WaitWorkerMicroAction Create(float time, float randomTime, bool showProgress, Transform target, Vector2 progressOffset,
	                                            bool triggerNearlyDoneEvent, IMicroActionTask task, Worker worker)
	{
		WaitWorkerMicroAction waitMicroAction	= new WaitWorkerMicroAction();
		waitMicroAction.name					= "WaitWorkerMicroAction";
		float plusminusRand						= 0;
		if (randomTime > 0)
		{
			// The random offset is centred on zero. Example: time 3 and randomTime 0.5 give a
			// duration between 2.75 and 3.25.
			plusminusRand						= UnityEngine.Random.Range(-randomTime/2, randomTime/2);
		}
		
		// Clamped so that a large negative offset or a negative time never gives a negative
		// duration; for example, time -1 gives 0.
		waitMicroAction.timer.Time				= Mathf.Max(0, time + plusminusRand);
		waitMicroAction.showProgress			= showProgress;
		waitMicroAction.progressTarget			= target;
		waitMicroAction.progressOffset			= progressOffset;	
		waitMicroAction.triggerNearlyDoneEvent	= triggerNearlyDoneEvent;
		waitMicroAction.task					= task;
		waitMicroAction.worker					= worker;
		return waitMicroAction;
	}
	
	#endregion
	
	#region public API
	
	/// <summary>
	/// Performs the microaction.
	/// </summary>
	public override void Perform()
	{
		timer.Active							= true;
		if (showProgress)
		{
			// Shown once with the full timer duration, using the same WorkersWork service whose
			// frame delta drives OnUpdate.
			Services.GUI.ShowInfoProgress(timer.Time, progressTarget, progressOffset, Services.WorkersWork);
		}
	}
	
	public override void Stop()
	{
		timer.Active							= false;
		TriggerWorkerMicroActionStopped();
	}
	
	#endregion

	public override void OnUpdate()
	{
		// The timer and the nearly-done event advance by the same frame delta, so the nearly-done
		// moment follows this action's own clock.
		timer.Update(Services.WorkersWork.tpf);
		if (triggerNearlyDoneEvent)
		{
			nearlyDoneEvent.Update(Services.WorkersWork.tpf);
		}
	}
	
	private void TaskNearlyDone()
	{
		// Only the NearlyDoneEvent factories set this flag and supply a task and a worker, so
		// without it there is no one to notify.
		if (triggerNearlyDoneEvent)
		{
			task.MicroActionTaskNearlyDone(worker);
		}
	}
}
