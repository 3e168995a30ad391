using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// The game's sounds and vibration, honouring the settings SettingsPopup saves (1 on, else off).
/// There is no audio device or vibrator here: Played records each sound played and each vibration ("Vibrate").
/// </summary>
public class SoundManager : MonoBehaviour
{
    static SoundManager Instance;
    public List<string> Played = new List<string>();

    public static SoundManager instance
    {
        get
        {
            if (Instance == null)
            {
                Instance = new GameObject("SoundManager").AddComponent<SoundManager>();
                DontDestroyOnLoad(Instance.gameObject);
            }
            return Instance;
        }
    }

    void Play(string Clip)
    {
        if (PlayerConfig.GetSoundata() == 1)
            Played.Add(Clip);
    }

    public void StartAudioClickSound() { Play("Click"); }
    public void playButtonClick() { Play("Click"); }
    public void StartAudioTimeUpSound() { Play("TimeUp"); }
    public void StartAudioSideShowAcDcSound() { Play("SideShowAcDc"); }
    public void StartAudioChipCollectSound() { Play("ChipCollect"); }
    public void StartAudioTurnCoinSound() { Play("TurnCoin"); }
    public void StartAudioMyPackSound() { Play("MyPack"); }
    public void StartAudioSimpleShowSound() { Play("SimpleShow"); }
    public void StartAudioHammerSound() { Play("Hammer"); }

    public void vibrate()
    {
        if (PlayerConfig.GetVibrationData() == 1)
            Played.Add("Vibrate");
    }
}
