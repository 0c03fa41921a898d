using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Work audible request source. This plays some audio items while 
/// the worker tasks.
/// </summary>
public class WorkAudibleRequestSource : MonoBehaviour
{
    //***Fields***
    public bool moreSoundsWithMoreWorkers = true;
    public string audioItemName;
    private int soundCreated = 0;
    private IList<PoolableReference<AudioObject>> audioRefs;

    //***Methods***
    private void Start()
    {
        audioRefs = new List<PoolableReference<AudioObject>>();
        soundCreated = 0;
    }

    private void StartAudio()
    {
        // With moreSoundsWithMoreWorkers off, only one sound is played at a time; otherwise each
        // task start adds another sound.
        if (moreSoundsWithMoreWorkers || soundCreated == 0)
        {
            AudioObject aObj = AudioController.Play(audioItemName, 1.0F, 0.0F, 0.0F);
            if (aObj != null)
            {
                // The completion callback starts a new sound, so audio keeps looping while work
                // goes on.
                aObj.completelyPlayedDelegate = AudioObjectCompletelyPlayed;
                audioRefs.Add(new PoolableReference<AudioObject>(aObj));
                // soundCreated counts live sounds: it rises here and falls on stop or completion.
                soundCreated++;
            }
            else 
            {
                Debug.LogWarning("No sound created! AudioItem name: " + audioItemName);
            }
        }
    }
    
    #region stop audio
    private void StopAllAudio()
    {
        // Fades are staggered: the first sound fades over 0.3s, the next over 0.7s, then 1.1s, so
        // they die out one after another.
        float fadeOutSum = 0.3f;
        float fadeOutStep = 0.4f;
        
        // remove this instance from all audio objects
        // and stop them
        foreach (var audioRef in audioRefs)
        {
            // grab reference
            var aObj = audioRef.Get();
            // References that no longer resolve are skipped and do not change the counter.
            if (aObj != null)
            {
                // remove stop listener
                aObj.completelyPlayedDelegate = null;
                // decrement counter
                soundCreated--;
                // stop it
                aObj.Stop(fadeOutSum);
                fadeOutSum += fadeOutStep;
            }
        }
        audioRefs.Clear();
    }

    /// <summary>
    /// Stops one audio after 0.4 seconds of fade out.
    /// </summary>
    private void StopOneAudio()
    {
        PoolableReference<AudioObject> removeRef = null;
        // remove this instance from all audio objects
        // and stop them
        foreach (var audioRef in audioRefs)
        {
            // grab reference
            var aObj = audioRef.Get();
            if (aObj != null)
            {
                // remove stop listener
                aObj.completelyPlayedDelegate = null;
                // decrement counter
                soundCreated--;
                // stop it
                aObj.Stop(0.4f);
                // then remove it
                removeRef = audioRef;
                // Only the first live sound is stopped; one cancelled worker removes one sound.
                break;
            }
        }

        if (removeRef != null) audioRefs.Remove(removeRef);
    }
    #endregion

    /// <summary>
    /// Raises the task started event.
    /// </summary>
    private void OnTaskStarted()
    {
        StartAudio();
    }

    /// <summary>
    /// Raises the task done event.
    /// </summary>
    private void OnTaskDone()
    {
        StopAllAudio();
    }

    private void WorkingWorkerCancelledMessage()
    {
        StopOneAudio();
    }

    private void WorkCancelledMessage()
    {
        StopAllAudio();
    }

    private void WorkFinishedMessage()
    {
        StopAllAudio();
    }

    private void AudioObjectCompletelyPlayed(AudioObject aObj)
    {
        aObj.completelyPlayedDelegate = null;
        // The counter drops before StartAudio so that in single-sound mode the zero check lets the
        // replacement sound start.
        soundCreated--;

        StartAudio();
    }
}
