// Stand-in for ClockStone's Audio Toolkit: AudioController plays named items as AudioObjects
// (children of the controller), keeps the current music and the category volumes; an AudioObject
// calls completelyPlayedDelegate and goes away once its item's length has passed. Nothing is heard.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[System.Serializable]
public class AudioItem {
    public string Name;
    public string category = "Sounds";
    public float length = 1f;
    public bool loop;
}

public class AudioController : MonoBehaviour {
    public AudioItem[] items = new AudioItem[0];
    private static AudioController instance;
    private static readonly Dictionary<string, float> categoryVolumes = new Dictionary<string, float>();
    private static AudioObject music;

    private void Awake() {
        instance = this;
    }

    public static AudioObject Play(string audioID) {
        return Play(audioID, 1f, 0f, 0f);
    }

    public static AudioObject Play(string audioID, float volume, float delay, float startTime) {
        AudioItem item = instance == null ? null : instance.items.FirstOrDefault(i => i.Name == audioID);
        if (item == null) {
            Debug.LogWarning("Audio item with name '" + audioID + "' does not exist");
            return null;
        }
        GameObject go = new GameObject("AudioObject " + audioID);
        go.transform.parent = instance.transform;
        AudioObject ao = go.AddComponent<AudioObject>();
        ao.audioID = audioID;
        ao.endsAt = item.loop ? float.MaxValue : Time.realtimeSinceStartup + delay + item.length - startTime;
        return ao;
    }

    public static AudioObject PlayMusic(string audioID) {
        if (music != null) music.Stop();
        music = Play(audioID);
        if (music != null) music.endsAt = float.MaxValue;
        return music;
    }

    public static bool IsPlaying(string audioID) {
        return Object.FindObjectsOfType<AudioObject>().Any(a => a.audioID == audioID && a.IsPlaying());
    }

    public static void Stop(string audioID) {
        Stop(audioID, 0f);
    }

    public static void Stop(string audioID, float fadeOut) {
        foreach (AudioObject a in Object.FindObjectsOfType<AudioObject>().Where(a => a.audioID == audioID)) a.Stop(fadeOut);
    }

    public static void SetCategoryVolume(string name, float volume) {
        categoryVolumes[name] = volume;
    }

    public static float GetCategoryVolume(string name) {
        return categoryVolumes.TryGetValue(name, out float v) ? v : 1f;
    }
}

public class AudioObject : MonoBehaviour {
    public delegate void AudioEventDelegate(AudioObject audioObject);

    public AudioEventDelegate completelyPlayedDelegate;
    public string audioID;
    internal float endsAt;
    private bool stopped;

    public bool IsPlaying() {
        return !stopped;
    }

    public void Stop() {
        Stop(0f);
    }

    public void Stop(float fadeOut) {
        if (stopped) return;
        stopped = true;
        Destroy(gameObject, fadeOut);
    }

    private void Update() {
        if (stopped || Time.realtimeSinceStartup < endsAt) return;
        stopped = true;
        if (completelyPlayedDelegate != null) completelyPlayedDelegate(this);
        Destroy(gameObject);
    }
}

/// Holds a pooled object; Get gives null once it is gone.
public class PoolableReference<T> where T : Component {
    private readonly T target;

    public PoolableReference(T target) {
        this.target = target;
    }

    public T Get() {
        // Gives null only once the object has been destroyed; Audio Toolkit's PoolableReference
        // also gives null once the object has been despawned and reused.
        return target == null ? null : target;
    }
}
