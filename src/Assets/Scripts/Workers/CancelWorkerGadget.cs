/*
 * Tap target attached to a worker: a tap starts a short delayed call that asks that worker to
 * cancel its task.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof (Collider))]
[RequireComponent (typeof (TBTap))]
public class CancelWorkerGadget : MonoBehaviour 
{
	Worker worker;
	
	public Worker Worker
	{
		get{return worker;}
		set{worker = value;}
	}
	
	void OnTap () 
	{
		StartCoroutine (OnTapCoroutine());
	}
	
	IEnumerator OnTapCoroutine()
	{
		// wait a bit, so animation is seen
		yield return new WaitForSeconds(0.05f);
		Worker.RequestCancel ();
	}
}
