/*
 * Dresses a salon troll model in the gear stored on Player.Instance: head, back and weapon pieces
 * are spawned from the "Workers" pool and parented to their attachment points, and the skin
 * material is swapped on the renderer. CustomizeTroll rebuilds every slot at once, and each slot
 * first despawns its previous piece, so it can run on the first Start, on pool spawn and on every
 * "SalonTrollGearChanged" notification. Disabling or despawning the troll returns the spawned
 * pieces to the pool.
 */
using UnityEngine;

public class SalonTrollOutfit : MonoBehaviour {
	
	public Transform headAttachmentPoint;
	public Transform backAttachmentPoint;
	public Transform weaponAttachmentPoint;
	
	public SkinnedMeshRenderer	skinRenderer;
	
	#region inspector
	public Transform HeadFlowerPrefab;
	public Transform HeadLavaPrefab;
	public Transform HeadLeafPrefab;
	public Transform HeadPeonPrefab;
	
	Transform headObject;

	public Transform BackFlowerPrefab;
	public Transform BackLavaPrefab;
	public Transform BackLeafPrefab;
	public Transform BackPeonPrefab;

	Transform backObject;
	
	public Transform WeaponFlowerPrefab;
	public Transform WeaponLavaPrefab;
	public Transform WeaponLeafPrefab;
	public Transform WeaponPeonPrefab;
	
	Transform weaponObject;
	 
	public Material SkinA;
	public Material SkinB;
	public Material SkinC;
	public Material SkinD;
	#endregion

	/// <summary>
	/// Looked up on first use, so a pool named "Workers" must be registered in PoolManager before
	/// any slot is customized or stripped.
	/// </summary>
	SpawnPool Pool {
	
		get{
		
			if(pool==null){
				pool=PoolManager.Pools["Workers"];
			}
			return pool;
		}
	}
	SpawnPool pool;

	/// <summary>
	/// Set by OnSpawned or Start, so a pooled instance already dressed in OnSpawned is not dressed
	/// a second time when Start runs.
	/// </summary>
	bool initCustomization=false;

	/// <summary>
	/// Message sent to the new piece of the slot that Player.Instance.LastlyEquipped names; the
	/// piece does not need a receiver for it.
	/// </summary>
	string	lastlyEquippedMethodName="GearLastlyEquipped";
	
	void OnEnable(){
		
		// The observer is matched to the method of the same name, SalonTrollGearChanged below.
		NotificationCenter.DefaultCenter.AddObserver(gameObject,"SalonTrollGearChanged");	
	}
	
	void OnDisable(){
		
		NotificationCenter.DefaultCenter.RemoveObserver(gameObject,"SalonTrollGearChanged");		
		// Pieces go back to the pool while the troll is disabled; re-enabling only re-registers
		// the observer, so they return on the next gear change or spawn.
		StripTroll();
	}
	
	void SalonTrollGearChanged(NotificationCenter.Notification n) {
		
		CustomizeTroll();
	}
	
	void Start() {
	
		if(!initCustomization){
			initCustomization=true;
			CustomizeTroll();
		}
			
	}
	
	void OnSpawned() {
		
		initCustomization=true;
		CustomizeTroll();
	}
	
	void OnDespawned() {
		
		StripTroll();
	}
	
	void CustomizeTroll() {
		
		CustomizeHead();
		CustomizeBack();
		CustomizeWeapon();
		CustomizeSkin();
	}
	
	/// <summary>
	/// The old head is despawned first, so at most one head piece is attached; a NONE choice gives
	/// a null prefab and leaves the slot empty.
	/// </summary>
	void CustomizeHead() {
		
		//Free old
		StripHead();
		
		//New Head
		Transform prefab=GetHeadPrefab(Player.Instance.SalonTrollHead);
			
		if(prefab!=null){
			
			//Spawn new head
			headObject = Pool.Spawn(prefab);
			// Parenting before zeroing the local transform puts the piece exactly on the
			// attachment point, whatever position, rotation or scale the pooled instance was left
			// with.
			headObject.parent = headAttachmentPoint;
			//reset local transform
			headObject.localPosition = Vector3.zero;
			headObject.localRotation = Quaternion.identity;
			headObject.localScale = Vector3.one;
			
			if(Player.Instance.LastlyEquipped==SALON_EQUIP_TYPE.TROLL_HEAD){
				
				headObject.SendMessage(lastlyEquippedMethodName, SendMessageOptions.DontRequireReceiver);		
			}
		}
	}
	
	void CustomizeBack() {
		
		//Free old
		StripBack();
		
		//New Back
		Transform prefab=GetBackPrefab(Player.Instance.SalonTrollBack);
			
		if(prefab!=null){
			
			//Spawn new back
			backObject = Pool.Spawn(prefab);
			backObject.parent = backAttachmentPoint;
			//reset local transform
			backObject.localPosition = Vector3.zero;
			backObject.localRotation = Quaternion.identity;
			backObject.localScale = Vector3.one;
			
			if(Player.Instance.LastlyEquipped==SALON_EQUIP_TYPE.TROLL_BACK){
				
				backObject.SendMessage(lastlyEquippedMethodName, SendMessageOptions.DontRequireReceiver);		
			}
		}
	}
	
