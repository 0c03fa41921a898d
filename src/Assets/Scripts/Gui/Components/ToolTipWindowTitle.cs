/*
 * Puts the localized text for a title key into one label.
 */
using UnityEngine;

public class ToolTipWindowTitle : MonoBehaviour
{
	
	public UILabel titleLabel;

	public void Refresh(string titleKey)
	{
		Languages.Instance.SimpleLocalization(titleLabel, titleKey);
	}
	
}
