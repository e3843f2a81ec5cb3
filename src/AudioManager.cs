using UnityEngine;

/// <summary>
/// Plays the scene's music and its sounds, one clip per sound.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager instance = null;

    [SerializeField] private AudioSource musicSource = null;
    [SerializeField] private AudioSource soundSource = null;

    [SerializeField] private AudioClip touchStar = null;
    [SerializeField] private AudioClip fallFood = null;
    [SerializeField] private AudioClip selectHead = null;
    [SerializeField] private AudioClip dianhan = null;

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Plays the music again from its start.
    /// </summary>
    public void ResetMusic()
    {
        musicSource.Stop();
        musicSource.Play();
    }

    public void PlayTouchStar()
    {
        soundSource.PlayOneShot(touchStar);
    }

    public void PlayFallFood()
    {
        soundSource.PlayOneShot(fallFood);
    }

    public void PlaySelectHead()
    {
        soundSource.PlayOneShot(selectHead);
    }

    public void PlayDianhan()
    {
        soundSource.PlayOneShot(dianhan);
    }
}
