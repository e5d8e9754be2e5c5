// Stand-in for the vendor SDK's WJUtils and WJSound2D, written from the game's calls. The native
// bridge and the ad banner are plain stand-ins: a call is logged and recorded, no ad is ever shown.
using System.Collections.Generic;
using UnityEngine;

public static class WJUtils
{
    /// <summary>
    /// Stand-in only: the native actions called so far, as (action, param).
    /// </summary>
    public static readonly List<KeyValuePair<int, string>> Actions = new List<KeyValuePair<int, string>>();

    private static bool adsVisible;

    /// <summary>
    /// Stand-in only: where the banner was last asked for.
    /// </summary>
    public static int AdsPosition { get; private set; }

    // Depth first over the children, inactive ones included.
    public static GameObject FindGameObjectByNameInAllChildren(this GameObject root, string name)
    {
        foreach (Transform child in root.transform.children)
        {
            if (child.name == name)
            {
                return child.gameObject;
            }
            GameObject found = FindGameObjectByNameInAllChildren(child.gameObject, name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    public static T FindComponent<T>(GameObject root, string name) where T : Component
    {
        GameObject found = FindGameObjectByNameInAllChildren(root, name);
        return found == null ? null : found.GetComponent<T>();
    }

    public static void CallAction_Void(int action, string param)
    {
        Debug.Log("native action " + action + " (" + param + ")");
        Actions.Add(new KeyValuePair<int, string>(action, param));
    }

    public static void ShowAds(int position)
    {
        Debug.Log("banner shown at " + position);
        adsVisible = true;
        AdsPosition = position;
    }

    public static void HideAds()
    {
        Debug.Log("banner hidden");
        adsVisible = false;
    }

    public static bool IsAdsVisible()
    {
        return adsVisible;
    }

    internal static void Reset()
    {
        Actions.Clear();
        adsVisible = false;
        AdsPosition = 0;
    }
}

/// <summary>
/// Background music and one effect source per clip name, on one object kept across scenes; clips
/// come from Resources "Sound/" + name.
/// </summary>
public static class WJSound2D
{
    private const string muteKey = "WJSound2D.MuteBackground";
    private static GameObject holder;
    private static AudioSource background;
    private static readonly Dictionary<string, AudioSource> effects = new Dictionary<string, AudioSource>();

    private static GameObject Holder
    {
        get
        {
            if (holder == null)
            {
                holder = new GameObject("WJSound2D");
                Object.DontDestroyOnLoad(holder);
                background = null;
                effects.Clear();
            }
            return holder;
        }
    }

    public static AudioSource BgAudioSource
    {
        get
        {
            if (Holder && background == null)
            {
                background = holder.AddComponent<AudioSource>();
                background.mute = MuteBackground;
            }
            return background;
        }
    }

    // Kept in PlayerPrefs; muting silences the background source.
    public static bool MuteBackground
    {
        get { return PlayerPrefs.GetInt(muteKey, 0) == 1; }
        set
        {
            PlayerPrefs.SetInt(muteKey, value ? 1 : 0);
            BgAudioSource.mute = value;
        }
    }

    public static void PlayBackground(string name, bool loop)
    {
        AudioSource source = BgAudioSource;
        AudioClip clip = Resources.Load<AudioClip>("Sound/" + name);
        source.loop = loop;
        source.mute = MuteBackground;
        if (source.clip != clip || !source.isPlaying)
        {
            source.clip = clip;
            source.Play();
        }
    }

    public static AudioSource PlayEffect(string name, bool loop, float volume, float delay)
    {
        AudioSource source = GetEffect(name);
        if (source == null)
        {
            source = Holder.AddComponent<AudioSource>();
            source.clip = Resources.Load<AudioClip>("Sound/" + name);
            effects[name] = source;
        }
        source.loop = loop;
        source.volume = volume;
        source.PlayDelayed(delay);
        return source;
    }

    public static AudioSource GetEffect(string name)
    {
        AudioSource source;
        return Holder && effects.TryGetValue(name, out source) ? source : null;
    }

    public static void StopEffect(string name)
    {
        AudioSource source = GetEffect(name);
        if (source != null)
        {
            source.Stop();
        }
    }

    public static void StopAllEffect()
    {
        foreach (AudioSource source in effects.Values)
        {
            source.Stop();
        }
    }
}
