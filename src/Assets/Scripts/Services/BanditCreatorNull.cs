/*
 * An IBanditCreatorService whose CreateBandit ignores the prefab and returns null; instances come
 * only from Create.
 */
using UnityEngine;

public class BanditCreatorNull : IBanditCreatorService {

    private BanditCreatorNull() {}

    public static IBanditCreatorService Create() {
        return new BanditCreatorNull();
    }

    public Bandit CreateBandit(GameObject prefab) {
        return null;
    }
}
