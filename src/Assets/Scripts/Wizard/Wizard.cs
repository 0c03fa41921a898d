/*
 * A scene-wide singleton that gathers the spell components among its children at Start. It casts
 * and looks up spells by type and can cancel all of them. Lookup is a linear scan that returns the
 * first spell with a matching type, or null when none matches.
 */
using UnityEngine;

public class Wizard : MonoBehaviour {
  
    private static Wizard instance;
    public static Wizard Instance {
        get { return instance; }
    }

    private AbstractSpell[] spells;

    private void Awake() {
        if (instance == null) {
            instance = this;
        } else {
            // A second Wizard only logs an error; it stays alive, and Instance keeps pointing to
            // the first one.
            Debug.LogError("There can NOT be more than one Wizard in the scene!");
        }
    }

    private void OnDestroy() {
        instance = null;
    }

    private void Start() {
        // Without an argument, GetComponentsInChildren skips inactive objects, so spells on
        // inactive children are not collected.
        spells = GetComponentsInChildren<AbstractSpell>();
    }

    public AbstractSpell CastSpell(SPELL_TYPE type) {
        AbstractSpell spell = GetSpell(type);
        spell.CastSpell();

        return spell;
    }

    public AbstractSpell GetSpell(SPELL_TYPE type) {
        foreach (var spell in spells) {
            // If two spells share a type, the first one found in the child order wins.
            if (spell.SpellType == type) {
                return spell;
            }
        }
        return null;
    }

    /// <summary>
    /// Instantaneous spells ignore cancellation, while durative spells remove their effect only if
    /// they are active.
    /// </summary>
    public void CancelAllSpellEffects() {
        foreach (var spell in spells) {
            spell.CancelSpell();
        }
    }
}
