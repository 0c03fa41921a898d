/*
 * Fades the screen with a black full-screen GUITexture whose alpha moves between 0 and 0.5, and
 * loads scenes. Start registers this object as the scene service and hides the overlay. Update
 * runs only while a fade is in progress and advances t from 0 to 1 at 1/duration per unit of GUI
 * time. LoadSceneWithFade fades out, waits, loads the level, and sets a flag so that
 * OnLevelWasLoaded fades the new scene back in. On older iOS devices fades are skipped and levels
 * load directly.
 */
using UnityEngine;
using System.Collections;

public class SceneServiceStandard : MonoBehaviour, ISceneService {

    private bool sceneExitting;
    private GUITexture texture;
    private float newSceneFadeDuration = 1f;
    private bool shouldNewSceneFadeIn;
    private float t;
    private float startAlpha;
    private float endAlpha;
    private float speed = 1f;

    /// <summary>
    /// This is false only on iOS when the device counts as old; on every other platform it is true.
    /// </summary>
    private bool FadeSupported { get { return GameUtils.iOS ? !GameUtils.IsOldDevice : true; } }

    public bool SceneExitting {
        get { return sceneExitting; }
        private set {
            sceneExitting = value;
        }
    }

    private void Start() {
        Services.RegisterSceneService(this);

        texture = GetComponent<GUITexture>();
        texture.color = new Color(0f, 0f, 0f, 0f);
        texture.enabled = false;
        // Disabling the component stops Update, so t does not advance until Fade turns it back on.
        enabled = false;

        SceneExitting = false;
    }

    public void FadeInScene(float duration) {
        // Goes from half-opaque black to clear; 0.5 is the darkest the overlay ever gets.
        Fade(0.5f, 0f, duration);
    }

    public void FadeOutScene(float duration) {
        Fade(0f, 0.5f, duration);
    }

    public void LoadSceneWithFade(string nextSceneName, float duration) {
        if (FadeSupported) {
            StartCoroutine(LoadSceneWithFadeCoroutine(nextSceneName, duration));
        } else {
            Application.LoadLevel(nextSceneName);
        }
    }

    private IEnumerator LoadSceneWithFadeCoroutine(string nextSceneName, float duration) {
        shouldNewSceneFadeIn = true;
        newSceneFadeDuration = duration;

        FadeOutScene(duration);
        // The extra 0.1 s gives the fade-out time to reach full opacity before the level changes.
        yield return new WaitForSeconds(duration + 0.1f);
        Application.LoadLevel(nextSceneName);
    }

    /// <summary>
    /// Unity calls this after a level loads; it consumes the flag set by LoadSceneWithFadeCoroutine
    /// and fades in with the same duration.
    /// </summary>
    private void OnLevelWasLoaded(int level) {
        SceneExitting = false;
        if (shouldNewSceneFadeIn) {
            shouldNewSceneFadeIn = false;
            FadeInScene(newSceneFadeDuration);
        }
    }

    private void Update() {
        // Advances by GUI time, so a paused GuiTime service stalls the fade. For example, a
        // duration of 0.75 gives a speed of about 1.33, so t reaches 1 after 0.75 GUI-seconds.
        t += Services.GuiTime.tpf * speed;
        float alpha = Mathf.Lerp(startAlpha, endAlpha, t);
        texture.color = new Color(0f, 0f, 0f, alpha);
        if (t >= 1f) {
            enabled = false;
            // After a fade-out the dark overlay stays visible; after a fade-in it is hidden.
            texture.enabled = endAlpha > 0f;
        }
    }

    private void Fade(float startValue, float endValue, float duration) {
        if (FadeSupported) {
            startAlpha = startValue;
            endAlpha = endValue;
            speed = 1f / duration;
            t = 0f;

            // The inset is recomputed on each fade so the overlay covers the current screen size.
            texture.pixelInset = new Rect(0f, 0f, Screen.width, Screen.height);
            texture.enabled = true;
            enabled = true;
        }
    }

    public void StandardLoadScene(string nextSceneName) {
        StartCoroutine(StandardLoadSceneCoroutine(nextSceneName));
    }

    /// <summary>
    /// Without fading, cleanup runs first and the load happens immediately. With fading, the 0.75 s
    /// fade-out starts, cleanup runs at 0.65 s, and the load follows at 0.85 s (0.75 + 0.1).
    /// </summary>
    private IEnumerator StandardLoadSceneCoroutine(string nextSceneName) {
        SceneExitting = true;
        if (!FadeSupported) {
            Immortals.Instance.CleanBeforeLevelLoad();
            yield return new WaitForSeconds(0.1f);
        }

        LoadSceneWithFade(nextSceneName, 0.75f);

        if (FadeSupported) {
            yield return new WaitForSeconds(0.65f);
            Immortals.Instance.CleanBeforeLevelLoad();
        }
    }
}
