/*
 * Finishes the tutorial step once rSource's vertex is reachable: at once if it already is, else on
 * the first "DijkstraRequestDone" notification that finds it reachable.
 */
using UnityEngine;

public class LevelControlRequestSourceBecomeReachableFinishCondition : AbstractTutorialFinishCondition
{
	public LevelControlRequestSource rSource;

	public void OnShow()
	{
		if (rSource.Vertex.Reachable)
		{
			TriggerConditionFinished();
		}
		else
		{
			NotificationCenter.DefaultCenter.AddObserver(gameObject, "DijkstraRequestDone");
		}
	}

	private void DijkstraRequestDone()
	{
		if (rSource.Vertex.Reachable)
		{
			NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "DijkstraRequestDone", keepAsLast: true);
			TriggerConditionFinished();
		}
	}
}
