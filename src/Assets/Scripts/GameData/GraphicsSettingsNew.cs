/*
 * Picks and applies the screen resolution for fullscreen or windowed play. Awake records the
 * desktop resolution and the largest supported resolution close to 4:3, capped by limitSquareW/H.
 * ApplySettings then uses the desktop size for fullscreen or that capped 4:3 size for a window.
 * After a windowed change it checks again two seconds later.
 */
using UnityEngine;
using System.Collections;

public class GraphicsSettingsNew : MonoBehaviour {

static private GraphicsSettingsNew instance = null; 
    /// <summary>
    /// Finds the scene's instance on first use and caches it; if there is none, it logs an error
    /// and returns null.
    /// </summary>
    static public GraphicsSettingsNew GetInstance()
    {
        if(instance == null){
            instance = (GraphicsSettingsNew)FindObjectOfType(typeof(GraphicsSettingsNew));
            if(instance == null){
                Debug.LogError("No GraphicsSettingsNew found!");
            }
        }
        return instance;
    }
   
	private int actualSquareW;
	private int actualSquareH;
	private int desktopW;
	private int desktopH;
	
	
	public int limitSquareW = 1024;
	public int limitSquareH = 768;
	
	private float epsilon = 0.05f;
	private float square = 4f/3f;
	
	private int maxSquareW = -1;
	private int maxSquareH = -1;
	
    private void Awake()
    {	
		foreach(Resolution res in Screen.resolutions){
			float ratio = (float)res.width/(float)res.height;
			// A mode counts as 4:3 when its ratio is within 0.05 of 1.333: 1280x960 qualifies,
			// 1280x1024 (1.25) does not.
			if(Mathf.Abs(ratio-square)<epsilon && maxSquareW < res.width){
				maxSquareW = res.width;
				maxSquareH = res.height;
			}
		}
		// A value of -1 means no 4:3 mode was found, so the inspector limits apply; otherwise a
		// 1600x1200 maximum is capped to 1024x768.
		actualSquareW = maxSquareW < 0 ? limitSquareW : Mathf.Min(maxSquareW,limitSquareW);
		actualSquareH = maxSquareH < 0 ? limitSquareH : Mathf.Min(maxSquareH,limitSquareH);
		desktopW = Screen.currentResolution.width;
		desktopH = Screen.currentResolution.height;
    }
    
    /// <summary>
    /// Applies the settings.
    /// </summary>
    public void ApplySettings(){
    	if(Settings.Instance.Fullscreen){
			ApplyFullscreenSettings();
		} else {
			ApplyWindowedSettings();
		}
    }
    
    private void ApplyFullscreenSettings() {
		if(Screen.width != desktopW || Screen.height != desktopH || !Screen.fullScreen){
			 Screen.SetResolution (desktopW,desktopH,true);
		}
	}
	
	private void ApplyWindowedSettings() {
		// SetResolution runs only on a mismatch, so the two-second recheck loop ends once the
		// window matches.
		if(Screen.width != actualSquareW || Screen.height != actualSquareH || Screen.fullScreen){
			Screen.SetResolution (actualSquareW,actualSquareH,false);
			
			StartCoroutine(CheckWindowMode());
		}
	}
	
	private IEnumerator CheckWindowMode() {
		yield return new WaitForSeconds(2.0f);
		ApplySettings();
	}
}
