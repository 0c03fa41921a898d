/*
 * A do-nothing ISceneService that Services installs when null is registered, so scene loads and
 * fades are ignored and SceneExitting stays false.
 */
using UnityEngine;

public class SceneServiceNull : ISceneService {

    private SceneServiceNull() {}

    public static SceneServiceNull Create() {
        return new SceneServiceNull();
    }

    public void LoadSceneWithFade(string nextSceneName, float duration) {}

    public void StandardLoadScene(string nextSceneName) {}

    public void FadeInScene(float duration) {}

    public void FadeOutScene(float duration) {}

    public bool SceneExitting { get { return false; } }
}
