/*
 * Displays one goal's description and status and animates a strike-through slider: accomplished
 * goals stroke from 0 to 1, reengaged goals unstroke from 1 to 0. The component stays disabled
 * except while that animation runs.
 */
using UnityEngine;

public class QuestLabelGUI : MonoBehaviour 
{
	private const float strokingTime = 0.5f;
	private Goal goal;
	public UISlider stroke;

	private float strokeStartValue;
	private float strokeEndValue;
	private float t;

	private UILabel lbl;
	
	public Goal Goal
	{
		get
		{
			return goal;
		}
		// The old goal is unsubscribed first so the label never reacts to a goal it no longer
		// shows.
		set
		{
			if( goal != null )
			{
				goal.GoalChanged -= RefreshGoalDescription;
				goal.GoalAccomplished -= StrokeGoal;
				goal.GoalReengaged -= UnstrokeGoal;
			}
			
			goal = value;
			RefreshGoalDescription( goal );
			
			if( goal != null )
			{
				goal.GoalChanged += RefreshGoalDescription;
				goal.GoalAccomplished += StrokeGoal;
				goal.GoalReengaged += UnstrokeGoal;
			}
		}
	}

	private void Awake()
	{
		lbl = GetComponent<UILabel>();
		Goal = null;
		enabled = false;
	}
	
	private void RefreshGoalDescription( Goal goal )
	{
		if( Goal == null )
		{
			lbl.enabled = false;
		}
		else
		{
			lbl.enabled = true;
			lbl.text = "-" + goal.Description + "   (" + goal.Status + ")";
		}
	}

	private void StrokeGoal( Goal goal )
	{
		strokeStartValue = 0;
		strokeEndValue = 1;
		t = 0;
		enabled = true;
	}

	private void UnstrokeGoal( Goal goal )
	{
		strokeStartValue = 1;
		strokeEndValue = 0;
		t = 0;
		enabled = true;
	}

	private void Update()
	{
		// Dividing by strokingTime makes the sweep last half a second; with tpf 0.1, t rises 0.2
		// per frame and the sweep ends after five frames.
		t += Services.GuiTime.tpf / strokingTime;
		stroke.sliderValue = Mathf.Lerp( strokeStartValue, strokeEndValue, t );

		if( t >= 1 )
		{
			enabled = false;
		}
	}
}
