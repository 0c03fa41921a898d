/*
 * Fills the quest labels with the goal manager's goals, either at Start if goals are already
 * initialized or when the "GoalManagerInitialized" notification arrives.
 */
using UnityEngine;

public class QuestBoardGUI : MonoBehaviour 
{
	public QuestLabelGUI[] questLabels;
	
	private void Start()
	{
		if( ObjectManager.GoalManager.Initialized )
		{
			GoalManagerInitialized( null );
		}
		else
		{
			NotificationCenter.DefaultCenter.AddObserver( gameObject, "GoalManagerInitialized" );
		}
	}
	
	private void GoalManagerInitialized( NotificationCenter.Notification n )
	{
		Goal[] goals = ObjectManager.GoalManager.Goals;

		// Labels beyond the goal count stay unassigned; more goals than labels aborts without
		// assigning any goal.
		if( goals.Length > questLabels.Length )
		{
 			Debug.LogError( "There are more Goals then QuestLabels!!!" );
			return;
		}

		for( int i = 0; i < goals.Length; i++ )
		{
			questLabels[i].Goal = goals[i];
		}

		NotificationCenter.DefaultCenter.RemoveObserver( gameObject, "GoalManagerInitialized", true );
	}
}
