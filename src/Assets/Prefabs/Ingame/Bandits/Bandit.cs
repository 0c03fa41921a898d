/*
 * Assembles a bandit from lazily fetched walker, behavior and animator components, and forwards
 * its public calls to the behavior or the animator. Start hooks the walker's step event so the
 * request source always holds the bandit's current vertex. It also seeds the walker from that
 * source when the source already has a vertex, and only then initializes the behavior.
 */
using UnityEngine;

[RequireComponent(typeof(BanditBehavior))]
[RequireComponent(typeof(BanditAnimator))]
[RequireComponent(typeof(GraphWalker))]
public class Bandit : MonoBehaviour
{
	private BanditAnimator animator;
	public LevelControlRequestSource rSource;
	public float timeToSteal = 30.0f;

	private GraphWalker walker;
	private BanditBehavior behavior;

	private BanditAnimator Animator
	{
		get
		{
			if (animator == null)
			{
				animator = this.GetComponent<BanditAnimator>();
			}
			return animator;
		}
	}
	
	public GraphWalker Walker
	{
		get
		{
			if (walker == null)
			{
				walker = this.GetComponent<GraphWalker>();
				// The first access also binds the walker to the bandits' walk time service, so
				// every later use shares that clock.
				walker.TimeService = Services.BanditsWalk;
			}
			return walker;
		}
	}
	
	private BanditBehavior Behavior
	{
		get
		{
			if (behavior == null)
			{
				behavior = this.GetComponent<BanditBehavior>();
				// Sets the back-reference that the behavior's actions rely on before anything can
				// call into the behavior.
				behavior.Bandit = this;
			}
			return behavior;
		}
	}
	
	void Start()
	{
		Walker.GraphWalkerWalkToNextNeighbourEvent += new GraphWalker.GraphWalkerHandler (UpdateVertex);
		if (rSource.Vertex != null)
		{
			Walker.ActualVertex = rSource.Vertex;
		}
		Behavior.Init ();
	}
	
	void UpdateVertex()
	{
		rSource.Vertex = Walker.ActualVertex;
	}
	
	public void GoAndSteal()
	{
		Behavior.GoAndSteal();
	}
	
	public void FleeAway()
	{
		Behavior.FleeAway();
	}
	
	public void FightTroll(Worker troll, IMicroActionTask task)
	{
		Behavior.FightTroll(troll, task);
	}
	
	public void OnFleeingStarted()
	{
		Behavior.OnFleeingStarted();
	}
	
	public void OnFled()
	{
		Behavior.OnFled();
	}
	
	public void TimeStolen()
	{
		Behavior.TimeStolen();
	}
	
	public void Animate(BANDIT_ANIMATION_TYPE type)
	{
		Animator.Animate(type);
	}
	
	/// <summary>
	/// Static, so one value is shared by all bandits; each theft overwrites it with that bandit's
	/// timeToSteal.
	/// </summary>
	public static float lastTimeAmountStolen = 30.0f;
}
