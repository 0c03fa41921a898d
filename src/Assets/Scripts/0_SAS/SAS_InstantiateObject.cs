/*
 * Creates a new copy of prefab, sets its local position, rotation and scale (under parent if one
 * is set), and hands the copy to an optional SAS_DestroyObject so that a later action can remove
 * it.
 */
using UnityEngine;
public class SAS_InstantiateObject : Abstract_SAS_ScriptAction
{
	public GameObject prefab;
	private Transform inst;
	public Transform parent;
	public SAS_DestroyObject destroyer;
	
	public Vector3 position = Vector3.zero;
	public Vector3 rotation = Vector3.zero;
	public Vector3 scale = Vector3.one;
	
	protected override void OnLaunch ()
	{
		inst = ((GameObject)GameObject.Instantiate (prefab)).transform;
		if (parent != null) {
			inst.parent = parent;
		}
		inst.localPosition = position;
		inst.localRotation = Quaternion.Euler (rotation);
		inst.localScale = scale;
		if (destroyer != null) {
			destroyer.inst = inst.gameObject;
		}
		Done ();
	}
}
