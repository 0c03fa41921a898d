/*
 * Seeds a level's starting resources and workers, and keeps an icon grid of available workers
 * beside the shack. Start writes the Init values into ObjectManager, so anything that changes
 * those properties must do so before Start runs. After one frame, and only on levels that are not
 * bonus-type, it subscribes to level and worker notifications. "PlayLevelTapped" creates the grid,
 * worker shown and hidden notifications refresh it, and "LevelExitting" removes it.
 */
using UnityEngine;

public class Shack : MonoBehaviour
{
	/// <summary>
	/// Set to the first Shack that wakes; a second one only logs an error and leaves this reference
	/// unchanged.
	/// </summary>
	public static Shack instance;	

	[SerializeField] private GraphVertex vertex;

	// Resources
	[SerializeField] private int initFood = 6;
	[SerializeField] private int initWood = 6;
	[SerializeField] private int initGold = 0;
	[SerializeField] private int initMana = 0;

	// Workers
	[SerializeField] private int initWorkers = 2;
	[SerializeField] private int initTrolls = 1;

	private IconGrid workerGrid;
	
	private bool registedNC = false;

	void Awake()
	{
		if(instance == null)
			instance = this;
		else
			Debug.LogError("There can NOT be more Shacks in scene!");
	}

	void OnDestroy() {
		instance = null;
	}

	/// <summary>
	/// Assigns, rather than adds to, the four resource totals, so any earlier values in
	/// ObjectManager.Resources are replaced.
	/// </summary>
	System.Collections.IEnumerator Start()
	{
		// Set init resources.
		ObjectManager.Resources.Food = InitFood;
		ObjectManager.Resources.Wood = InitWood;
		ObjectManager.Resources.Gold = InitGold;
		ObjectManager.Resources.Mana = InitMana;

		// Create workers.
		ObjectManager.Workers.AddWorkers(InitWorkers, WORKER_TYPE.WORKER);
		ObjectManager.Workers.AddWorkers(InitTrolls, WORKER_TYPE.TROLL);

		// Waits one frame before subscribing, so the first Update of every object has already run.
		yield return 0;
			
		// Bonus-type levels never subscribe, so no worker grid is ever shown there.
		if (!ObjectManager.LevelManager.BonusTypeLvl)
		{

		NotificationCenter.DefaultCenter.AddObserver(gameObject, "PlayLevelTapped");
			
		NotificationCenter.DefaultCenter.AddObserver(gameObject, "LevelExitting");
			NotificationCenter.DefaultCenter.AddObserver(gameObject, "WorkerShown");
			NotificationCenter.DefaultCenter.AddObserver(gameObject, "WorkerHidden");

			// Lets OnDisable remove only observers that Start actually added.
			registedNC = true;
	}
	}

	void OnDisable() {
		if (registedNC)
		{
		NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "PlayLevelTapped");
		NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "LevelExitting");
			NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "WorkerShown");
			NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "WorkerHidden");
	}
	}

	void PlayLevelTapped(NotificationCenter.Notification n) {
		// The grid is anchored to this transform, offset by (-0.1, 0.3).
		workerGrid = Services.GUI.ShowWorkerIconGrid(transform, new Vector2(-0.1f, 0.3f));

		RefreshWorkerGrid();
	}
	
	void LevelExitting(NotificationCenter.Notification n) {
		// Clearing the reference makes later worker notifications skip the refresh.
		if(workerGrid != null) {
			Services.GUI.HideWorkerIconGrid(workerGrid);
			workerGrid = null;
		}
	}

	void RefreshWorkerGrid() {
		if (workerGrid != null)
		{
			// Only WORKER-type units are counted: the hidden count first, then the total, so
			// trolls never appear in the grid.
			workerGrid.ShowIcons(
					ObjectManager.Workers.GetHiddenWorkersCount(WORKER_TYPE.WORKER),
					ObjectManager.Workers.GetWorkerCount(WORKER_TYPE.WORKER)
			);
		}
	}
	
	void WorkerShown(NotificationCenter.Notification n) {
		RefreshWorkerGrid();
	}

	void WorkerHidden(NotificationCenter.Notification n) {
		RefreshWorkerGrid();
	}

#region COMPANION_REWARDS

	public GraphVertex Vertex {
		get {
			return vertex;
		}
		set {
			vertex = value;
		}
	}

	/// <summary>
	/// Public setters let other code change the starting amounts, which take effect only if set
	/// before Start reads them.
	/// </summary>
	public int InitFood {
		get {
			return initFood;
		}
		set {
			initFood = value;
		}
	}

	public int InitWood {
		get {
			return initWood;
		}
		set {
			initWood = value;
		}
	}

	public int InitGold {
		get {
			return initGold;
		}
		set {
			initGold = value;
		}
	}

	public int InitMana {
		get {
			return initMana;
		}
		set {
			initMana = value;
		}
	}

	public int InitWorkers {
		get {
			return initWorkers;
		}
		set {
			initWorkers = value;
		}
	}

	public int InitTrolls {
		get {
			return initTrolls;
		}
		set {
			initTrolls = value;
		}
	}

#endregion COMPANION_REWARDS

}
