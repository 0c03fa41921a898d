/*
 * Checks every `dieCheckFrequency` seconds, starting on the first frame, whether the particle
 * system is still alive, and destroys its object once it is not.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof(ParticleSystem))]
public class AutoDestroyParticleSystem : MonoBehaviour {

	public float dieCheckFrequency = 1f;

	private IEnumerator Start() {
		while (true) {
			if (!particleSystem.IsAlive()) {
				Destroy(gameObject);
			}
			yield return new WaitForSeconds(dieCheckFrequency);
		}
	}
}
