/*
 * Shows a pooled particle effect on a spell-casting request while the level control says the
 * request could be accepted, and hides it otherwise. It starts once the level is loaded, either at
 * Start or on PlayLevelTapped, and only for a request that is interactive at that moment. It then
 * re-evaluates through RefreshParticles on reachability results, spell events and mana changes,
 * and hides on level exit. Optional script actions launch when the effect appears or disappears.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof (SpellCastingRequestSource))]
public class CastReadyParticlesRequestSource : MonoBehaviour {

	private SpellCastingRequestSource spellSource;

	public Transform particlesPrefab;
	private Transform particlesInst;
	public Abstract_SAS_ScriptAction castBecomeReadyAction;
	public Abstract_SAS_ScriptAction castBecomeNonreadyAction;

	public Vector3 offset=Vector2.zero;


	// Use this for initialization
	void Start () {
		spellSource = GetComponent<SpellCastingRequestSource>();
		if(ObjectManager.LevelManager.LevelLoaded) {
			EnableMe();
		}else{
			// Observer callbacks here are methods named after their notification.
			NotificationCenter.DefaultCenter.AddObserver(gameObject, "PlayLevelTapped");
		}
	}
	
	private void PlayLevelTapped()
	{
		NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "PlayLevelTapped", true);
		EnableMe();
	}
	
	private void EnableMe()
	{
		// A request that is not interactive here subscribes to nothing, so its particles never
		// appear.
		if(spellSource.RSource.IsInteractive() == false) {
			return;
		}

		if(spellSource.RSource.Vertex.Reachable) {
			RefreshParticles();
		}else {
			HideParticles();
			// Stays registered until a Dijkstra result makes the vertex reachable.
			NotificationCenter.DefaultCenter.AddObserver(gameObject, "DijkstraRequestDone");
		}
		spellSource.SpellCastingStartedEvent += CastingStarted;
		spellSource.SpellActivatedEvent += SpellActivated;
		spellSource.SpellDoneEvent += SpellDone;
		
		NotificationCenter.DefaultCenter.AddObserver(gameObject, "LevelExitting");
		
		RegisterOnResourceChange();
	}
	
	private void OnDisable () {
		NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "LevelExitting");
		NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "DijkstraRequestDone");
		UnregisterOnResourceChange();
		
		spellSource.SpellCastingStartedEvent -= CastingStarted;
		spellSource.SpellActivatedEvent -= SpellActivated;
		spellSource.SpellDoneEvent -= SpellDone;
	}
	
	private void DijkstraRequestDone()
	{
		if(spellSource.RSource.Vertex.Reachable) {
			RefreshParticles();
			NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "DijkstraRequestDone", true);
		}else {
			HideParticles();
		}
	}
	
	private void LevelExitting(NotificationCenter.Notification n)
	{
		HideParticles();
	}

	private void ShowParticles()
	{
		// Spawning only when no instance exists keeps one effect on the object and launches the
		// ready action once per appearance.
		if(particlesInst == null) {
			particlesInst = PoolManager.Pools["Particles"].Spawn(particlesPrefab);
			particlesInst.parent = transform;
			particlesInst.localPosition = offset;
			if(castBecomeReadyAction!=null) {
				castBecomeReadyAction.Launch();
			}
		}
	}
	
	private void HideParticles()
	{
		if(particlesInst != null) {
			if(PoolManager.Pools["Particles"].IsSpawned(particlesInst)) {
				// Re-parented to the pool's group before despawning, so it leaves this object's
				// hierarchy.
				particlesInst.parent = PoolManager.Pools["Particles"].group;				
				PoolManager.Pools["Particles"].Despawn(particlesInst);
				if(castBecomeNonreadyAction!=null) {
					castBecomeNonreadyAction.Launch();
				}
			}
		}
		// Cleared even when the pool no longer counts it as spawned, so the next ShowParticles
		// spawns a fresh one.
		particlesInst = null;
	}
	
	private void RefreshParticles(float delay)
	{
		StartCoroutine(RefreshParticlesCoroutine(delay));
	}
	
	IEnumerator RefreshParticlesCoroutine(float delay)
	{
		yield return new WaitForSeconds(delay);
		RefreshParticles();
	}
	
	private void RefreshParticles()
	{
		if(ObjectManager.LevelControl.CanRequestBeAcceptable(spellSource.RSource)) {
			ShowParticles();
		}else {
			HideParticles();
		}
		
	}

	
	// Event handlers
	private void CastingStarted() {
		HideParticles();
	}
	private void SpellActivated() {
		HideParticles();
	}
	private void SpellDone()
	{
		RefreshParticles();
	}
	
	// Resource Changes
	private void RegisterOnResourceChange()
	{
		NotificationCenter.DefaultCenter.AddObserver(gameObject, "ManaAmountChanged");
		NotificationCenter.DefaultCenter.AddObserver(gameObject, "CheaperRequirementsSpellStarted");
		NotificationCenter.DefaultCenter.AddObserver(gameObject, "CheaperRequirementsSpellEnded");
	}
	
	private void UnregisterOnResourceChange()
	{
		NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "ManaAmountChanged");
		NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "CheaperRequirementsSpellStarted");
		NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "CheaperRequirementsSpellEnded");
	}
	
	private void ManaAmountChanged(NotificationCenter.Notification n)
	{
		// Each mana change starts its own delayed refresh coroutine.
		RefreshParticles(0.1f);
	}
	
	/// <summary>
	/// These two notifications are observed, but their handlers are empty, so they don't affect the
	/// particles.
	/// </summary>
	private void CheaperRequirementsSpellStarted()
	{
	}
	
	private void CheaperRequirementsSpellEnded()
	{
	}
}
