/*
 * Chases target along the x axis only. Once target is farther than epsilon, a hunt starts after
 * huntDelay seconds. While hunting, speed grows by acceleration each frame outside
 * decelerationRadius and shrinks inside it, kept within minSpeed and maxSpeed. Reaching epsilon
 * resets the state, so a later move of target starts a new delayed hunt.
 */
using UnityEngine;
using System.Collections;

public class MapHunter : MonoBehaviour {

	private float actualSpeed;

	public Transform target;

	private bool hunting;
	private bool huntInitiated;

	public float maxSpeed=1;
	public float minSpeed=0.1f;
	public float acceleration=0.01f;

	public float decelerationRadius=1f;

	private float epsilon=0.1f;//tah close, isn't it? :DDD

	public float huntDelay=2;

	void Update() {
		if(target!=null && !huntInitiated && !isCloseEnough(epsilon)){
			huntInitiated=true;
			StartCoroutine(InitiateHunt());
		}
	}

	private IEnumerator InitiateHunt() {
		yield return new WaitForSeconds(huntDelay);
		hunting=true;
	}

	void LateUpdate(){
		if(target==null || !hunting){//don't hunt your tail, remember?
			return;
		}
		
		if(isCloseEnough(decelerationRadius)){
			actualSpeed-=acceleration;
		}else{
			actualSpeed+=acceleration;
		}
		
		// Because of the clamp, the first frame already moves at minSpeed: with the defaults, 0 +
		// 0.01 becomes 0.1.
		actualSpeed=Mathf.Clamp(actualSpeed,minSpeed,maxSpeed);
		
		float xToAdd=target.position.x>this.transform.position.x?actualSpeed:-actualSpeed;
		
		Vector3 myPosition=this.transform.position;
		myPosition.x+=xToAdd*Time.deltaTime;
		
		this.transform.position=myPosition;
		
		if(isCloseEnough(epsilon)){
			hunting=false;
			huntInitiated=false;
			actualSpeed=0;
		}
	}

	bool isCloseEnough(float range){
		return Mathf.Abs(target.position.x-this.transform.position.x)<range;
	}
}
