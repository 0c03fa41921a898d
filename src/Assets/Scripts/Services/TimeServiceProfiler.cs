/*
 * Wraps another time service and times each tpf read with SimpleProfiler under its label, printing
 * the profiler output after every read. Speed and Pause pass straight through to the wrapped
 * service without profiling.
 */
using UnityEngine;

public class TimeServiceProfiler : ITimeService {
    private ITimeService wrapee;
    private string label;
    
    private TimeServiceProfiler(string label, ITimeService service) {
        wrapee = service;
        this.label = label;
    }
    
    public static TimeServiceProfiler FromService(string label, ITimeService wrapee) {
        return new TimeServiceProfiler (label, wrapee);
    }
    
    #region ITimeService implementation
    
    public float tpf {
        get {
            SimpleProfiler.Instance.MarkStart(label);
            float val = wrapee.tpf;
            SimpleProfiler.Instance.MarkEnd(label);
            // Print runs on every tpf read, so several readers per frame produce several outputs
            // per frame.
            SimpleProfiler.Instance.Print();
            return val;
        }
    }
    
    public float Speed {
        get {
            return wrapee.Speed;
        }
        set {
            wrapee.Speed = value;
        }
    }
    
    public bool Pause {
        get {
            return wrapee.Pause;
        }
        set {
            wrapee.Pause = value;
        }
    }
    
    #endregion
}
