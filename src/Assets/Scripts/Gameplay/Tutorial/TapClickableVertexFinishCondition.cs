/*
 * Finishes the tutorial step on the first tap of the assigned clickable vertex; both the handler
 * and OnDisable unsubscribe, so a disabled step leaves no handler on the vertex.
 */
using UnityEngine;

public class TapClickableVertexFinishCondition : AbstractTutorialFinishCondition 
{
	public ClickableVertex clickableVertex;			// clickable vertex to register for tap on
	
	public void OnShow()
	{
		clickableVertex.VextexTapped += VertexTapped;
	}
	
	private void VertexTapped()
	{
		clickableVertex.VextexTapped -= VertexTapped;
		TriggerConditionFinished();
	}
	
	private void OnDisable()
	{
		if (clickableVertex != null)
		{
			clickableVertex.VextexTapped -= VertexTapped;
		}
	}
}
