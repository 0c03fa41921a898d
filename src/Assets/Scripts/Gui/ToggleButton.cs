/*
 * Cycles among face objects, keeping one active: Init shows initFaceIndex on first use, setting
 * CurrentFaceIndex swaps faces and raises ToggledEvent, and ToggleNext wraps around and plays the
 * optional sound.
 */
using UnityEngine;

public class ToggleButton : MonoBehaviour 
{
	public GameObject[] faces;
	public int initFaceIndex;
	public string toggleSoundName = string.Empty;
	
	private bool initialized;
	
	private int currentFace = -1;
	public int CurrentFaceIndex
	{
		get { return currentFace; }
		set 
		{
			if( faces == null || value < 0 || value >= faces.Length )
			{
				Debug.LogError( "ToggleButton - Can not set CurrentFaceIndex at: " + value );
				return;
			}

			// Init runs before the swap so a set before Start still has a valid current face to
			// deactivate.
			Init();
			
			if( currentFace != value )
			{
				faces[ currentFace ].SetActive( false );
				currentFace = value;
				faces[ currentFace ].SetActive( true );
				
				if( ToggledEvent != null )
				{
					ToggledEvent( currentFace );
				}
			}
		}
	}
	
	void Start () 
	{
		Init();
	}

	private void Init()
	{
		if( initialized )
		{
			return;
		}
		
		foreach( GameObject face in faces )
		{
			face.SetActive( false );
		}
		
		currentFace = initFaceIndex;
		faces[ currentFace ].SetActive( true );
		
		initialized = true;
	}

	public void ToggleNext()
	{
		// With three faces, index 2 wraps to 0; other indices step up by one.
		if( CurrentFaceIndex == faces.Length - 1 )
		{
			CurrentFaceIndex = 0;
		}
		else
		{
			CurrentFaceIndex++;
		}
		
		if( !string.IsNullOrEmpty( toggleSoundName ) )
		{
			AudioController.Play( toggleSoundName );
		}
	}
	
	public event System.Action<int> ToggledEvent;
}
