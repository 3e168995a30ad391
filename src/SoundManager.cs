using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// The game's sounds and vibration, honouring the settings SettingsPopup saves (1 on, else off).
/// The scene gives it its clips; it plays them through the AudioSource on its object.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager instance;
    public AudioClip ClickSound;
    public AudioClip TimeUpSound;
    public AudioClip SideShowAcDcSound;
    public AudioClip ChipCollectSound;
    public AudioClip TurnCoinSound;
    public AudioClip MyPackSound;
    public AudioClip SimpleShowSound;
    public AudioClip HammerSound;
    AudioSource Source;

    void Awake()
    {
        instance = this;
        Source = GetComponent<AudioSource>();
        DontDestroyOnLoad(gameObject);
    }

    void Play(AudioClip Clip)
    {
        if (PlayerConfig.GetSoundata() == 1)
            Source.PlayOneShot(Clip);
    }

    public void StartAudioClickSound() { Play(ClickSound); }
    public void playButtonClick() { Play(ClickSound); }
    public void StartAudioTimeUpSound() { Play(TimeUpSound); }
    public void StartAudioSideShowAcDcSound() { Play(SideShowAcDcSound); }
    public void StartAudioChipCollectSound() { Play(ChipCollectSound); }
    public void StartAudioTurnCoinSound() { Play(TurnCoinSound); }
    public void StartAudioMyPackSound() { Play(MyPackSound); }
    public void StartAudioSimpleShowSound() { Play(SimpleShowSound); }
    public void StartAudioHammerSound() { Play(HammerSound); }

    public void vibrate()
    {
        if (PlayerConfig.GetVibrationData() == 1)
            Handheld.Vibrate();
    }
}
