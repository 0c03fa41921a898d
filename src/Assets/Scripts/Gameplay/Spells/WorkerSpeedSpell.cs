using UnityEngine;
using System.Collections;

public class WorkerSpeedSpell : DurativeSpell
{

	#region private fields

	private float originalSpeed;

	#endregion

	#region public fields

	public float speedMultiplier = 1.6f;

	#endregion
	
	#region overridden methods

	protected override void OnStart()
	{
		base.OnStart();
		SpellType = SPELL_TYPE.WORKER_SPEED;
		// originalSpeed holds 0 until this coroutine runs 0.2 seconds after start, and both speed
		// formulas multiply by it.
		StartCoroutine(SaveOriginalWorkSpeedCoroutine());
	}

	private IEnumerator SaveOriginalWorkSpeedCoroutine() 
	{
		yield return new WaitForSeconds(0.2f);
		originalSpeed = 1.0f;
	}

	protected override void ApplySpellEffect()
	{
		// the original speed is set in the worker class according to game speed, so we also have to set new speed here its affected by current game speed
		Register();
		// Example: base 1.0, game speed 2 and multiplier 1.6 give a walk speed of 3.2.
		Services.WorkersWalk.Speed = originalSpeed * ObjectManager.GameSpeedManager.CurrentSpeed * speedMultiplier;
		NotificationCenter.DefaultCenter.PostNotification(NotificationCenter.Notification.Create(gameObject, "WorkerSpeedSpellStarted", this));
	}

	protected override void RemoveSpellEffect()
	{
		// Unregistering first means a later GameSpeedSet no longer reaches this spell to reapply
		// the boost.
		Unregister();
		// the original speed is set in the worker class according to game speed, so we also have to set new speed here its affected by current game speed
		Services.WorkersWalk.Speed = originalSpeed * ObjectManager.GameSpeedManager.CurrentSpeed;
		NotificationCenter.DefaultCenter.PostNotification(NotificationCenter.Notification.Create(gameObject, "WorkerSpeedSpellEnded", this));
	}

	#endregion

	#region private methods

	private void Register()
	{
		NotificationCenter.DefaultCenter.AddObserver(gameObject, "GameSpeedSet");
	}

	private void Unregister()
	{
		NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "GameSpeedSet");
	}

	/// <summary>
	/// Called by name through NotificationCenter while registered.
	/// </summary>
	private void GameSpeedSet()
	{
		if (IsActive)
		{
			// the original speed is set in the worker class according to game speed, so we also have to set new speed because current game speed might have changed
			Services.WorkersWalk.Speed = originalSpeed * ObjectManager.GameSpeedManager.CurrentSpeed * speedMultiplier;
		}
	}

	#endregion
	
}
