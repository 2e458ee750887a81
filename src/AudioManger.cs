using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the game's sounds and music by name. There are no clips here: it keeps what is playing
/// (the music and the sounds started and not stopped) as state.
/// </summary>
public class AudioManger : MonoBehaviour
{
    public static AudioManger Instance;

    public enum SoundName
    {
        BigHit,
        Blink,
        ButtonClick,
        CallHuLu,
        CallRole,
        CashMachine,
        CloseBtClick,
        CountDown,
        EyuHit,
        FireBall,
        FireCracker,
        FireWork,
        GetAircraft,
        GetCoin,
        GetGift,
        GetLove,
        GetMagnet,
        GetShield,
        GuideFirstLevelUp,
        GuidePet,
        GuideSecondGame,
        HandKingHit,
        HighJump,
        LaunchFire,
        LevelUp,
        LevelUp5,
        OpenSkill,
        Shoot,
        SpeedUp,
        Star,
        Win,
        WoodBox,
    }

    public enum MusicName
    {
        SpaceMusic,
    }

    /// <summary>
    /// The music playing now; empty when none.
    /// </summary>
    public string curMusic;

    /// <summary>
    /// Sounds started and not stopped since.
    /// </summary>
    public List<string> playingSounds = new List<string>();

    private void Awake()
    {
        Instance = this;
    }

    public void PlaySound(SoundName soundName)
    {
        PlaySoundByName(soundName.ToString());
    }

    public void PlaySoundByName(string soundName)
    {
        if (!playingSounds.Contains(soundName))
        {
            playingSounds.Add(soundName);
        }
    }

    public void StopSound(SoundName soundName)
    {
        StopSoundByName(soundName.ToString());
    }

    public void StopSoundByName(string soundName)
    {
        playingSounds.Remove(soundName);
    }

    public void PlayMusic(MusicName musicName)
    {
        PlayMusicByName(musicName.ToString());
    }

    public void PlayMusicByName(string musicName)
    {
        curMusic = musicName;
    }
}
