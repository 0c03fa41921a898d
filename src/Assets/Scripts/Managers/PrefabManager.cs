/*
 * Holds prefab Transforms assigned in the inspector, reached through ObjectManager.Prefabs; it has
 * no behaviour of its own.
 */
using UnityEngine;

public class PrefabManager : MonoBehaviour {
	public Transform worker;
	public Transform cancelWorkerGadget;
	public Transform troll;
	public Transform entangleParticles;
	public Transform rejuvenateParticles;
	public Transform tutorialArrow;
	public Transform tutorialArrowGUI;
	public Transform deadBanditMushroom;
	public Transform timeStolenPuff;
}
