/*
 * Shows a text popup that returns itself to the "GuiPool" pool one second after StartTimer is
 * called, ticking its timer with GUI frame time.
 */
using UnityEngine;

public class ResourceInfoLabel : MonoBehaviour 
{
	private UILabel lbl;
	private Timer timer;

	private UILabel Label
	{
		get
		{
			if( lbl == null )
			{
				lbl = GetComponentInChildren<UILabel>();
			}
			return lbl;
		}
	}
	
	private void Awake()
	{
		timer = new Timer();
		timer.Time = 1f;
		timer.AutoOff = true;
		timer.TimeIsUpEvent += TimerDone;
		timer.Active = false;
	}
	
	private void Update()
	{
		timer.Update( Services.GuiTime.tpf );
	}
	
	private void TimerDone()
	{
		// The transform is moved back under the pool's group before being despawned.
		transform.parent = PoolManager.Pools[ "GuiPool" ].group;
		PoolManager.Pools[ "GuiPool" ].Despawn( transform );
	}

	public void StartTimer()
	{
		timer.Active = true;
	}

	public void SetText( string text )
	{
		Label.text = text;
	}
}
