using UnityEngine;

/// <summary>
/// Microaction that rotates a workers transform towards a task.
/// </summary>
public class RotateToTaskMicroAction : AbstractWorkerMicroAction
{
	/// <summary>
	/// Progress per unit of Services.WorkersWalk.tpf. At 5, the turn completes once tpf has summed
	/// to 0.2.
	/// </summary>
	public float 		speed = 5f;

	private Transform	myTransform;
	private Transform	targetTransform;
	
	/// <summary>
	/// Starts at 0 in Perform; reaching 1 means the rotation is complete.
	/// </summary>
	private float 		mFactor;
	private Quaternion	desiredRotation;
	private Quaternion	lastRotation;
	
	#region create

	private RotateToTaskMicroAction()
	{
	}

	/// <summary>
	/// Create the specified microaction via worker and Imicroactiontask.
	/// </summary>
	/// <param name="worker">My worker that should rotate</param>
	/// <param name="task">object/task of interest</param>
	public static RotateToTaskMicroAction Create(Worker worker, IMicroActionTask task)
	{
		return RotateToTaskMicroAction.Create(worker.transform, task.Trans);
	}

	/// <summary>
	/// Create the specified microaction via transforms of both dudes.
	/// </summary>
	/// <param name="myTransform">My transform of the dude who is rotating.</param>
	/// <param name="targetTransform">Target transform of the object/task of interest</param>
	public static RotateToTaskMicroAction Create(Transform myTransform, Transform targetTransform)
	{
		RotateToTaskMicroAction action	= new RotateToTaskMicroAction();
		action.name						= "RotateToTaskMicroAction";
		action.targetTransform			= targetTransform;
		action.myTransform				= myTransform;
		return action;
	}

	#endregion
	
	#region public API

	/// <summary>
	/// Performs the microaction by rotating the subject to the object/task.
	/// </summary>
	public override void Perform()
	{
		mFactor						= 0f;
		Vector3 relativePos 		= targetTransform.position - myTransform.position;
		desiredRotation				= myTransform.rotation;
		// When both positions are equal there is no direction, so the current rotation is kept
		// instead of calling LookRotation with a zero vector.
		if (relativePos.sqrMagnitude > 0)
		{
			// Any height difference is included, so the worker also pitches toward a higher or
			// lower target.
			desiredRotation = Quaternion.LookRotation(relativePos);
		}
		// The start rotation stays fixed, so Slerp interpolates between two constant ends rather
		// than compounding each frame.
		lastRotation = myTransform.rotation;
		
		
	}
	
	public override void Stop()
	{
		TriggerWorkerMicroActionStopped();
	}
	
	public override void OnUpdate()
	{	
		mFactor					+= Services.WorkersWalk.tpf * speed;
		myTransform.rotation 	= Quaternion.Slerp(lastRotation, desiredRotation, mFactor);

		// Slerp clamps its factor to 1, so overshooting lands exactly on desiredRotation.
		if (mFactor >= 1f)
		{
			TriggerWorkerMicroActionDone();
		}

	}

	#endregion
}
