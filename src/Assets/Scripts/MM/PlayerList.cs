/*
 * Builds the scrollable player list from PlayerManager's previews. A refresh destroys the current
 * rows, waits one frame, then instantiates one prefab row per preview under the grid and
 * repositions it. The one-frame wait matters because Destroy takes effect only at the end of the
 * frame, so the grid would otherwise still count the old rows.
 */
using UnityEngine;
using System.Collections;

public class PlayerList : MonoBehaviour {
	public GameObject playerItemPrefab;
	private UIGrid grid;
	private UIDraggablePanel panel;
	
	private UIGrid Grid {
		get {
			if (grid == null) { grid = GetComponentInChildren<UIGrid>(); }
			return grid;
		}
	}
	
	private UIDraggablePanel Panel {
		get {
			if (panel == null) { panel = GetComponentInChildren<UIDraggablePanel>(); }
			return panel;
		}
	}
	
	void Start () {
		ClearAllPlayerItems();
	}
	
	private void ClearAllPlayerItems () {
		// Indexing by i works because Destroy is deferred, so childCount and the child order stay
		// the same during the loop.
		for (int i = 0; i < Grid.transform.childCount;i++) {
			Destroy(Grid.transform.GetChild(i).gameObject);
		}
		Grid.Reposition();
	}
	
	private void FillPlayerList () {
		foreach (PlayerPreview pPreview in PlayerManager.Instance.PlayerPreviews) {
			CreatePlayerItem(pPreview);
		}
		Grid.Reposition();
	}
	
	private void CreatePlayerItem (PlayerPreview pPreview) {
		GameObject item = (GameObject) Instantiate(playerItemPrefab);
		// Setting the preview writes the row's name label.
		item.GetComponent<PlayerItem>().PlayerPreview = pPreview;
		
		item.transform.parent = Grid.transform;
		// Parenting keeps the world transform, so the local values are reset to let the grid, not
		// the prefab, decide where the row sits.
		item.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		item.transform.localPosition = Vector3.zero;
		item.transform.localRotation = Quaternion.identity;
	}
	
	public void RefreshPlayerList () {
		StartCoroutine(RefreshPlayerListCoroutine());
	}
	
	IEnumerator RefreshPlayerListCoroutine () {
		ClearAllPlayerItems();
		yield return 0;
		FillPlayerList();
	}
}
