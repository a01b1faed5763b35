using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The settings panel (UICalledManager.CallSettings): turns the music and the sound effects on and
/// off (GameData.IsMusicOn, IsSoundOn, which Sound honours) and saves the choice.
/// </summary>
public class UI_Setting : MonoBehaviour
{
    public Text musicText;
    public Text soundText;

    void Start()
    {
        Show();
    }

    public void Music()
    {
        GameData.Instance.IsMusicOn = !GameData.Instance.IsMusicOn;
        GameData.Instance.WriteMusicAndSound();
        Sound.Instance.PlayMusicByName("open");
        Show();
    }

    public void SoundEffect()
    {
        GameData.Instance.IsSoundOn = !GameData.Instance.IsSoundOn;
        GameData.Instance.WriteMusicAndSound();
        Show();
    }

    private void Show()
    {
        musicText.text = GameData.Instance.IsMusicOn ? "开" : "关";
        soundText.text = GameData.Instance.IsSoundOn ? "开" : "关";
    }

    public void Back()
    {
        Sound.Instance.PlayAudioByName("10");
        UICalledManager.Instance.OpenUIID = -1;
        AndroidTouch.Instance.IsCanControol = true;
        FullScreenMaskManager.Instance.Hide();
        UI_MainMenu.Instance.Task1();
        Destroy(gameObject);
    }
}
