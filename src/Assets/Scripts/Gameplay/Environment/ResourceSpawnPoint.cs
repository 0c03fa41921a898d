using UnityEngine;

/// <summary>
/// Keeps at most one resource alive on a vertex. Between harvests it shows the unripe object until
/// the timer runs out.
/// </summary>
public class ResourceSpawnPoint : MonoBehaviour {

	// Reference to the prefab to spawn.
	public Transform resourcePrefab;

	// Reference to the prefab of unripe resource.
	public Transform unripeResourcePrefab;		
	private Transform unripeResourceObject;

	// Prefab for particles of ripe resource that shows on the spawn point. The particles are spawned and despawned along with unripe resource.
	public ParticleSystem ripeParticlesPrefab;	

	// Name of the pool to use for spawning.
	public string resourcePoolName;				

	// Name of the pool for particles.
	public string particlePoolName;				

	// Vertex identifying the spot on the level where the resource is to be spawned.
	public GraphVertex vertex;					

	// Dissapearance of unripe resource on the level and appearance of the ripe one is managed by timer.
	private Timer timer;						

	// Is the resource to spawn immediately, or has to wait with spawning until it's harvested.
	public bool spawnAtStart = true; 			

	// If true, the resource has to be harvested immediately, otherwise the spawn point is inactive.
	public bool spawnOnce = true;					

	// Duration of the timer, after which the unripe resource changes to ripe resource.
	public float timeToSpawn = 30; 				

	// If true, resource prefab is spawned with Quaternion.identity, otherwise the rotation is inherited from the spawn point.
	public bool ignoreSpawnPointRotation = true;	

	// Object representing the resource instance, that is spawned on the scene.
	private LevelControlRequestSource spawnedSource;	


	// Is the resource currently spawned.
	public bool IsSpawned {
		get { 
			return SpawnedSource != null; 
		}
	}

	// Set is private.
	public LevelControlRequestSource SpawnedSource {
		get {
			return spawnedSource;
		}
		private set {
			spawnedSource = value;
		}
	}


