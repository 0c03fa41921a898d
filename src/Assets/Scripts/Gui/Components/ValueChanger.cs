using UnityEngine;


/// <summary>
/// General value changer for any values to any values in time
/// </summary>
public class ValueChanger : MonoBehaviour {
	
	/// <summary>
	/// Start value
	/// </summary>
	public float startValue = 0;
	
	/// <summary>
	/// End value
	/// </summary>
	public float endValue = 0;
	
	/// <summary>
	/// This variable contains a value between startValue and endValue on a continous transition
	/// </summary>
	private float actualValue = 0;
	
	/// <summary>
	/// Interpolation factor between startValue and endValue
	/// </summary>
	private float t = 0;
	
	/// <summary>
	/// Time it takes to transit from startValue to endValue
	/// </summary>
	public float duration = 1;
	
	public float ActualValue
	{
		get { return actualValue; }
		private set { actualValue = value; }
	}
	
	private void Awake()
	{
		// Starts disabled so Update runs only after StartComputing.
		this.enabled = false;
		Reset();
	}
	
	private void Update()
	{
		// t grows by 1/duration per second. With duration 2, t reaches 1 after two seconds.
		t += Time.deltaTime / duration;
		ActualValue = Mathf.Lerp(startValue, endValue, t);
		if (t >= 1)
		{
			this.enabled = false;
			ActualValue = endValue;
			SendMessage("ValueChangerDone", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public void StartComputing()
	{
		//activate Update()!
		this.enabled = true;
		SendMessage("ValueChangerStarted", SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// Can be used to re-evaluate another lerp
	/// </summary>
	public void Reset()
	{
		// Does not disable the component. Call it before StartComputing to run the change again.
		t = 0;
		ActualValue = startValue;
	}
	
}
