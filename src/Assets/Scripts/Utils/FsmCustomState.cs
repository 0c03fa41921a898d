/*
 * Base for components on a PlayMaker FSM object that send events to that FSM. `StateFinished`
 * sends "FINISHED".
 */
using UnityEngine;

public class FsmCustomState : MonoBehaviour {

	private PlayMakerFSM fsm;
	public PlayMakerFSM Fsm {
		get {
			if (fsm == null) {
				// The FSM is looked up lazily, on first use, and cached.
				fsm = gameObject.GetComponent<PlayMakerFSM>();
			}
			return fsm;
		}
	}

	protected void StateFinished() {
		SendEvent("FINISHED");
	}

	protected void SendEvent(string eventName) {
		// `Fsm.Fsm` goes from the `PlayMakerFSM` component to the FSM it wraps, which receives the
		// event.
		Fsm.Fsm.Event(eventName);
	}
}
