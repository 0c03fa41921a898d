/*
 * Carries a single progress value, set only through FromProgress and read-only from outside, for
 * use as notification data.
 */
using UnityEngine;

public class LoadingProgressBean  : Object {

	private LoadingProgressBean () {}
	
	private float progress;
	
	public float Progress {
		get {
			return progress;
		}
		private set {
			progress = value;
		}
	}
	public static LoadingProgressBean FromProgress(float progress) {
		return new LoadingProgressBean() {
			Progress = progress
		};
	}
}
