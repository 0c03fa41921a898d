using UnityEngine;

public class PositionTweener : MonoBehaviour
{
	public float speed;
	
	public Vector3 from;
	public Vector3 to;
    Transform mTrans;
	
	/// <summary>
	/// Function to call OnFinished
	/// </summary>
	public string callWhenFinished;
	
	/// <summary>
	/// Function receiver, wich will be called OnFinished
	/// </summary>
	public GameObject eventReceiver;
	
	public ITimeService timeService;

	// Factor state
	float mFactor = 0f;
	
	// Distance between from- and to- "points"
	float distance;
	
	// Speed-to-distance ratio for performance
	float speedDistanceRatio = 1f;

	void Awake () { mTrans = transform; }
	
	/// <summary>
	/// Start the tweening operation.
	/// </summary>
	public static PositionTweener Begin (GameObject go, Vector3 from, Vector3 to, float speed)
	{
		return Begin(go, from, to, speed, Services.WorkersWalk);
	}
	
	/// <summary>
	/// Reuses an existing tweener on the object, so a new call replaces the running move.
	/// </summary>
	public static PositionTweener Begin (GameObject go, Vector3 from, Vector3 to, float speed, ITimeService timeService)
	{
		PositionTweener comp = go.GetComponent<PositionTweener>();
		if (comp == null) 
		{
			comp = go.AddComponent<PositionTweener>();
		}
		
		comp.from = from;
		comp.to = to;
		comp.speed = speed;
		comp.timeService = timeService;
		comp.Reset();
		return comp;
	}
	
	public void Reset()
	{
		mFactor = 0;
		
		// this needs to be done in reset, becasue from and to wouldn't be set
		distance = Vector3.Distance(from, to);
		
		// For example, speed 2 over distance 10 gives 0.2 per time unit, reaching the end after 5
		// units. A zero distance finishes on the first Update with positive tpf.
		speedDistanceRatio = distance > 0f ? speed / distance : float.MaxValue;
		this.enabled = true;
	}
		
	public void Stop ()
	{
		this.enabled = false;
	}
	
	/// <summary>
	/// Update the tweening factor and call the virtual update function.
	/// </summary>
	void Update ()
	{
		// speed / distance allows for a constant speed for whole movement
		mFactor += timeService.tpf * speedDistanceRatio;
		// The position is clamped so the last frame never overshoots `to`. mFactor stays unclamped
		// for the finish test.
		float clampFactor = Mathf.Clamp01(mFactor);
		mTrans.position = from * (1f-clampFactor) + to * clampFactor;
		
		if (mFactor >= 1f)
		{
			// Disabled before the callback so a receiver calling Begin or Reset keeps the tween
			// running.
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
