/*
 * Finishes the tutorial step once the player taps a bandit: OnShow picks one object tagged
 * "Bandit" and subscribes to its ClickableVertex tap event, and the handler unsubscribes before
 * calling TriggerConditionFinished.
 */
using UnityEngine;

public class AnyBanditClickedFinishCondition : AbstractTutorialFinishCondition
{
	private ClickableVertex banditClickableVertex;

	public void OnShow()
	{
		// find any bandit
		GameObject bandit = GameObject.FindGameObjectWithTag("Bandit");
		// With no bandit, or a bandit without a ClickableVertex, the step finishes at once instead
		// of waiting for a tap that cannot come.
		if (bandit == null)
		{
			Debug.LogWarning("AnyBanditClickedFinishCondition - No bandit found");
			TriggerConditionFinished();
			return;
		}
		banditClickableVertex = bandit.GetComponentInChildren<ClickableVertex>();
		if (banditClickableVertex == null)
		{
			Debug.LogWarning("AnyBanditClickedFinishCondition - Bandit has no ClickableVertex");
			TriggerConditionFinished();
			return;
		}
		// Register for when that clickable vertex is tapped
		banditClickableVertex.VextexTapped += VertexTapped;
	}

	private void VertexTapped()
	{
		banditClickableVertex.VextexTapped -= VertexTapped;
		TriggerConditionFinished();
	}

	private void OnDisable()
	{
		if (banditClickableVertex != null)
		{
			banditClickableVertex.VextexTapped -= VertexTapped;
		}
	}
}
