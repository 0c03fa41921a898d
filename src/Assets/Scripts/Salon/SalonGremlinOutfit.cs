/*
 * Dresses a gremlin in the salon gear the player chose: a head piece and left and right shoulder
 * pieces spawned from the worker pool onto attachment points, plus a skin material. Every dressing
 * pass strips the old pieces first, so repeated passes never stack them. The gremlin is re-dressed
 * on the gear-changed notification, on its first Start, on pool spawn and on re-enable, and
 * stripped on disable or despawn. The piece in the slot that was equipped last gets a message it
 * may ignore.
 */
using UnityEngine;

public class SalonGremlinOutfit : MonoBehaviour 
{
	SpawnPool pool;
	private SpawnPool Pool
	{
		get
		{
			if (pool == null)
			{
				// Looked up on first use and cached afterwards.
				pool = PoolManager.Pools["Workers"];
			}
			return pool;
		}
	}

	/// <summary>
	/// The name of the message sent to the freshly equipped piece; a piece without a receiver is
	/// fine.
	/// </summary>
	private string lastlyEquippedMethodName = "GearLastlyEquipped";
		
	public Transform headAttachmentPoint;
	public Transform shoulderLeftAttachmentPoint;
	public Transform shoulderRightAttachmentPoint;
	public SkinnedMeshRenderer skinRenderer;
	
	// Head helms
	public Transform HeadFlowerPrefab;
	public Transform HeadLavaPrefab;
	public Transform HeadLeafPrefab;
	public Transform HeadPeonPrefab;
	Transform headObject;
	
	// Shoulders
	public Transform ShoulderLeftFlowerPrefab;
	public Transform ShoulderRightFlowerPrefab;
	public Transform ShoulderLeftLavaPrefab;
	public Transform ShoulderRightLavaPrefab;
	public Transform ShoulderLeftLeafPrefab;
	public Transform ShoulderRightLeafPrefab;
	public Transform ShoulderLeftPeonPrefab;
	public Transform ShoulderRightPeonPrefab;
	Transform shoulderLeftObject;
	Transform shoulderRightObject;
	
	// Skins
	public Material SkinA;
	public Material SkinB;
	public Material SkinC;
	public Material SkinD;
	
