/*
 * Re-applies the current localization through `Languages`.
 */
using UnityEngine;

public class RefreshLocalizationCheat : AbstractCheat {

	protected override void ExecuteCheat() {
		Languages.Instance.RefreshLocalization();
	}
}
