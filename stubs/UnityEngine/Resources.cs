// Stand-in for the Unity engine's Resources, PlayerPrefs, assets (Sprite, Texture, AudioClip),
// renderers, CanvasGroup, Gizmos and AudioSource. Art and sound that nobody registered are blank
// placeholders; nothing is drawn or heard, the state is kept so the game and host can read it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        // An unregistered Sprite, Texture or AudioClip is a blank placeholder named after the
        // path's last part; an unregistered GameObject path gives null.
        public static T Load<T>(string path) where T : Object
        {
            Object asset;
            if (assets.TryGetValue(path, out asset) && asset is T found)
            {
                return found;
            }
            Object blank = typeof(T) == typeof(Sprite) ? new Sprite()
                : typeof(T) == typeof(Texture) ? new Texture()
                : typeof(T) == typeof(AudioClip) ? (Object)new AudioClip() : null;
            if (blank == null)
            {
                return null;
            }
            blank.name = path.Substring(path.LastIndexOf('/') + 1);
            assets[path] = blank;
            return (T)blank;
        }

        /// <summary>
        /// Host-facing (stand-in only): registers an asset; a GameObject leaves the scene.
        /// </summary>
        public static void Add(string path, Object asset)
        {
            if (asset is GameObject go)
            {
                Engine.MakeAsset(go);
            }
            assets[path] = asset;
        }

        internal static void Reset()
        {
            assets.Clear();
        }
    }

    public class Sprite : Object
    {
    }

    public class Texture : Object
    {
    }

    public class AudioClip : Object
    {
        public float length = 1f;
    }

    /// <summary>
    /// Kept in one plain text file, PlayerPrefs.txt in Folder, read on first use: a line a key,
    /// "key", a tab, "i" or "s", a tab, the value.
    /// </summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> values;
        private static string folder = ".";

        /// <summary>
        /// Host-facing (stand-in only): the folder that holds PlayerPrefs.txt.
        /// </summary>
        public static string Folder
        {
            get { return folder; }
            set { folder = value; values = null; }
        }

        private static string FilePath
        {
            get { return Path.Combine(folder, "PlayerPrefs.txt"); }
        }

        private static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    if (File.Exists(FilePath))
                    {
                        foreach (string line in File.ReadAllLines(FilePath))
                        {
                            string[] parts = line.Split('\t');
                            if (parts.Length == 3)
                            {
                                values[parts[0]] = parts[1] + parts[2];
                            }
                        }
                    }
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            string v;
            return Values.TryGetValue(key, out v) && v[0] == 'i' ? int.Parse(v.Substring(1), CultureInfo.InvariantCulture) : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = "i" + value.ToString(CultureInfo.InvariantCulture);
        }

        public static string GetString(string key, string defaultValue = "")
        {
            string v;
            return Values.TryGetValue(key, out v) && v[0] == 's' ? v.Substring(1) : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = "s" + value;
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static void DeleteAll()
        {
            Values.Clear();
        }

        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> pair in Values)
            {
                lines.Add(pair.Key + "\t" + pair.Value[0] + "\t" + pair.Value.Substring(1));
            }
            Directory.CreateDirectory(folder);
            File.WriteAllLines(FilePath, lines);
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool enabled = true;
        public int sortingOrder;
    }

    public class CanvasRenderer : Component
    {
    }

    public class Canvas : Behaviour
    {
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool blocksRaycasts = true;
    }

    /// <summary>
    /// Nothing is drawn: each call is kept in Drawn, with the colour set at the time.
    /// </summary>
    public static class Gizmos
    {
        public static Color color = Color.white;
        public static readonly List<string> Drawn = new List<string>();

        public static void DrawSphere(Vector3 center, float radius)
        {
            Drawn.Add("Sphere " + center + " " + radius.ToString(CultureInfo.InvariantCulture) + " " + color);
        }

        public static void DrawWireSphere(Vector3 center, float radius)
        {
            Drawn.Add("WireSphere " + center + " " + radius.ToString(CultureInfo.InvariantCulture) + " " + color);
        }

        internal static void Reset()
        {
            color = Color.white;
            Drawn.Clear();
        }
    }

    /// <summary>
    /// Plays nothing aloud: a source is playing from Play until Stop, or for a clip that does not
    /// loop until its length has passed in unscaled time.
    /// </summary>
    public class AudioSource : Behaviour
    {
        internal static readonly List<AudioSource> playing = new List<AudioSource>();

        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public bool mute;
        private float left;

        public bool isPlaying
        {
            get { return playing.Contains(this); }
        }

        public void Play()
        {
            PlayDelayed(0);
        }

        public void PlayDelayed(float delay)
        {
            left = delay + (clip == null ? 0 : clip.length);
            if (!playing.Contains(this))
            {
                playing.Add(this);
            }
        }

        public void Stop()
        {
            playing.Remove(this);
        }

        internal static void Tick(float seconds)
        {
            foreach (AudioSource s in playing.ToArray())
            {
                s.left -= seconds;
                if (s.destroyed || (!s.loop && s.left <= 0))
                {
                    playing.Remove(s);
                }
            }
        }
    }
}
