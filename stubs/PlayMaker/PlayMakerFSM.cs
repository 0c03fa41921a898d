// Stand-in for PlayMaker: a PlayMakerFSM holds an Fsm of named states and transitions; Event(name)
// moves it along a transition; entering a state enables its component, leaving it disables
// the component; a state with a wait sends itself "FINISHED" once
// that time has passed (PlayMaker's Wait action). States and transitions are scene content.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace HutongGames.PlayMaker {
    public class FsmState {
        public string name;
        public Behaviour component;
        public float wait;
    }

    public class FsmTransition {
        public string from, eventName, to;
    }

    public class Fsm {
        public List<FsmState> states = new List<FsmState>();
        public List<FsmTransition> transitions = new List<FsmTransition>();
        public FsmState ActiveState { get; private set; }
        internal float enteredAt;

        public void Enter(string stateName) {
            FsmState next = states.First(s => s.name == stateName);
            if (ActiveState != null && ActiveState.component != null) ActiveState.component.enabled = false;
            ActiveState = next;
            enteredAt = Time.time;
            if (next.component != null) {
                next.component.enabled = false;
                next.component.enabled = true;
            }
        }

        public void Event(string eventName) {
            FsmTransition t = transitions.FirstOrDefault(x => x.eventName == eventName && (x.from == null || ActiveState != null && x.from == ActiveState.name));
            if (t != null) Enter(t.to);
        }
    }

    public class FsmInt {
        public int Value;
    }

    public class FsmBool {
        public bool Value;
    }
}

public class PlayMakerFSM : MonoBehaviour {
    public HutongGames.PlayMaker.Fsm Fsm = new HutongGames.PlayMaker.Fsm();
    public string startState;

    private void Start() {
        if (!string.IsNullOrEmpty(startState)) Fsm.Enter(startState);
    }

    private void Update() {
        HutongGames.PlayMaker.FsmState state = Fsm.ActiveState;
        if (state != null && state.wait > 0f && Time.time - Fsm.enteredAt >= state.wait) Fsm.Event("FINISHED");
    }
}
