using UnityEngine;

/// <summary>
/// Fades a full screen texture using an animation curve.
/// </summary>
[RequireComponent(typeof(GUITexture))]
public class ScreenFader : MonoBehaviour 
{
	#region public fields
	
	/// <summary>
	/// Curve that will be used to handle interpolation of the screen fader
	/// </summary>
	public AnimationCurve fadeCurve;
	
	#endregion
	
	#region private fields

	/// <summary>
	/// Texture that will be faded
	/// </summary>
	private GUITexture texture;
	
	/// <summary>
	/// Time elapsed since fade start
	/// </summary>
	private float t = 0.0F;
	
	/// <summary>
	/// Duration of fading effect
	/// </summary>
	private float duration = 1.0F;
	
	/// <summary>
	/// Set if the screen is faded before even starts displaying.
	/// Allows for smoother transitions since default fader texture is fully opaque.
	/// </summary>
	private bool startsFaded = true;
	
	#endregion
	
	#region mono methods
	
	/// <summary>
	/// Initializes the components.
	/// </summary>
	private void Start() 
	{  
		// Get GUITexture
		texture = GetComponent<GUITexture>();
		
		// Set alpha
		texture.color = new Color(0.0f, 0.0f, 0.0f, startsFaded ? 1.0f : 0.0f);
		
		// Enable our GUITexture
		texture.enabled = startsFaded;
	
		// Disable script - waiting for fade effect
		enabled = false;
	}
	
	/// <summary>
	/// Updates the fade effect.
	/// </summary>
	private void Update() 
	{
		//Increase counter with respects to deltaTime
		t += Time.deltaTime / duration;
		
		// Evaluate our Animation Curve Float
		float animeCurveFloatNewAlpha = fadeCurve.Evaluate(t);
		
		// Set alpha
		texture.color = new Color(0.0f, 0.0f, 0.0f, animeCurveFloatNewAlpha);
		
		// If fading is done, disable texture and itself
		if (t >= 1) 
		{  
			// Disable the script.
			enabled = false;
			
			// Disable our GUITexture
			texture.enabled = (animeCurveFloatNewAlpha > 0);
		}
	}
	
	#endregion
	
	#region public methods
	
	/// <summary>
	/// Fades out the fader texture.
	/// </summary>
	/// <param name="duration">
	/// Duration of the fading effect.
	/// </param>
	public void Fade(float duration) 
	{
		// Set duration
		this.duration = duration;

		// Reset counter
		t = 0.0F;

		// Enable our GUITexture
		texture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
		// Update now runs with t growing by deltaTime / duration, so a duration of 2 reaches t = 1
		// after about two seconds. Then the script disables itself, and the texture stays on only
		// if the curve's last alpha is above 0.
		texture.enabled = true;

		// Enable this script.
		enabled = true;
	}
	
	#endregion
}
