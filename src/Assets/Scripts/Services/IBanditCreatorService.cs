/*
 * Turns a given prefab GameObject into a Bandit and returns it.
 */
using UnityEngine;

public interface IBanditCreatorService {

    Bandit CreateBandit(GameObject prefab);
}
