/*
 * Starts the attached bandit's stealing run once the vertex of its resource source is reachable
 * and not blocking. Half a second after Start it checks once. If the vertex is not free, it
 * listens for DijkstraRequestDone, rechecks after each one, and steals after a one-second wait
 * once the vertex frees up.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(Bandit))]
public class TimeStealingBandit : MonoBehaviour {

	private Bandit bandit;
	private Timer timer;

	public Bandit Bandit {
		get {
			if (bandit == null) {
				// Looked up lazily, so the property also works if it is read before Start.
				bandit = GetComponent<Bandit>();
			}
			return bandit;
		}
	}

	void Start() {
		timer = new Timer();
		timer.Time = 0.5f;
		timer.AutoOff = true;
		timer.TimeIsUpEvent += TryToGoAndSteal;
		timer.Active = true;
		timer.UpdatingMono = this;
	}

	void Update() {
		timer.Update(Services.Clock.tpf);
	}
	
	void TryToGoAndSteal() {
		if (Bandit.rSource.Vertex.Reachable && !Bandit.rSource.Vertex.Blocking) {
			Bandit.GoAndSteal();
		} else {
			NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "DijkstraRequestDone");
		}
	}

	void DijkstraRequestDone(NotificationCenter.Notification n) {
		StartCoroutine(DijkstraRequestDoneCoroutine());
	}

	IEnumerator DijkstraRequestDoneCoroutine() {
		if (Bandit.rSource.Vertex.Reachable && !Bandit.rSource.Vertex.Blocking) {
			NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "DijkstraRequestDone", true);
			yield return new WaitForSeconds(1f);
			Bandit.GoAndSteal();
			yield return 0;
			NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "DijkstraRequestDone");
		}
	}
}
