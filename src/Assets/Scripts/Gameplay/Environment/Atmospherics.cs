using System.Collections;
using UnityEngine;

public class Atmospherics : MonoBehaviour {

    public ParticleSystem atmosphericsPrefab;

    public string soundName = "rain";
    public float soundDuration = 20;

    public float phaseDelay = 30; // t0 - how long to wait at the beginning of the level
    public float frequency = 120; // Tinterval - at every [frequency] second the weather effect starts

    Timer timerFrequency;
    Timer timerSound;

    void Start()
    {
        timerFrequency = new Timer();
        timerFrequency.Time = frequency;
        timerFrequency.AutoOff = false;
        timerFrequency.TimeIsUpEvent += StartAtmospherics;
        timerFrequency.Active = true;
        // The first effect comes after phaseDelay rather than frequency. Later ones repeat every
        // frequency seconds.
        if (phaseDelay > 0) timerFrequency.LoadRemainingTime(phaseDelay);

        timerSound = new Timer();
        timerSound.Time = soundDuration;
        timerSound.AutoOff = true;
        timerSound.TimeIsUpEvent += StopSound;
        timerSound.Active = false;
    }

    void Update()
    {
        timerFrequency.Update(Services.Clock.tpf);
        // The sound length runs on Unity frame time, while the effect interval runs on
        // Services.Clock.
        timerSound.Update(Time.deltaTime);
    }

    void StartAtmospherics()
    {
        StartCoroutine(StartAtmosphericsCoroutine());
    }

    IEnumerator StartAtmosphericsCoroutine()
    {
        PoolManager.Pools["Particles"].Spawn(atmosphericsPrefab, this.transform.position, this.transform.rotation);
        // With an empty soundName only the particles spawn, and the stop timer never starts.
        if (!string.IsNullOrEmpty(soundName))
        {
            yield return new WaitForSeconds(4); // A felhő előfordulása és a villámlás hangja közös idővonalra kerül, tehát ezt le kell hozzá igazítani
            AudioController.Play(soundName, 1f, 0f, 0f);
            timerSound.Active = true;
        }
    }

    void StopSound()
    {
        AudioController.Stop(soundName);
    }
}
