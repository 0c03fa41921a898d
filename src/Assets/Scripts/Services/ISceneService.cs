/// <summary>
/// Loads scenes plainly or with a fade, fades in and out, and reports a scene exit.
/// </summary>
public interface ISceneService {

    void LoadSceneWithFade(string nextSceneName, float duration);

    void StandardLoadScene(string nextSceneName);

    void FadeInScene(float duration);

    void FadeOutScene(float duration);

    bool SceneExitting { get; }
}
