/*
 * Spawns bandit prefabs at a graph vertex. A delay timer triggers the first spawn and starts a
 * repeating spawn timer, and Update advances both timers by Services.Clock.tpf. Each spawn places
 * the bandit on the vertex, adds a TimeStealingBandit if it has none and posts a "BanditSpawned"
 * notification.
 */
using UnityEngine;

public class BanditSpawner : MonoBehaviour
{
	Timer delayTimer, spawnTimer;
	int banditsSpawned;

	public GameObject banditPrefab;
	public GraphVertex vertex;
	public float initialDelay = 3;
	public float frequency = 15;
	public int numberOfBandits = -1;

	void Start()
	{
		delayTimer = new Timer();
		delayTimer.Time = initialDelay;
		delayTimer.AutoOff = true;
		delayTimer.TimeIsUpEvent += StartSpawning;
		delayTimer.Active = true;

		spawnTimer = new Timer();
		spawnTimer.Time = frequency;
		spawnTimer.AutoOff = false;
		spawnTimer.TimeIsUpEvent += SpawnNextBandit;
		spawnTimer.Active = false;

		banditsSpawned = 0;
		enabled = true;
	}

	void StartSpawning()
	{
		SpawnBandit();
		spawnTimer.Active = true;
	}

	void SpawnNextBandit()
	{
		// A non-positive numberOfBandits means no limit. With 3, StartSpawning makes the first
		// bandit and timer ticks make the second and third; the next tick turns off both the timer
		// and Update.
		if (numberOfBandits <= 0 || numberOfBandits > banditsSpawned) SpawnBandit();
		else
		{
			spawnTimer.Active = false;
			enabled = false;
		}
	}

	void Update()
	{
		delayTimer.Update(Services.Clock.tpf);
		spawnTimer.Update(Services.Clock.tpf);
	}

	void SpawnBandit()
	{
		if (banditPrefab == null)
		{
			Debug.LogError("BanditSpawner has no banditPrefab set! Set the BanditPrefab");
			return;
		}
		Bandit bandit = Services.BanditCreator.CreateBandit(banditPrefab);
		bandit.transform.position = vertex.transform.position;
		bandit.Walker.ActualVertex = vertex;
		bandit.rSource.Vertex = vertex;

		TimeStealingBandit tsb = bandit.gameObject.GetComponent<TimeStealingBandit>();
		if (tsb == null)
		{
			bandit.gameObject.AddComponent<TimeStealingBandit>();
		}

		banditsSpawned++;
		NotificationCenter.DefaultCenter.PostNotification(NotificationCenter.Notification.Create(gameObject, "BanditSpawned", bandit));
	}
}
