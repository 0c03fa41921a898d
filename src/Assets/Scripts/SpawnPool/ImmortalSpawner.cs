/*
 * Instantiates the immortals prefab once per run, tracked by a static flag, and always destroys
 * its own game object.
 */
using UnityEngine;

public class ImmortalSpawner : MonoBehaviour {
    public GameObject immortalsPrefab;
    
    private static bool immortalsSpawned = false;
    
    private void Awake() {
        if(!immortalsSpawned){
            Instantiate(immortalsPrefab,Vector3.zero,Quaternion.identity);
            immortalsSpawned = true;
        }
        
        Destroy(this.gameObject);
    }
}
