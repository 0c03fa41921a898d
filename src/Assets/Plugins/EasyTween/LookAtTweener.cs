using UnityEngine;

/// <summary>
/// Tween the object's rotation to match to point target.
/// </summary>

public class LookAtTweener : MonoBehaviour
{
	public float speed;
	
	Vector3 from;
	public Vector3 From {
		get{ return from;}
		set{ from = value;}
	}
	
	Vector3 target;
	public Vector3 Target {
		get{ return target;}
		set{ target = value;}
	}

	// Cached transform
    Transform mTrans;
	
	/// <summary>
	/// Function to call OnFinished
	/// </summary>
	public string callWhenFinished;
	
	/// <summary>
	/// Function receiver, wich will be called OnFinished
	/// </summary>
	public GameObject eventReceiver;

	// Factor state
	float mFactor = 0f;
	
	Quaternion desiredRotation;
	Quaternion lastRotation;

	public ITimeService timeService;

	void Awake () { mTrans = transform; }
	
	/// <summary>
	/// Start the tweening operation.
	/// </summary>
	
	public static LookAtTweener Begin (GameObject go, Vector3 target, float speed)
	{
		// From defaults to the object's current position; only the direction Target - From
		// matters.
		return Begin(go, go.transform.position, target, speed);
	}
	
	public static LookAtTweener Begin (GameObject go, Vector3 from, Vector3 target, float speed)
	{
		return Begin(go, from, target, speed, Services.WorkersWalk);
	}
	
	/// <summary>
	/// Reuses an existing tweener on the object, so a new call replaces the running tween instead
	/// of stacking a second one.
	/// </summary>
	public static LookAtTweener Begin (GameObject go, Vector3 from, Vector3 target, float speed, ITimeService timeService)
	{
		LookAtTweener comp = go.GetComponent<LookAtTweener>();
		if (comp == null) 
		{
			comp = go.AddComponent<LookAtTweener>();
		}
		
		comp.From = from;
		comp.Target = target;
		comp.speed = speed;
		comp.timeService = timeService;
		comp.Reset();
		return comp;
	}
	
	public void Stop ()
	{
		this.enabled = false;
	}
	
	public void Reset()
	{
		mFactor = 0;
		Vector3 desired = Target - From;
		// A zero direction has no look rotation, so the current rotation is kept and the tween
		// ends without turning.
		desiredRotation = mTrans.rotation;
		if (desired.sqrMagnitude > 0f)
			desiredRotation = Quaternion.LookRotation(desired);
		
		// The turn starts from the rotation at Reset time, not from anything derived from From.
		lastRotation = mTrans.rotation;
		
		this.enabled = true;
	}
	
	/// <summary>
	/// Update the tweening factor and call the virtual update function.
	/// </summary>
	void Update ()
	{
		// speed is the fraction of the turn per time unit. For example, speed 2 finishes after 0.5
		// units of tpf. Slerp clamps the factor, so overshoot past 1 is harmless.
		mFactor += timeService.tpf * speed;
			
		mTrans.rotation = Quaternion.Slerp(lastRotation, desiredRotation, mFactor);
		
		if (mFactor >= 1f)
		{
			// Disabled before the callback so a receiver that calls Begin or Reset re-enables it
			// rather than being switched off afterwards.
			this.enabled = false;
			if (!string.IsNullOrEmpty(callWhenFinished))
			{
				if (eventReceiver == null) 
					eventReceiver = this.gameObject;
				eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
