/*
 * Holds amounts of food, wood, gold and mana plus a worker count, tagged as either a requirement
 * or a reward. Start saves the four amounts as a snapshot. Requirement containers also listen for
 * the cheaper-requirements spell notifications. When the spell starts, they scale their amounts by
 * the spell's multiplier, and when it ends, they restore the snapshot. Copy transfers the
 * serialized values from one container to another.
 */
using UnityEngine;

public class ResourceContainer : MonoBehaviour {

    /// <summary>
    /// REQUIREMENT containers react to the cheaper-requirements spell, while REWARD containers keep
    /// their amounts untouched by it.
    /// </summary>
    public enum RESOURCE_CONTAINER_TYPE {
      REQUIREMENT = 0,
      REWARD
    }

    [SerializeField]
	private RESOURCE_CONTAINER_TYPE resourceType;
    public RESOURCE_CONTAINER_TYPE ResourceType {
      get { return resourceType; }
      set { resourceType = value; }
    }

    [SerializeField]
    private int food;
    public int Food {
        get { return food; }
        set { food = value; }
    }

    [SerializeField]
    private int wood;
    public int Wood {
        get { return wood; }
        set { wood = value; }
    }

    [SerializeField]
    private int gold;
    public int Gold {
        get { return gold; }
        set { gold = value; }
    }

    [SerializeField]
    private int mana;
    public int Mana {
        get { return mana; }
        set { mana = value; }
    }

    [SerializeField]
    private int workers = 1;
    public int Workers {
      get { return workers; }
      set { workers = value; }
    }

    /// <summary>
    /// Counts how many of the four resource kinds are positive, giving 0 to 4; Workers is not
    /// counted. For example, Food 3, Wood 0, Gold 5 and Mana -1 gives 2.
    /// </summary>
    public int NonZeroResources {
      get {
        int ret = 0;
        if (Food > 0) {
            ret++;
        }
        if (Wood > 0) {
            ret++;
        }
        if (Gold > 0) {
            ret++;
        }
        if (Mana > 0) {
            ret++;
        }
        return ret;
      }
    }

    // used for restoring original resource values after spells end
    private int originalFood;
    private int originalWood;
    private int originalGold;
    private int originalMana;


    /// <summary>
    /// The snapshot is taken before any scaling, so a later restore returns to the serialized
    /// amounts rather than reduced ones.
    /// </summary>
    private void Start() {
        // store for possible restoring
        originalFood = Food;
        originalWood = Wood;
        originalGold = Gold;
        originalMana = Mana;

        if (ResourceType == RESOURCE_CONTAINER_TYPE.REQUIREMENT) {
            NotificationCenter.DefaultCenter.AddObserver(gameObject, "CheaperRequirementsSpellStarted");
            NotificationCenter.DefaultCenter.AddObserver(gameObject, "CheaperRequirementsSpellEnded");

            // A container that starts while the spell is already running missed the started
            // notification, so it applies the multiplier here instead.
            var cheaper = (CheaperRequirementsSpell)ObjectManager.Wizard.GetSpell(SPELL_TYPE.CHEAPER_REQUIREMENTS);
            if (cheaper.IsActive) {
                MultiplyResources(cheaper.priceMultiplier);
            }
        }
    }

    /// <summary>
    /// Re-subscribes after a disable, because OnDisable removes both observers.
    /// </summary>
    private void OnEnable() {
        if (ResourceType == RESOURCE_CONTAINER_TYPE.REQUIREMENT) {
            NotificationCenter.DefaultCenter.AddObserver(gameObject, "CheaperRequirementsSpellStarted");
            NotificationCenter.DefaultCenter.AddObserver(gameObject, "CheaperRequirementsSpellEnded");
        }
    }

    private void OnDisable() {
        if (ResourceType == RESOURCE_CONTAINER_TYPE.REQUIREMENT) {
            NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "CheaperRequirementsSpellStarted");
            NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "CheaperRequirementsSpellEnded");
        }
    }

    private void CheaperRequirementsSpellStarted(NotificationCenter.Notification n) {
        if (ResourceType == RESOURCE_CONTAINER_TYPE.REQUIREMENT) {
            // The notification data is the posting spell itself, so the multiplier is read from
            // whichever instance sent it.
            float mult = ((CheaperRequirementsSpell)n.Data).priceMultiplier;
            MultiplyResources(mult);
        }
    }

    /// <summary>
    /// Scales the current amounts, not the snapshot, and rounds each with Mathf.RoundToInt, which
    /// rounds halves to even. With 0.5, Food 5 gives 2.5 and becomes 2, while Food 7 gives 3.5 and
    /// becomes 4.
    /// </summary>
    private void MultiplyResources(float mult) {
        Food = Mathf.RoundToInt(Food * mult);
        Wood = Mathf.RoundToInt(Wood * mult);
        Gold = Mathf.RoundToInt(Gold * mult);
        Mana = Mathf.RoundToInt(Mana * mult);
    }

    private void CheaperRequirementsSpellEnded(NotificationCenter.Notification n) {
        if (ResourceType == RESOURCE_CONTAINER_TYPE.REQUIREMENT) {
            // Restores the Start snapshot, so any setter changes made while the spell ran are
            // overwritten.
            Food = originalFood;
            Wood = originalWood;
            Gold = originalGold;
            Mana = originalMana;
        }
    }

    /// <summary>
    /// Neither the snapshot nor the observer registration is copied; the destination takes its own
    /// snapshot in its Start, so copying after that Start leaves a later restore using the earlier
    /// values.
    /// </summary>
    public static void Copy(ResourceContainer source, ResourceContainer destination) {
      destination.ResourceType = source.ResourceType;
      destination.Food = source.Food;
      destination.Wood = source.Wood;
      destination.Gold = source.Gold;
      destination.Mana = source.Mana;
      destination.Workers = source.Workers;
    }
}
