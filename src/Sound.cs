using UnityEngine;

/// <summary>
/// Plays the game's sounds by clip name from Resources/Sound: one looping music source and one for
/// effects. Music plays only while GameData.IsMusicOn, effects only while IsSoundOn.
/// </summary>
public class Sound : MonoBehaviour
{
    public static Sound Instance;
    private AudioSource music;
    private AudioSource effect;

    void Awake()
    {
        Instance = this;
        music = gameObject.AddComponent<AudioSource>();
        music.loop = true;
        effect = gameObject.AddComponent<AudioSource>();
    }

    public void PlayAudioByName(string name)
    {
        if (GameData.Instance.IsSoundOn)
        {
            effect.PlayOneShot(Resources.Load<AudioClip>("Sound/" + name));
        }
    }

    public void PlayMusicByName(string name)
    {
        music.clip = Resources.Load<AudioClip>("Sound/" + name);
        if (GameData.Instance.IsMusicOn)
        {
            music.Play();
        }
        else
        {
            music.Stop();
        }
    }
}
