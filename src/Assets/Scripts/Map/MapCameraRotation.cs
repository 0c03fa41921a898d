/*
 * Each time "MapLevelButtonSelected" is posted, points the SmoothLookAtConstraint's up target at
 * the map level button MapManager reports as selected.
 */
using UnityEngine;

public class MapCameraRotation : MonoBehaviour {
	private SmoothLookAtConstraint lookConstrain;
 
	void OnEnable(){
		NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "MapLevelButtonSelected");
	}
	void OnDisable(){
		NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "MapLevelButtonSelected");
	}
	
	void Awake() {
		lookConstrain = GetComponent<SmoothLookAtConstraint>();
	}
	
	void MapLevelButtonSelected(){
		lookConstrain.upTarget=MapManager.Instance.SelectedMapLevelButton.transform;
	}
}
