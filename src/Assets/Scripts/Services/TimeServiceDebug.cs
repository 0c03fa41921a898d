/*
 * A decorator around another time service that writes each read and each write of tpf, Speed and
 * Pause to the Unity log, then returns or forwards the wrapped value unchanged.
 */
using UnityEngine;

public class TimeServiceDebug : ITimeService {

    private ITimeService wrapee;

    private TimeServiceDebug(ITimeService service) {
        wrapee = service;
    }

    public static TimeServiceDebug FromTimeService(ITimeService wrapee) {
        return new TimeServiceDebug(wrapee);
    }

    #region ITimeService implementation

    public float tpf {
        get {
            // The wrapped tpf is read twice, once for the log and once for the return value; for
            // TimeServiceStandard both reads use the same frame's Time.deltaTime.
            Debug.Log("TimeServiceDebug - tpf: " + wrapee.tpf);
            return wrapee.tpf;
        }
    }

    public float Speed {
        get {
            Debug.Log("TimeServiceDebug - Speed: " + wrapee.Speed);
            return wrapee.Speed;
        }
        set {
            float from = wrapee.Speed;
            wrapee.Speed = value;
            // This logs the value read back after the set, not the value passed in. On a paused
            // TimeServiceStandard, setting Speed to 2 logs "from 0, to 0", because the new speed
            // is held until unpause.
            Debug.Log("TimeServiceDebug - Speed Set from: " + from + ", to: " + wrapee.Speed);
        }
    }

    public bool Pause {
        get {
            Debug.Log("TimeServiceDebug - Pause: " + wrapee.Pause);
            return wrapee.Pause;
        }
        set {
            bool from = wrapee.Pause;
            wrapee.Pause = value;
            Debug.Log("TimeServiceDebug - Pause Set from: " + from + ", to: " + wrapee.Pause);
        }
    }
    
    #endregion
}
