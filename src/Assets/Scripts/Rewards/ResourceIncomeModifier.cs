/*
 * Grants a bonus for one resource type whenever a "LevelControlReward" notification carries a
 * ResourceContainer. While enabled the component observes that notification; the handler checks
 * the chosen resource in the container and, if its amount is positive, adds an extra amount to the
 * global totals. It then shows a label at this object's transform and sends a
 * "<Resource>BonusAdded" message that needs no receiver. The bonus comes on top of the base
 * reward, and this class does not add that base reward to the totals.
 */
using UnityEngine;

/// <summary>
/// Heading: Resource income modifier. It can be added or multiplied by standard level reward.
/// </summary>
public class ResourceIncomeModifier : MonoBehaviour {

    /// <summary>
    /// Only this resource type is boosted; amounts of other types in the container are ignored.
    /// </summary>
    public INGAME_RESOURCE_TYPE resource;

    /// <summary>
    /// If multiply is true, reward is multiplied by incomeMultiplier. Else it is added incomeAddition.
    /// </summary>
    public bool multiply = true;
    /// <summary>
    /// Specifies reward multiplication.
    /// </summary>
    public float incomeMultiplier = 2;
    /// <summary>
    /// Specifies reward addition.
    /// </summary>
    public int incomeAddition = 10;

    /// <summary>
    /// Observing only while enabled means a disabled modifier grants no bonus.
    /// </summary>
    void OnEnable() {
        NotificationCenter.DefaultCenter.AddObserver(gameObject, "LevelControlReward");
    }

    void OnDisable() {
        NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "LevelControlReward");
    }

    void LevelControlReward(NotificationCenter.Notification notification) {

        // Notifications whose data is null or not a ResourceContainer are ignored.
        if (notification.Data != null && notification.Data is ResourceContainer) {
            ResourceContainer container = (ResourceContainer)notification.Data;

            ApplyModifications(transform, container);
        }
    }

    private void ApplyModifications(Transform target, ResourceContainer rCont) {

        // A zero or negative base amount grants nothing, even in addition mode.
        if(rCont.Food > 0 && resource == INGAME_RESOURCE_TYPE.FOOD) {
            int actFoodReward = GetAmountToAdd(rCont.Food);
            ObjectManager.Resources.Food += actFoodReward;

			// The label shows only the bonus, not the base reward plus bonus.
			Services.GUI.ShowResourceInfoLabelAtTransform(INGAME_RESOURCE_TYPE.FOOD, actFoodReward, target);

            SendMessage("FoodBonusAdded", SendMessageOptions.DontRequireReceiver);
        }

        if(rCont.Wood > 0 && resource == INGAME_RESOURCE_TYPE.WOOD) {
            int actWoodReward = GetAmountToAdd(rCont.Wood);
            ObjectManager.Resources.Wood += actWoodReward;

			Services.GUI.ShowResourceInfoLabelAtTransform(INGAME_RESOURCE_TYPE.WOOD, actWoodReward, target);

            SendMessage("WoodBonusAdded", SendMessageOptions.DontRequireReceiver);
        }

        if(rCont.Gold > 0 && resource == INGAME_RESOURCE_TYPE.GOLD) {
            int actGoldReward = GetAmountToAdd(rCont.Gold);
            ObjectManager.Resources.Gold += actGoldReward;

			Services.GUI.ShowResourceInfoLabelAtTransform(INGAME_RESOURCE_TYPE.GOLD, actGoldReward, target);

            SendMessage("GoldBonusAdded", SendMessageOptions.DontRequireReceiver);
        }

        if(rCont.Mana > 0 && resource == INGAME_RESOURCE_TYPE.MANA) {
            int actManaReward = GetAmountToAdd(rCont.Mana);
            ObjectManager.Resources.Mana += actManaReward;

			Services.GUI.ShowResourceInfoLabelAtTransform(INGAME_RESOURCE_TYPE.MANA, actManaReward, target);

            SendMessage("ManaBonusAdded", SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// Returns only the extra amount on top of the base reward.
    /// </summary>
    private int GetAmountToAdd(int originalAmount) {
        if(multiply) {
            // The multiplier is reduced by one because the base reward is counted separately: 10
            // food with multiplier 2 adds 10, so the total doubles; with 1.5 it adds 5.
            return Mathf.RoundToInt(originalAmount * (incomeMultiplier - 1));
        } else {
            // Addition mode gives a fixed bonus no matter how large the base amount is.
            return incomeAddition;
        }
    }
}
