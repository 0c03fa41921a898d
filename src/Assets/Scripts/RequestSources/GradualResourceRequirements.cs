/*
 * Charges a resource in fixed slices while a shared Timer runs. The timer's remaining fraction is
 * compared with a threshold that drops by amountToShow/overallAmount after each payment. Timer
 * must be assigned before Update runs; BuildableRequestSource assigns it in Start.
 */
using UnityEngine;

public class GradualResourceRequirements : MonoBehaviour {

	public INGAME_RESOURCE_TYPE type;
	public int overallAmount=200;
	public int amountToShow=5;
	private int remainingAmount;
	public int RemainingAmount
	{
		get {return remainingAmount;}
		private set {remainingAmount = value;}
	}
	
	private float ratioStep;
	private float nextRatio;
	
	private Timer timer;
	public Timer Timer
	{
		get { return timer;}
		set { timer = value;}
	}
	
	void Start () {
		RemainingAmount = overallAmount;
		// With 200 overall and 5 per slice, the step is 0.025, so payments fall at remaining
		// ratios 1.0, 0.975, 0.95 and so on.
		ratioStep = (float)amountToShow / (float)overallAmount;
		nextRatio = 1.0f;
	}
	
	void Update () {
		
		if(Timer.Active) {
			float actualRatio = Timer.RemainingTime/Timer.Time;
			if(actualRatio<=nextRatio)
			{
				if(ObjectManager.Resources.GetResource(type)>=amountToShow) {
					nextRatio -= ratioStep;
					TriggerRecalculate();
				}else {
					SendMessage("NotEnoughResourcesMessage");
				}
				
			}
		}
		
	}
	
	private void TriggerRecalculate()
	{
		int ownResource = ObjectManager.Resources.GetResource(type);
		ObjectManager.Resources.SetResource(type,ownResource-amountToShow);
		RemainingAmount -= amountToShow;
		Services.GUI.ShowResourceInfoLabelAtTransform(type, amountToShow, transform, "-");
	}
	
	
	
	
	
}
