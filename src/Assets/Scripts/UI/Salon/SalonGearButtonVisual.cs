/*
 * Holds the button's look: it toggles the new-badge sprite and tints the background with
 * selectedColor when selected, or white otherwise.
 */
using UnityEngine;

public class SalonGearButtonVisual : MonoBehaviour
{
	public UISprite badgeNew;
	public UISprite background;
	public Color selectedColor;
	
	public void Lock()
	{
	}
	public void Unlock()
	{
	}
	public void ShowBadgeNew()
	{
		badgeNew.enabled = true;
	}
	public void HideBadgeNew()
	{
		badgeNew.enabled = false;
	}
	
	public void Selected()
	{
		background.color = selectedColor;
	}
	public void Deselected()
	{
		background.color = Color.white;
	}
}
