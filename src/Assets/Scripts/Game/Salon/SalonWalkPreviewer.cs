/*
 * Previews the walk animation in the salon: when a "SalonGremlinGearChanged" notification comes
 * from a walk-gear button, the animator plays WALK for previewTime seconds and then returns to
 * IDLE. A Timer advanced in Update with the GUI time step ends the preview.
 */
using UnityEngine;

public class SalonWalkPreviewer : MonoBehaviour {
	
	public WorkerAnimator	animator;
	
	Timer	previewTimer;
	
	public float	previewTime=3.0f;
	
	void Start() {
		
		previewTimer=new Timer();
		previewTimer.Time=previewTime;
		previewTimer.AutoOff=true;
		previewTimer.TimeIsUpEvent+=StopPreview;
		// Starts inactive, so StopPreview cannot fire before a preview has begun.
		previewTimer.Active=false;
	}
	
	void OnEnable(){
		
		NotificationCenter.DefaultCenter.AddObserver(gameObject,"SalonGremlinGearChanged");	
	}
	
	void OnDisable(){
		
		NotificationCenter.DefaultCenter.RemoveObserver(gameObject,"SalonGremlinGearChanged");		
	}
	
	void SalonGremlinGearChanged(NotificationCenter.Notification n) {
		
		if(WasWalkGearButtonClicked(n)){
			StartPreview();
		}
	}
	
	bool WasWalkGearButtonClicked(NotificationCenter.Notification n) {
	
		// Non-null data is read as a SalonGearButton; notifications without data never start a
		// preview.
		if(n.Data!=null){
			
			SalonGearButton data=(SalonGearButton) n.Data;
			return data.gearGremlinWalk;
		}
		
		return false;
	}
	
	void StartPreview() {
		
		animator.Animate(WORKER_ANIMATION_TYPE.WALK);
		
		if(Player.Instance.LastlyEquipped==SALON_EQUIP_TYPE.GREMLIN_RUN){
			
			animator.SendMessage("GearLastlyEquipped", SendMessageOptions.DontRequireReceiver);		
		}
		
		// Resetting before activating means a click during a running preview restarts the full
		// previewTime countdown.
		previewTimer.ResetTime();
		previewTimer.Active=true;
	}
	
	void StopPreview() {
			
		animator.Animate(WORKER_ANIMATION_TYPE.IDLE);
	}
	
	void Update() {
		
		previewTimer.Update(Services.GuiTime.tpf);
	}
}
