/*
 * Moves this object toward guideToFollow in each LateUpdate. The first time it is out of range it
 * jumps straight there; afterwards it moves at most maxSpeed units per frame, not scaled by frame
 * time.
 */
using UnityEngine;

public class MapGuideFollower : MonoBehaviour {

	public Transform guideToFollow;

	private Transform myTr;
	public  float maxSpeed=0.1f;
	/// <summary>
	/// Within this distance the follower stops moving.
	/// </summary>
	private float closeEnoughDistance=0.1f;

	private bool initSnap=true;

	void Awake() {
		myTr = this.transform;
	}

	void LateUpdate() {
		if(IsCloseEnough()){
			return;
		}
		
		if(initSnap){
			myTr.position=guideToFollow.position;
			initSnap=false;
			return;
		}

		myTr.position = Vector3.MoveTowards(myTr.position, guideToFollow.position, maxSpeed);
	}

	bool IsCloseEnough() {
		return Vector3.Distance(myTr.position, guideToFollow.position)<=closeEnoughDistance;
	}
}