	void OnEnable()
	{
		NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "SalonGremlinGearChanged");
		// The flag stays false until Start or OnSpawned has run, so an enable before Start skips
		// dressing and leaves it to Start.
		if (initCustomization)
		{
			CustomizeGremlin();
		}
	}
	
	void OnDisable()
	{
		NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "SalonGremlinGearChanged");
		StripGremlin();
	}
	
	void SalonGremlinGearChanged(NotificationCenter.Notification n)
	{
		CustomizeGremlin();
	}
	
	/// <summary>
	/// Set once the gremlin has been dressed the first time; from then on every enable dresses it
	/// again.
	/// </summary>
	private bool initCustomization = false;
	void Start()
	{
		if (!initCustomization)
		{
			initCustomization = true;
			CustomizeGremlin();
		}
	}
	
	void OnSpawned()
	{
		initCustomization = true;
		// Dressing twice, here and in OnEnable, does no harm because each pass strips first.
		CustomizeGremlin();
	}

	void OnDespawned()
	{
		StripGremlin();
	}
	
	void CustomizeGremlin()
	{
		CustomizeHead();
		CustomizeShoulders();
		CustomizeSkin();
	}
	
	
	void CustomizeHead()
	{
		StripHead();

		// NONE and unknown values give null, which leaves the head bare.
		Transform t = GetHeadPrefab(Player.Instance.SalonGremlinHead);
		if (t != null)
		{
			headObject = Pool.Spawn(t);
			headObject.parent = headAttachmentPoint;
			headObject.localPosition = Vector3.zero;
			headObject.localRotation = Quaternion.identity;
			// Zero local position and rotation and unit scale make the piece sit exactly on its
			// attachment point.
			headObject.localScale = Vector3.one;
			
			if (Player.Instance.LastlyEquipped == SALON_EQUIP_TYPE.GREMLIN_HEAD)
			{
				headObject.SendMessage(lastlyEquippedMethodName, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	void CustomizeShoulders()
	{
		StripShoulders();

		Transform t = GetShoulderLeftPrefab(Player.Instance.SalonGremlinShoulders);
		if (t != null)
		{
			shoulderLeftObject = Pool.Spawn(t);
			shoulderLeftObject.parent = shoulderLeftAttachmentPoint;
			shoulderLeftObject.localPosition = Vector3.zero;
			shoulderLeftObject.localRotation = Quaternion.identity;
			shoulderLeftObject.localScale = Vector3.one;
			
			if (Player.Instance.LastlyEquipped == SALON_EQUIP_TYPE.GREMLIN_SHOULDERS)
			{
				shoulderLeftObject.SendMessage(lastlyEquippedMethodName, SendMessageOptions.DontRequireReceiver);
			}
		}
		
		// Both sides use the same shoulder choice, but each side is spawned and marked on its own,
		// so a missing prefab on one side does not block the other.
		t = GetShoulderRightPrefab(Player.Instance.SalonGremlinShoulders);
		if (t != null)
		{
			shoulderRightObject = Pool.Spawn(t);
			shoulderRightObject.parent = shoulderRightAttachmentPoint;
			shoulderRightObject.localPosition = Vector3.zero;
			shoulderRightObject.localRotation = Quaternion.identity;
			shoulderRightObject.localScale = Vector3.one;
			
			if (Player.Instance.LastlyEquipped == SALON_EQUIP_TYPE.GREMLIN_SHOULDERS)
			{
				shoulderRightObject.SendMessage(lastlyEquippedMethodName, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	void CustomizeSkin()
	{
		// The skin is swapped rather than stripped, and it is never left empty because unknown
		// values fall back to SkinA.
		skinRenderer.material = GetSkin(Player.Instance.SalonGremlinSkin);
		
		if (Player.Instance.LastlyEquipped == SALON_EQUIP_TYPE.GREMLIN_SKIN)
		{
			skinRenderer.SendMessage(lastlyEquippedMethodName, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	
	void StripGremlin()
	{
		StripHead();
		StripShoulders();
	}
	
	void StripHead()
	{
		if (headObject != null)
		{
			// Reparented to the pool's group before despawning, so it no longer hangs under the
			// gremlin's attachment point.
			headObject.parent = Pool.group;
			// The spawn check skips despawning a piece the pool no longer counts as spawned; the
			// reference is cleared in either case.
			if (Pool.IsSpawned(headObject))
			{
				Pool.Despawn(headObject);
			}
			headObject = null;
		}
	}
	
	void StripShoulders()
	{
		if (shoulderLeftObject != null)
		{
			shoulderLeftObject.parent = Pool.group;
			if (Pool.IsSpawned(shoulderLeftObject))
			{
				Pool.Despawn(shoulderLeftObject);
			}
			shoulderLeftObject = null;
		}
		
		if (shoulderRightObject != null)
		{
			shoulderRightObject.parent = Pool.group;
			if (Pool.IsSpawned(shoulderRightObject))
			{
				Pool.Despawn(shoulderRightObject);
			}
			shoulderRightObject = null;
		}
	}
	
	
	private Transform GetHeadPrefab(SALON_GREMLIN_HEAD head)
	{
		switch (head)
		{
			case SALON_GREMLIN_HEAD.NONE:
				return null;
				
			case SALON_GREMLIN_HEAD.HELM_FLOWER:
				return HeadFlowerPrefab;
				
			case SALON_GREMLIN_HEAD.HELM_LAVA:
				return HeadLavaPrefab;
				
			case SALON_GREMLIN_HEAD.HELM_LEAF:
				return HeadLeafPrefab;
				
			case SALON_GREMLIN_HEAD.HELM_PEON:
				return HeadPeonPrefab;	
				
			default:
				Debug.LogWarning("Unknown SALON_GREMLIN_HEAD: " + head.ToString());
				return null;
		}
	}
	
	private Transform GetShoulderLeftPrefab(SALON_GREMLIN_SHOULDERS shoulders)
	{
		switch (shoulders)
		{
			case SALON_GREMLIN_SHOULDERS.NONE:
				return null;
				
			case SALON_GREMLIN_SHOULDERS.SHOULDERS_FLOWER:
				return ShoulderLeftFlowerPrefab;
				
			case SALON_GREMLIN_SHOULDERS.SHOULDERS_LAVA:
				return ShoulderLeftLavaPrefab;
				
			case SALON_GREMLIN_SHOULDERS.SHOULDERS_LEAF:
				return ShoulderLeftLeafPrefab;
				
			case SALON_GREMLIN_SHOULDERS.SHOULDERS_PEON:
				return ShoulderLeftPeonPrefab;	
				
			default:
				Debug.LogWarning("Unknown SALON_GREMLIN_SHOULDERS: " + shoulders.ToString());
				return null;
		}
	}
	
	private Transform GetShoulderRightPrefab(SALON_GREMLIN_SHOULDERS shoulders)
	{
		switch (shoulders)
		{
			case SALON_GREMLIN_SHOULDERS.NONE:
				return null;
				
			case SALON_GREMLIN_SHOULDERS.SHOULDERS_FLOWER:
				return ShoulderRightFlowerPrefab;
				
			case SALON_GREMLIN_SHOULDERS.SHOULDERS_LAVA:
				return ShoulderRightLavaPrefab;
				
			case SALON_GREMLIN_SHOULDERS.SHOULDERS_LEAF:
				return ShoulderRightLeafPrefab;
				
			case SALON_GREMLIN_SHOULDERS.SHOULDERS_PEON:
				return ShoulderRightPeonPrefab;	
				
			default:
				Debug.LogWarning("Unknown SALON_GREMLIN_SHOULDERS: " + shoulders.ToString());
				return null;
		}
	}
	
	
	
	private Material GetSkin(SALON_GREMLIN_SKIN skin)
	{
		switch (skin)
		{
			case SALON_GREMLIN_SKIN.SKIN_A:
				return SkinA;
				
			case SALON_GREMLIN_SKIN.SKIN_B:
				return SkinB;
				
			case SALON_GREMLIN_SKIN.SKIN_C:
				return SkinC;
				
			case SALON_GREMLIN_SKIN.SKIN_D:
				return SkinD;
				
			default:
				Debug.LogWarning("Unknown SALON_GREMLIN_SKIN: " + skin.ToString());
				return SkinA;
		}
	}
}
