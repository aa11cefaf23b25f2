using UnityEngine;

/// <summary>
/// Plays the music; it lives across scenes.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance;

    #region Variables
    public AudioSource musicSource;
    /// <summary>
    /// One clip per SoundTypes value, in its order.
    /// </summary>
    public AudioClip[] musicClips;
    #endregion

    private void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void PlayMusic(SoundTypes soundType)
    {
        musicSource.clip = musicClips[(int)soundType];
        musicSource.Play();
    }
}
