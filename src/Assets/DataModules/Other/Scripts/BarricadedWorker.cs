/*
 * Keeps a trapped worker in place, looping through idle clips, until its graph vertex is reachable
 * and not blocking. Once it is, the script spawns a real worker on that vertex, sends it home,
 * destroys itself and posts WorkerRescued. A half-second one-shot timer makes the first check. If
 * the vertex is not free yet, the script listens for DijkstraRequestDone and rechecks after each
 * path computation.
 */
using UnityEngine;
using System.Collections;

public class BarricadedWorker : MonoBehaviour {

	public GraphVertex vertex;
	public Animation anim;
	public AnimationClip[] idleClips;
	private Timer timer;
	private Timer animTimer;
	private int nextAnimIndex = 0;

	void Start () {
		timer = new Timer();
		timer.Time = 0.5f;
		timer.AutoOff = true;
		timer.TimeIsUpEvent += TryToGo;
		timer.Active = true;

		animTimer = new Timer();
		animTimer.Time = 6.7f;
		animTimer.AutoOff = false;
		animTimer.TimeIsUpEvent += AnimNextClip;
		animTimer.Active = true;
		AnimNextClip();	// Start playing first anim
	}

	void Update() {
		// The rescue timer advances by Services.WorkersWalk.tpf, while the idle animation timer
		// uses real frame time.
		timer.Update(Services.WorkersWalk.tpf);
		animTimer.Update(Time.deltaTime);
	}

	private void TryToGo() {
		if (vertex.Reachable && !vertex.Blocking) {
			MakeWorker(0.1f);
		} else {
			// From here on, each finished path computation calls DijkstraRequestDone below.
			NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "DijkstraRequestDone");
		}
	}

	private void DijkstraRequestDone(NotificationCenter.Notification n) {
		if (vertex.Reachable && !vertex.Blocking) {
			// Unsubscribes before the one-second spawn delay, so later notifications in that
			// second can't start a second worker.
			NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "DijkstraRequestDone", true);
			MakeWorker(1f);
		}
	}

	private void MakeWorker(float delay) {
		StartCoroutine(MakeWorkerCoroutine(delay));
	}

	private IEnumerator MakeWorkerCoroutine(float delay) {
		yield return new WaitForSeconds(delay);
		Worker worker = ObjectManager.Workers.AddWorkers(1, WORKER_TYPE.WORKER);
		worker.transform.position = vertex.transform.position;
		worker.Walker.ActualVertex = vertex;
		worker.IdleWaitAndGoHome(1.5f);
		worker.Show();
		// Destroy only takes effect at the end of the frame, so the notification below is still
		// posted.
		Destroy(this.gameObject);
		NotificationCenter.DefaultCenter.PostNotification(NotificationCenter.Notification.Create(worker.gameObject, "WorkerRescued", worker));
	}

	private void AnimNextClip() {
		Anim(idleClips[nextAnimIndex]);
		nextAnimIndex++;
		// Wraps to the first clip. With three clips, the index runs 0, 1, 2, 0, switching every
		// 6.7 seconds.
		if (nextAnimIndex >= idleClips.Length) {
			nextAnimIndex = 0;
		}
	}

	private void Anim(AnimationClip clip) {
		anim.clip = clip;
		anim.wrapMode = WrapMode.Loop;
		anim.CrossFade(clip.name, 0.3f);
	}
}
