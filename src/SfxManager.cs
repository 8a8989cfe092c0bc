/*
 * Plays one-shot clips through the AudioSource on its own object, which must already be there when
 * Awake caches it.
 */
using UnityEngine;

public class SfxManager : MonoBehaviour
{
    public static SfxManager instance;
    public AudioClip audio_pat;
    AudioSource source;

    void Awake() {
        instance = this;
        source = GetComponent<AudioSource>();
    }
    public void PlaySFX(AudioClip clip) {
        source.PlayOneShot(clip);
    }
}
