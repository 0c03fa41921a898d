/*
 * Spawns an info table from the "GuiPool" pool under the configured tutorial anchor and fills its
 * label from `textKey`. It plays the optional voice and a shown sound. On hide it returns the
 * table to the pool and fades out the voice. `Table` exposes the live instance to companions such
 * as `FocusSpotInfoTableTutorial`.
 */
using UnityEngine;
using System.Collections;

public class InfoTableTutorial : MonoBehaviour {
	
	public string textKey;
	public string voiceKey;
	
	public bool showClickHereOnTable;
	
	public Transform infoTablePrefab;
	private InfoTable table;
	public InfoTable Table {
		get {
			return table;
		}
		private set {
			table = value;
		}
	}
	
	public  TutorialPositions.TUTORIAL_POSITION position = TutorialPositions.TUTORIAL_POSITION.BOTTOM_RIGHT;
	
	public void OnShow() {
		ShowInfoTable();
	}
	
	public void OnHide() {
		HideInfoTable();
	}
	
	private  void ShowInfoTable() {
		StartCoroutine(ShowInfoTableCoroutine());
	}
	
	private IEnumerator ShowInfoTableCoroutine() {
		Transform tableTransform = PoolManager.Pools["GuiPool"].Spawn(infoTablePrefab);
		// The anchor comes from `TutorialPositions`, which falls back to DEFAULT when `position`
		// was never registered.
		tableTransform.parent = TutorialPositions.GetTutorialPosition(position);
		tableTransform.localPosition = Vector3.zero;
		tableTransform.localScale = Vector3.one;
		
		Table = tableTransform.GetComponent<InfoTable>();
		
		Languages.Instance.SimpleLocalization(Table.TextLabel, textKey);
		if (!string.IsNullOrEmpty(voiceKey)) {
			AudioController.Play(voiceKey);
		}
		AudioController.Play("TutorialTableShown");
		
		// `ClickLabel` is set one frame after spawning rather than immediately.
		yield return 0;
		Table.ClickLabel = showClickHereOnTable;
	}
	
	private void HideInfoTable() {
		if (Table != null) {
			// The table is reparented to the pool's group before despawning, so it leaves the
			// tutorial anchor.
			Table.transform.parent = PoolManager.Pools["GuiPool"].group;
			PoolManager.Pools["GuiPool"].Despawn(Table.transform);
			// Nulling `Table` makes a second hide a no-op.
			Table = null;
			if (!string.IsNullOrEmpty(voiceKey)) {
				AudioController.Stop(voiceKey, 0.5f);
			}
		}
	}
}
