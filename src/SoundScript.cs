/*
 * Plays background clips in random order on an object kept across scene loads. Start schedules
 * SoundSpiel every three seconds, and it starts a new random clip whenever the source is idle;
 * StopSounds halts playback and cancels the schedule.
 */
using UnityEngine;

public class SoundScript : MonoBehaviour {
    AudioClip akt_clip;
    int akt_clip_array_nr;

    public AudioClip[] SoundArray;
    public AudioSource asource;

    public bool ladenfertig = false;

    // Use this for initialization
    void Start() {
        DontDestroyOnLoad(gameObject);
        StarteSound();
    }

    public void StarteSound() {
        ladenfertig = false;
        akt_clip_array_nr = 0;
        ladenfertig = true;
        StarteSounds();
    }

    public void StarteSounds() {
        InvokeRepeating("SoundSpiel", 0f, 3f);
    }

    public void StopSounds() {
        if (asource.isPlaying)
            asource.Stop();
        CancelInvoke();
    }

    AudioClip GetNewClip() {
        // Up to four redraws try to avoid the last index, so a repeat is still possible and with a
        // single clip it always repeats; SoundArray needs at least one entry.
        int rand = Random.Range(0, SoundArray.Length);
        if (rand == akt_clip_array_nr)
            rand = Random.Range(0, SoundArray.Length);

        if (rand == akt_clip_array_nr)
            rand = Random.Range(0, SoundArray.Length);

        if (rand == akt_clip_array_nr)
            rand = Random.Range(0, SoundArray.Length);

        if (rand == akt_clip_array_nr)
            rand = Random.Range(0, SoundArray.Length);

        akt_clip_array_nr = rand;

        return SoundArray[rand];
    }

    /**
     * Hier wird die Funktion SoundSpiel aufgerufen zyklisch
     * */
    void SoundSpiel() {
        if (akt_clip == null) {
            // Setting the last index to -1 on the first call lets any clip be chosen without a
            // redraw.
            akt_clip_array_nr = -1;
            akt_clip = GetNewClip();
            asource.clip = akt_clip;
            asource.Play();
        } else if (!asource.isPlaying) {
            akt_clip = GetNewClip();
            asource.clip = akt_clip;
            asource.Play();
        }
    }

}
