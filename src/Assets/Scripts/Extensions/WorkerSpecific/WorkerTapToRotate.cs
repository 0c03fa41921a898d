using UnityEngine;

/// <summary>
/// Makes a worker rotate on tap. 
/// Add TbTap to be able to detect the taps.
/// </summary>
[RequireComponent(typeof(TBTap))]
public class WorkerTapToRotate : MonoBehaviour
{
	public Worker worker;
	public Vector3 eulerToRotate = new Vector3(0f, 180f, 0f);
	public float duration = 0.5f;

	/// <summary>
	/// Only a standing, idle worker turns. The walk clip plays during the tween, and idle resumes
	/// when it finishes.
	/// </summary>
	private void OnTap()
	{
		if (!worker.Walker.IsWalking && worker.Idle)
		{
			worker.Animate(WORKER_ANIMATION_TYPE.WALK);
			// Turns relative to the current local rotation; the defaults give a 180° turn about Y
			// over 0.5 s.
			TweenRotation tweenRotation = TweenRotation.Begin(worker.gameObject, duration, worker.gameObject.transform.localRotation * Quaternion.Euler(eulerToRotate));
			tweenRotation.method = UITweener.Method.EaseInOut;
			tweenRotation.onFinished += RotationFinished;
		}
	}

	private void RotationFinished(UITweener tween)
	{
		worker.Animate(WORKER_ANIMATION_TYPE.IDLE);
	}
}
