/*
 * Spawns a pooled arrow above the target's position on show and despawns it on hide; nothing
 * spawns while target is null.
 */
using UnityEngine;

public class ArrowTutorial : MonoBehaviour 
{	
	public Transform target;

	private Transform arrow;
	public float yOffset = 30;

	public void OnShow()
	{
		ShowArrow();
	}
	
	public void OnHide()
	{
		HideArrow();
	}
	
	public void ShowArrow()
	{
		if (target != null && arrow == null)
		{
			Vector3 pos = target.position;
			// With the default yOffset of 30, a target at y 5 puts the arrow at y 35; the position
			// is taken once, at spawn.
			pos.y += yOffset;
			arrow = PoolManager.Pools["IngameMisc"].Spawn(ObjectManager.Prefabs.tutorialArrow, pos, Quaternion.identity);
		}
	}

	private void HideArrow()
	{
		if (arrow != null)
		{
			PoolManager.Pools["IngameMisc"].Despawn(arrow);
			arrow = null;
		}
	}
}