	void CustomizeWeapon() {
		
		//Free old
		StripWeapon();
		
		//New Weapon
		Transform prefab=GetWeaponPrefab(Player.Instance.SalonTrollWeapon);
			
		if(prefab!=null){
			
			//Spawn new weapon
			weaponObject = Pool.Spawn(prefab);
			weaponObject.parent = weaponAttachmentPoint;
			//reset local transform
			weaponObject.localPosition = Vector3.zero;
			weaponObject.localRotation = Quaternion.identity;
			weaponObject.localScale = Vector3.one;
			
			if(Player.Instance.LastlyEquipped==SALON_EQUIP_TYPE.TROLL_WEAPON){
				
				weaponObject.SendMessage(lastlyEquippedMethodName, SendMessageOptions.DontRequireReceiver);		
			}
		}
	}
	
	/// <summary>
	/// Unlike the other slots, the skin is never stripped; the material is overwritten, and an
	/// unknown value falls back to SkinA.
	/// </summary>
	void CustomizeSkin() {
		
		//New Skin
		skinRenderer.material = GetSkin(Player.Instance.SalonTrollSkin);
		if(Player.Instance.LastlyEquipped==SALON_EQUIP_TYPE.TROLL_SKIN){
			
			skinRenderer.SendMessage(lastlyEquippedMethodName, SendMessageOptions.DontRequireReceiver);		
		}
	}
	
	void StripTroll() {
		
		StripHead();
		StripBack();
		StripWeapon();
	}
	
	void StripHead() {
		
		if (headObject != null) {
			// Moving the piece back under the pool's group detaches it from the troll; the
			// IsSpawned check skips a piece the pool no longer counts as spawned, and the
			// reference is cleared either way.
			headObject.parent = Pool.group;
			if (Pool.IsSpawned(headObject)) {
				Pool.Despawn(headObject);
			}
			headObject = null;
		}
	}
	
	void StripBack() {
		
		if (backObject != null) {
			backObject.parent = Pool.group;
			if (Pool.IsSpawned(backObject)) {
				Pool.Despawn(backObject);
			}
			backObject = null;
		}
	}
	
	void StripWeapon() {
		
		if (weaponObject != null) {
			weaponObject.parent = Pool.group;
			if (Pool.IsSpawned(weaponObject)) {
				Pool.Despawn(weaponObject);
			}
			weaponObject = null;
		}
	}
	
	/// <summary>
	/// NONE returns null quietly, while a value not listed falls through to a warning and also
	/// returns null.
	/// </summary>
	Transform GetHeadPrefab(SALON_TROLL_HEAD head) {
		
		switch(head){
		
		case SALON_TROLL_HEAD.NONE:
					return null;
		case SALON_TROLL_HEAD.HELM_FLOWER:
					return HeadFlowerPrefab;
		case SALON_TROLL_HEAD.HELM_LAVA:
					return HeadLavaPrefab;
		case SALON_TROLL_HEAD.HELM_LEAF:
					return HeadLeafPrefab;
		case SALON_TROLL_HEAD.HELM_PEON:
					return HeadPeonPrefab;
		}
		
		Debug.LogWarning("Unknown SALON_TROLL_HEAD: "+head);
		return null;
	}
	
	Transform GetBackPrefab(SALON_TROLL_BACK back) {
		
		switch(back){
		
		case SALON_TROLL_BACK.NONE:
					return null;
		case SALON_TROLL_BACK.BACK_FLOWER:
					return BackFlowerPrefab;
		case SALON_TROLL_BACK.BACK_LAVA:
					return BackLavaPrefab;
		case SALON_TROLL_BACK.BACK_LEAF:
					return BackLeafPrefab;
		case SALON_TROLL_BACK.BACK_PEON:
					return BackPeonPrefab;
		}
		
		Debug.LogWarning("Unknown SALON_TROLL_BACK: "+back);
		return null;
	}
	
	/// <summary>
	/// Only the four weapon values are listed; any other value logs a warning and returns null,
	/// leaving the weapon slot empty.
	/// </summary>
	Transform GetWeaponPrefab(SALON_TROLL_WEAPON weapon) {
		
		switch(weapon){
		
		case SALON_TROLL_WEAPON.WEAPON_FLOWER:
					return WeaponFlowerPrefab;
		case SALON_TROLL_WEAPON.WEAPON_LAVA:
					return WeaponLavaPrefab;
		case SALON_TROLL_WEAPON.WEAPON_LEAF:
					return WeaponLeafPrefab;
		case SALON_TROLL_WEAPON.WEAPON_PEON:
					return WeaponPeonPrefab;
		}
		
		Debug.LogWarning("Unknown SALON_TROLL_WEAPON: "+weapon);
		return null;
	}
	
	Material GetSkin(SALON_TROLL_SKIN skin) {
		
		switch(skin){
		
		case SALON_TROLL_SKIN.SKIN_A:
					return SkinA;
		case SALON_TROLL_SKIN.SKIN_B:
					return SkinB;
		case SALON_TROLL_SKIN.SKIN_C:
					return SkinC;
		case SALON_TROLL_SKIN.SKIN_D:
					return SkinD;
		}
		
		Debug.LogWarning("Unknown SALON_TROLL_SKIN: "+skin);
		return SkinA;
	}
}
