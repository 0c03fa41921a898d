/*
 * Caches the required Light in Awake and sets it to the inspector intensity on Start.
 */
using UnityEngine;

[RequireComponent(typeof(Light))]
public class LevelLight : MonoBehaviour {

	// light using in all levels
	private Light light;
	public float intensity = 0.9f;

	void Awake () {
		light = GetComponent<Light>();
	}

	void Start () {
		light.intensity = intensity;
	}
		
	}
