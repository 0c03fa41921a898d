/*
 * Forwards an Open callback to the assigned FSM as a "MOUSE DOWN" event.
 */
using UnityEngine;

public class OpenBookMessanger : MonoBehaviour
{
	public PlayMakerFSM fsm;

	void Open()
	{
		fsm.Fsm.Event("MOUSE DOWN");
	}
}
