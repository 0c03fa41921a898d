using UnityEngine;
using System.Collections;


/// <summary>
/// Time displayer, which fetch the time from ValueChanger on demand (by using coroutine in some time intervals,
/// 	when the ValueChanger is running)
/// </summary>
[RequireComponent(typeof(UILabel))]
[RequireComponent(typeof(ValueChanger))]
public class TimeDisplayer : MonoBehaviour {
	
	/// <summary>
	/// UILabel and ValueChanger are asi Awake() in this same GameObject (RequireComponent(typeof(UILabel)))
	/// </summary>
	private UILabel timeLabel;
	private ValueChanger vChanger;
	
	#region Properties
	/// <summary>
	/// Looked up lazily so the label is found even when this runs before any other setup.
	/// </summary>
	private UILabel TimeLabel {
		get{
			if (timeLabel == null)
			{
				timeLabel = GetComponent<UILabel>();
			}
			return timeLabel;
		}
	}
	
	private ValueChanger ValueChanger {
		get {
			if (vChanger == null)
			{
				vChanger = GetComponent<ValueChanger>();
			}
			return vChanger;
		}
	}
	#endregion

	
	/// <summary>
	/// How often we want to update time
	/// </summary>
	public float updateFrequency = 0.2f;
	
	/// <summary>
	/// If we are done with ValueChanger's computing time, we want to stop updating (for time, for coroutine,...)
	/// </summary>
	private bool done = false;

	private void Start()
	{
		// Shows zero until the ValueChanger reports that it has started.
		SetTime(0);
	}
	
	private void StartUpdating()
	{
		StartCoroutine(StartUpdatingCoroutine());
	}
	
	/// <summary>
	/// We update the Time time to time (updateFrequency=every x seconds) to save resources / time of our program
	/// </summary>
	/// <returns>
	/// The updating coroutine.
	/// </returns>
	IEnumerator StartUpdatingCoroutine()
	{
		// done is checked only between waits, so the loop may stop up to updateFrequency seconds
		// after ValueChangerDone. That method writes the final value itself.
		while (!done)
		{
			UpdateTime();
			yield return new WaitForSeconds(updateFrequency);
		}
	}
	
	private void UpdateTime()
	{
		SetTime(this.ValueChanger.ActualValue);
	}
	
	private void SetTime(float totalSeconds)
	{
		TimeLabel.text = GameUtils.LvlTimeToString(totalSeconds);
	}
	
	/// <summary>
	/// done must be cleared before the coroutine starts, or its loop would exit without running.
	/// Each call starts another coroutine.
	/// </summary>
	private void ValueChangerStarted()
	{
		done = false;
		StartUpdating();
	}
	private void ValueChangerDone()
	{
		done = true;
		UpdateTime(); // to be sure, that we see the last value (it is possible, that we read after StartUpdatingCoroutine just some (<updateFrequency) time, that's why we finish our job)
	}
	
	
}
