/*
 * Marks the current level as a bonus level by setting LevelManager.BonusTypeLvl at Start, then
 * destroys its own GameObject.
 */
using UnityEngine;

public class BonusTypeLvlDesignator : MonoBehaviour {
	void Start () {
		ObjectManager.LevelManager.BonusTypeLvl = true;
		Destroy(this.gameObject);
	}
}
