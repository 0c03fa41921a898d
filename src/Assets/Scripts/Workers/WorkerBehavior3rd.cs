/*
 * Places the worker at a preset vertex, sets the shack as its home and registers it with the
 * workers manager. Rewards are granted on the spot.
 */
using UnityEngine;

public class WorkerBehavior3rd : WorkerBehavior 
{
	public GraphVertex initVertex;

	public override void Init ()
	{
		base.Init ();
		
		Worker.Type = WORKER_TYPE.WORKER;
		Worker.HomeVertex = ObjectManager.Shack.Vertex;
		Worker.Walker.ActualVertex = initVertex;
		
		// adding worker to managers list
		ObjectManager.Workers.AddWorker(Worker);
	}
	
	public override void IdleWaitAndGoHome (float delay)
	{
	}
	
	public override void GoHomeAndReward (ResourceContainer reward)
	{
		// The reward appears at this worker with a (0, 0.5) offset, and no walk home is started.
		ObjectManager.LevelControl.Reward(reward, transform, new Vector2(0f, 0.5f));
	}
	

}
