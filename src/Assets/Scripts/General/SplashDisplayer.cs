using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Displayer of loaded splash textures.
/// </summary>
[RequireComponent(typeof(ScreenFader))]
public class SplashDisplayer : MonoBehaviour 
{
	#region public fields

	/// <summary>
	/// Mesh renderer that will hold the loaded splash texture.
	/// </summary>
	public MeshRenderer meshRenderer;
	
	/// <summary>
	/// Name of the method that should be called when.
	/// all textures were loaded and displayed.
	/// </summary>
	public string doneTargetMethod = string.Empty;

	#endregion
	
	#region private fields

	/// <summary>
	/// Currently displayed texture timeout timer.
	/// </summary>
	private Timer timer;
	
	/// <summary>
	/// Game object to receive callback method.
	/// </summary>
	public GameObject doneTarget;

	/// <summary>
	/// Gets a value indicating whether all splashes were loaded.
	/// </summary>
	/// <value>
	/// true if all splashes were loaded
	/// </value>
	private bool allSplashesLoaded;

	/// <summary>
	/// Holds already loaded textures.
	/// </summary>
	private IList<Texture2D> splashes = new List<Texture2D>();

	/// <summary>
	/// Index of currently displayed texture.
	/// </summary>
	private int currentSplash = - 1;
	
	/// <summary>
	/// Screen texture fader.
	/// </summary>
	private ScreenFader fader;
	
	/// <summary>
	/// Whether to fade splashes.
	/// </summary>
	public bool fadeSplashes = true;

	#endregion
	
	#region properties

	public bool AllSplashesLoaded
	{
		get
		{
			return allSplashesLoaded;
		}
		set
		{
			allSplashesLoaded = value;
			// Sends done here only when the timer is not running, for example when no splash was
			// ever found. While splashes are cycling, NextSplash sends done on a later tick
			// instead.
			if (allSplashesLoaded && !timer.Active)
			{
				doneTarget.SendMessage(doneTargetMethod, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	#endregion
	
	#region private properties

	/// <summary>
	/// Gets the fader component - local GameObject must contain the ScreenFader component.
	/// </summary>
	/// <value>
	/// The fader component.
	/// </value>
	private ScreenFader Fader
	{
		get
		{
			if (fader == null)
			{
				fader = GetComponent<ScreenFader>();
			}
			return fader;
		}
	}
	#endregion

	#region monobehavior

	/// <summary>
	/// Initializes the fields.
	/// </summary>
	private void Start()
	{
		if (doneTarget == null)
		{
			// By default the done message goes to this object.
			doneTarget = gameObject;
		}
		timer = new Timer();
		// Parsed with invariant culture so a value like "2.5" reads the same on every locale. It
		// is both the time each splash is shown and the fade duration.
		timer.Time = float.Parse(DataProvider.Misc.GetValue("splashTime"), System.Globalization.CultureInfo.InvariantCulture);
		// AutoOff false keeps the timer repeating, calling NextSplash each period until it is
		// turned off.
		timer.AutoOff = false;
		timer.TimeIsUpEvent += NextSplash;
		timer.Active = false;
	}
	
	/// <summary>
	/// Called once per frame, updating all displayed textures times.
	/// </summary>
	private void Update()
	{
		timer.Update(Time.deltaTime);
	}
	
	#endregion
	
	#region methods

	/// <summary>
	/// Displayes the next splash.
	/// </summary>
	private void NextSplash()
	{
		if (HasMoreSplashes())
		{
			meshRenderer.material.mainTexture = GetNextSplash();
			if (fadeSplashes)
			{
				Fader.Fade(timer.Time);
			}
		} 
		else
		{
			// If loading is still running, the timer keeps going, so a splash loaded later is
			// still shown on the next tick.
			if (AllSplashesLoaded)
			{
				// Stopping the timer first means done is sent only once from here.
				timer.Active = false;
				doneTarget.SendMessage(doneTargetMethod, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	/// <summary>
	/// Adds the splash to the list of textures that should be displayed.
	/// </summary>
	/// <param name="splash">
	/// Loaded splash.
	/// </param>
	public void AddSplash(Texture2D splash)
	{
		splashes.Add(splash);
	}

	/// <summary>
	/// Determines whether there are more splashes to display.
	/// </summary>
	/// <returns>
	/// true if there more splashes to display
	/// </returns>
	private bool HasMoreSplashes()
	{
		// currentSplash starts at -1. With 3 splashes this is true for -1, 0 and 1.
		return currentSplash < splashes.Count - 1;
	}

	/// <summary>
	/// Gets the next splash texture to display.
	/// </summary>
	/// <returns>
	/// The next splash texture
	/// </returns>
	private Texture2D GetNextSplash()
	{
		currentSplash++;
		return splashes[currentSplash];
	}
	
	/// <summary>
	/// Start displaing all splashes that already have loaded - after first splash was loaded.
	/// </summary>
	public void StartDisplayingSplashes()
	{
		// Shows the first splash at once instead of after one timer period.
		NextSplash();
		timer.Active = true;
	}
	
	#endregion
}
