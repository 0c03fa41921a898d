/*
 * On show, points the required ArrowTutorial at one object tagged "Bandit" and shows its arrow;
 * with no bandit it logs an error and shows nothing.
 */
using UnityEngine;

[RequireComponent(typeof(ArrowTutorial))]
public class ArrowOneBanditTutorial : MonoBehaviour 
{
	public void OnShow()
	{
		GameObject bandit = GameObject.FindGameObjectWithTag("Bandit");
		if (bandit == null)
		{
			Debug.LogError("ArrowOneBanditTutorial - No bandit found");
			return;
		}

		ArrowTutorial arrowTutorial = GetComponent<ArrowTutorial>();
		arrowTutorial.target = bandit.transform;
		arrowTutorial.ShowArrow();
	}
}
