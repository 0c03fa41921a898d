/*
 * Shows one child visage or a growing stack of them, chosen by a 1-based index that ShowNext and
 * ShowPrevious step between 1 and the array length.
 */
using UnityEngine;

public class VisageChanger : MonoBehaviour
{	
	public Transform[] visages = new Transform[0];
	public int actualVisage = 1;
	public bool additiveVisageInsteadOfSwap = true;

	#region MonoBehaviour

	void OnEnable()
	{
		ShowActualVisage();
	}

	#endregion MonoBehaviour

	#region Visage methods

	public void ShowActualVisage()
	{
		for (int i = 0; i < visages.Length; i++)
		{
			visages[i].gameObject.SetActive(IsVisageVisible(i));
		}
	}

	private bool IsVisageVisible(int index)
	{
		// Example with three visages and actualVisage 2: additive mode activates indices 0 and 1,
		// swap mode only index 1; a value of 0 activates none.
		bool isSpecifiedVisage = actualVisage == index + 1;
		bool isAdditiveVisage = additiveVisageInsteadOfSwap && actualVisage > index;

		return isSpecifiedVisage || isAdditiveVisage;
	}

	public void ShowNext()
	{
		if (actualVisage < visages.Length)
		{
			actualVisage++;
			ShowActualVisage();
		}
	}

	public void ShowPrevious()
	{
		if (actualVisage > 1)
		{
			actualVisage--;
			ShowActualVisage();
		}
	}

	public void ShowMore()
	{
		ShowNext();
	}

	public void ShowLess()
	{
		ShowPrevious();
	}

	#endregion Visage methods
}
