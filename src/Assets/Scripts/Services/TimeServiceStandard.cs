/*
 * A time source that scales Unity's frame delta by a speed factor. Pausing saves the current speed
 * and sets it to 0; unpausing restores the saved speed. A speed assigned while paused is held and
 * applied only on unpause.
 */
using UnityEngine;

public class TimeServiceStandard : ITimeService {

    private bool paused;
    private float speed = 1f;
    /// <summary>
    /// This holds the speed to return to when unpaused, and it is only meaningful while paused.
    /// </summary>
    private float unpauseSpeed = 1f;
    
    private TimeServiceStandard() { }
    
    public float Speed {
        get {
            return speed;
        }
        set {
            if (Pause) {
                // the service is in the paused mode
                // we keep the possibly changed speed and set it
                // after the service is unpaused
                unpauseSpeed = value;
            } else {
                speed = value;
            }
        }
    }
    
    public float tpf {
        // For example, speed 2 with a deltaTime of 0.016 gives 0.032, while paused it gives 0.
        get { return speed * Time.deltaTime; }
    }
    
    public bool Pause {
        get {
            return paused;
        }
        set {
            // The change check keeps a repeated Pause = true from overwriting unpauseSpeed with
            // the 0 already in speed, which would leave the service stuck at 0 after unpausing.
            if (paused != value) {
                paused = value;
                if (paused) {
                    unpauseSpeed = speed;
                    speed = 0.0f;
                } else {
                    speed = unpauseSpeed;
                }
            }
        }
    }

    public static TimeServiceStandard FromSpeed(float speed) {
        // The object initializer goes through the Speed setter; a new instance is unpaused, so the
        // value is stored directly.
        return new TimeServiceStandard { Speed = speed };
    }
}
