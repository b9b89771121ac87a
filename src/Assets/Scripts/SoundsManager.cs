/*
 * Starts background music, then picks a one-shot from the static flags left by the previous scene.
 * Death plays if alive is false, and win plays if won is true.
 */
using UnityEngine;

public class SoundsManager : MonoBehaviour
{
    [Header("Sources")] 
    [SerializeField] private AudioSource musicSource;
    [SerializeField] private AudioSource sfxSource;
    [Header("Audio Clips")]
    [SerializeField] private AudioClip backgroundMusic;
    [SerializeField] private AudioClip deathSound;
    [SerializeField] private AudioClip winSound;

    private void Start()
    {
        musicSource.clip = backgroundMusic;
        musicSource.Play();

        if (!PlayerController.alive)
        {
            sfxSource.clip = deathSound;
            sfxSource.Play();
        }

        // Both sounds share sfxSource. If both flags are set, this clip replaces the death clip
        // and Play restarts the source with it.
        if (PlayerController.won)
        {
            sfxSource.clip = winSound;
            sfxSource.Play();
        }
    }
}