	// Initialization of the components of the spawn point.
	void Start() {

		// Creating timer that will spawn the resource at its end.
		timer = new Timer();
		timer.Time = timeToSpawn;
		timer.RealTime = false;
		timer.AutoOff = true;
		// The timer running out is the only delayed path to SpawnResource.
		timer.TimeIsUpEvent += SpawnResource;

		// Spawn the resource immediately, or set the timer to spawn it at its end.
		timer.Active = !spawnAtStart;
		if(spawnAtStart)
			SpawnResource();
		else
			SpawnUnripeResource();

		// Registering for spawned source hidden notifications in order to keep track of spawning.
		NotificationCenter.DefaultCenter.AddObserver(gameObject, "LevelControlRequestSourceHidden");

		// The spell observers exist only if this flag is set when registering. OnDisable checks
		// the flag again to match.
		if(fastHarvestSpellEffect) {
			NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "FastHarvestSpellStarted");
			NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "FastHarvestSpellEnded");
		}
	}

	// Registering again when enabled again.
	void OnEnable() {
		NotificationCenter.DefaultCenter.AddObserver(gameObject, "LevelControlRequestSourceHidden");

		if(fastHarvestSpellEffect) {
			NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "FastHarvestSpellStarted");
			NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "FastHarvestSpellEnded");
		}
	}

	// Unregistering from notifications.
	void OnDisable() {
		NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "LevelControlRequestSourceHidden");

		if(fastHarvestSpellEffect) {
			NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "FastHarvestSpellStarted");
			NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "FastHarvestSpellEnded");
		}
	}

	// Spawning the resource and setting the objects in motion.
	void SpawnResource() {

		// Checking if the level is ending.
		if(ObjectManager.LevelManager.LevelExiting) {
			// Stopping the timer keeps it from calling SpawnResource again while the level exits.
			timer.Active = false;
			return;
		}

		// Preserving the rotation of spawn point if necessary.
		Quaternion rotation = (ignoreSpawnPointRotation) ? Quaternion.identity : transform.rotation;

		// Spawning the resource instance into the pool named by resourcePoolName.
		Transform resourceInstance = PoolManager.Pools[resourcePoolName].Spawn(resourcePrefab, transform.position, rotation);

		// Getting the LevelControlRequestSource component.
		SpawnedSource = resourceInstance.GetComponent<LevelControlRequestSource>();
		// SpawnedSource stays null here, so IsSpawned reports false.
		if(SpawnedSource == null) {
			Debug.LogError("ResourceSpawnPoint must spawn GameObjects with attached LevelControlRequestSource component!");
			return;
		}

		// Setting the source graph vertex.
		SpawnedSource.Vertex = vertex;

		// Stopping timer and despawning unripe resource.
		timer.Active = false;
		// Despawns the unripe object only after the ripe one exists, so the spot is never shown
		// empty.
		DespawnUnripeResource();

		// Spawning ripe particles.
		SpawnRipeParticles();

		// Triggering the exterior resource spawned event.
		if(ResourceSpawnedEvent != null)
			ResourceSpawnedEvent();

		// Sending a notification.
		SendMessage("ResourceSpawned", SendMessageOptions.DontRequireReceiver);
	}

	// Updating the timer.
	void Update() {
		// Advances by the game's own time per frame, not Time.deltaTime.
		timer.Update(Services.TimeResources.tpf);
	}


	// Spawning the resource after the resource was harvested, depending on the value of spawnOnce.
	void StartSpawning() {
		// Object references to null.
		SpawnedSource = null;

		// Starting the timer and spawning the unripe resource again (if it's possible).
		if(!spawnOnce) {
			// With spawnOnce the point stays empty after the first harvest.
			timer.Active = true;
			SpawnUnripeResource();
		}
	}


	// Receiving notifications when the level control request source (resource) is hidden in order to spawn another one, if necessary.
	void LevelControlRequestSourceHidden(NotificationCenter.Notification notification) {

		// Spawning another resource only after this one was hidden (harvested).
		if(IsMySpawnedSource(notification) && !ObjectManager.LevelManager.LevelExiting)
			StartSpawning();
		
	}


	// Checking whether the notification refers to the resource spawned by this spawn point.
	bool IsMySpawnedSource(NotificationCenter.Notification notification) {

		// The notification data must be the hidden source's GameObject. Other data is ignored.
		if(notification.Data != null && notification.Data is GameObject) {
			LevelControlRequestSource sender = ((GameObject)notification.Data).GetComponent<LevelControlRequestSource>();
			
			// Compares with the current SpawnedSource. After StartSpawning clears it, further
			// notifications for the old source are ignored.
			if(sender != null && sender.Equals(SpawnedSource))
				return true;
		}
		
		return false;
	}


	// Event

	// Triggering event telling about the resource spawn.
	public event System.Action ResourceSpawnedEvent;

	// Harvesting spell special effects!

	public bool fastHarvestSpellEffect;

	void FastHarvestSpellStarted(NotificationCenter.Notification n) {
		
		// The data must be a FastHarvestSpell. A multiplier of 0.5 turns a 30 s timeToSpawn into
		// 15 s.
		float timeMulti = ((FastHarvestSpell)n.Data).timeMultiplier;
		
		float modifiedTime = timeToSpawn * timeMulti;
		timer.RemapTime(modifiedTime);
		
	}
	
	void FastHarvestSpellEnded(NotificationCenter.Notification n) {
		
		// Restores the unmodified duration.
		timer.RemapTime(timeToSpawn);
		
	}




	// Unripe resource representation methods

	// Spawning unripe resource.
	private void SpawnUnripeResource() {
		
		if(unripeResourcePrefab != null) {
			// The unripe object comes from the resource pool and never inherits the spawn point's
			// rotation.
			unripeResourceObject = PoolManager.Pools[resourcePoolName].Spawn(unripeResourcePrefab, transform.position, Quaternion.identity);
		}
	}

	// Despawning unripe resource.
	private void DespawnUnripeResource() {
		
		if(unripeResourceObject != null) {
			PoolManager.Pools[resourcePoolName].Despawn(unripeResourceObject);
			// Clearing the reference makes a second despawn do nothing.
			unripeResourceObject = null;
		}
	}
	
	// Spawning ripe resource particles.
	private void SpawnRipeParticles() {
		if(ripeParticlesPrefab != null)
			PoolManager.Pools[particlePoolName].Spawn(ripeParticlesPrefab, transform.position, Quaternion.identity);
	}
	
}
