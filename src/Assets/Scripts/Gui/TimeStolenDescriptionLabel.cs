/*
 * On each enable shows the last stolen time, e.g. 5 becomes "-5s".
 */
using UnityEngine;

public class TimeStolenDescriptionLabel : MonoBehaviour 
{
	private void OnEnable()
	{
		UILabel lbl = GetComponent<UILabel>();
		lbl.text = "-" + Bandit.lastTimeAmountStolen + "s";
	}
}
