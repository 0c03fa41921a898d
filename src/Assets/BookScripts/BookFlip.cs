/*
 * Animates a MegaBook's page position (bookalpha) between fixed stops and reports each finished
 * flip through flipDone. FlipTo records the current position and the target, then enables the
 * component. Update advances t each frame until it reaches 1, then disables itself, resets Speed
 * to commonSpeed and raises flipDone. The named Flip methods only choose which stop FlipTo
 * targets.
 */
using UnityEngine;

public class BookFlip : MonoBehaviour {
	private float currentSpeed;
	public float introSpeed = 3;
	public float commonSpeed = 20;
	public float exitSpeed = 50;
	
	public float startClosed = 0;
	public float endClosed = 100;

	public float mmListed = 25;
	public float optionsListed = 50;
	public float playersListed = 75;
    public float newPlayerListed = 75;
    public float cinematicsStartListed = 75;
    public float cinematicsEndListed = 86.66f;
	
	private float startFlip = 0;
	private float endFlip = 0;
	private float startEndDiff;
	/// <summary>
	/// Mathf.Lerp clamps t to 0..1, so starting below zero holds the book at its start for the
	/// first part of the first flip. A finished flip resets t to 0, so later flips start moving at
	/// once.
	/// </summary>
	private float t = -0.3f;

	private MegaBook book;
	
	public event System.Action flipDone;

    public float Speed
    {
        get {
            return currentSpeed;
        }
        set {
            currentSpeed = value;
        } 
    }

	private void TriggerFlipDone()
	{
		if (flipDone != null)
		{
			flipDone();
		}
	}
	
	// Use this for initialization
	void Start () {
		book = GetComponent<MegaBook>();
		book.bookalpha = startClosed;
		startFlip = startClosed;
		endFlip = startClosed;
		// Update stays off until FlipTo turns the component on.
		enabled = false;
		Speed = introSpeed;
	}
	
	// Update is called once per frame
	void Update () {
		// Dividing by the distance makes Speed a rate in bookalpha units. Example: flipping from 0
		// to 25 at introSpeed 3 adds 0.12 to t per unit of tpf, so the first flip lasts about 10.8
		// units, including a 2.5-unit hold.
		t = t + Services.GuiTime.tpf / startEndDiff * Speed;
		book.bookalpha = Mathf.Lerp(startFlip, endFlip, t);
		if(t >= 1.0f)
		{
			t = 0;
			enabled = false;
			Speed = commonSpeed;
			TriggerFlipDone();
		}
	}

	public bool FlipTo(float to)
	{
		startFlip = book.bookalpha;
		endFlip = to;
		startEndDiff = Mathf.Abs(endFlip - startFlip);
		// When the book is already at the target, nothing animates and flipDone fires before the
		// caller can subscribe. The false return lets callers handle that case themselves.
		enabled = (startFlip != endFlip);

		if (!enabled)
		{
			TriggerFlipDone();
		}
		return enabled;
	}
	
	public bool FlipStartClosed(){return FlipTo(startClosed);}
	public bool FlipEndClosed(){return FlipTo(endClosed);}

	public bool FlipMM(){return FlipTo(mmListed);}
	public bool FlipOptions(){return FlipTo(optionsListed);}
	public bool FlipPlayers(){return FlipTo(playersListed);}
    public bool FlipNewPlayer() { return FlipTo(newPlayerListed); }
    public bool FlipStartCinematics() { return FlipTo(cinematicsStartListed); }
    public bool FlipEndCinematics() { return FlipTo(cinematicsEndListed); }

	
	public void FlipMMImmediately()
	{
		// Jumps straight to the stop without enabling Update, so neither flipDone nor the Speed
		// reset happens.
		book.bookalpha = mmListed;
	}
}
