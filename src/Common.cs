/*
 * Static helpers shared by the scripts. Banner ads and prefab loading pass straight to WJUtils and
 * Resources, and the sound and shake switches live in PlayerPrefs. Sound keys are looked up in
 * SoundTemplate before WJSound2D plays them. An effect first mutes one source and stops another,
 * both named by its template and found through FindSource, which maps any key starting with "BGM:"
 * to the background source.
 */
using UnityEngine;

/// <summary>
/// 公共方法: 广告、预制体实例化、设置和声音
/// </summary>
public static class Common
{
    public enum AdsPosition
    {
        Top,
        Bottom,
    }

    const string soundEffectKey = "IsHaveSoundEffect";
    const string shockEffectKey = "IsHaveShockEffect";

    /// <summary>
    /// 显示横幅广告
    /// </summary>
    public static void ShowAds(AdsPosition position)
    {
        // The enum goes over as an int: Top is 0 and Bottom is 1.
        WJUtils.ShowAds((int)position);
    }

    /// <summary>
    /// 实例化Resources下的预制体到parent下
    /// </summary>
    public static GameObject InstantiateDump(string path, GameObject parent)
    {
        // parent must not be null, since its transform is read before Instantiate runs.
        return Object.Instantiate(Resources.Load<GameObject>(path), parent.transform);
    }

    #region 设置
    // 音效开关, 默认开
    public static bool IsHaveSoundEffect
    {
        get
        {
            // A missing key reads as 1, so the switch stays on until it is set; any stored value
            // other than 1 reads as off.
            return PlayerPrefs.GetInt(soundEffectKey, 1) == 1;
        }
        set
        {
            PlayerPrefs.SetInt(soundEffectKey, value ? 1 : 0);
            // Each set is written to storage at once.
            PlayerPrefs.Save();
        }
    }

    // 震动开关, 默认开
    public static bool IsHaveShockEffect
    {
        get
        {
            return PlayerPrefs.GetInt(shockEffectKey, 1) == 1;
        }
        set
        {
            PlayerPrefs.SetInt(shockEffectKey, value ? 1 : 0);
            PlayerPrefs.Save();
        }
    }
    #endregion

    #region 声音
    /// <summary>
    /// 播放背景音乐, key为SoundTemplate的key
    /// </summary>
    public static void PlayBackground(string key)
    {
        SoundTemplate sound = SoundTemplate.Tem(key);
        WJSound2D.PlayBackground(sound.Name, sound.IsLoop);
    }

    /// <summary>
    /// 播放音效: 先把MutexSoundID静音, 再停止MutexAndStopSoundID
    /// </summary>
    public static void PlaySoundEffect(string key)
    {
        // Only effects check this switch; PlayBackground plays whatever the switch is set to.
        if (!IsHaveSoundEffect)
        {
            return;
        }
        SoundTemplate sound = SoundTemplate.Tem(key);
        AudioSource mutex = FindSource(sound.MutexSoundID);
        if (mutex != null)
        {
            // The mutex source is silenced but keeps playing, unlike the source below, which is
            // stopped.
            mutex.volume = 0;
        }
        AudioSource mutexAndStop = FindSource(sound.MutexAndStopSoundID);
        if (mutexAndStop != null)
        {
            mutexAndStop.Stop();
        }
        WJSound2D.PlayEffect(sound.Name, sound.IsLoop, sound.Volume, sound.Delay);
    }

    public static bool IsPlaySoundEffect(string key)
    {
        AudioSource source = FindSource(key);
        return source != null && source.isPlaying;
    }

    public static void StopSoundEffect(string key)
    {
        AudioSource source = FindSource(key);
        if (source != null)
        {
            source.Stop();
        }
    }

    // 按模板key找音源, "BGM:"开头的是背景音乐
    static AudioSource FindSource(string key)
    {
        if (string.IsNullOrEmpty(key))
        {
            // A null or empty key gives null, so a template without mutex IDs mutes and stops
            // nothing.
            return null;
        }
        if (key.StartsWith("BGM:"))
        {
            // Any key starting with "BGM:" gives the one background source, whatever follows the
            // prefix.
            return WJSound2D.BgAudioSource;
        }
        return WJSound2D.GetEffect(SoundTemplate.Tem(key).Name);
    }
    #endregion
}
