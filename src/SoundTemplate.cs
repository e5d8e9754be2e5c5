/*
 * Holds a fixed table of 7 sound rows, keyed as a category and a name joined by ":", such as
 * "SFX:win". Dic fills these rows lazily into a shared static dictionary, and Lis and Tem both
 * call it first. Tem looks up one exact key, and Lis returns every row under a category prefix.
 * MutexSoundID, where set, holds a key of this same table.
 */
using System;
using System.Collections.Generic;
using System.Text;

public class SoundTemplate
{
	public string key;
	public string MutexSoundID;
	public string MutexAndStopSoundID;
	public string Name;
	public float Delay;
	public bool IsLoop;
	public float Volume;

	protected static Dictionary<string, SoundTemplate> msData = new Dictionary<string, SoundTemplate>();
	protected static bool msIsInit = false;

	/// <summary>
	/// Lis("SFX") builds "SFX:" and returns the five SFX rows. Lis("SF") builds "SF:" and returns
	/// none, since only whole segments match.
	/// </summary>
	public static List<SoundTemplate> Lis(params object[] keys)
	{
		Dic();
		string key = string.Empty;
		foreach (object k in keys)
		{
			key += k.ToString() + ":";
		}
		List<SoundTemplate> result = new List<SoundTemplate>();
		foreach (var item in msData)
		{
			if ((item.Key + ":").StartsWith(key))
			{
				result.Add(item.Value);
			}
		}

		return result;
	}

	public static Dictionary<string, SoundTemplate> Dic()
	{
		if (msIsInit == false)
		{
			msIsInit = true;

			// In every row, Name repeats the second segment of the key, Delay is 0 and Volume is
			// 1. Only "BGM:bg" sets IsLoop.
			var item0 = new SoundTemplate();
			item0.key = "Common:button";
			item0.MutexSoundID = string.Empty;
			item0.MutexAndStopSoundID = string.Empty;
			item0.Name = "button";
			item0.Delay = 0f;
			item0.IsLoop = false;
			item0.Volume = 1f;
			msData.Add(item0.key, item0);

			var item1 = new SoundTemplate();
			item1.key = "BGM:bg";
			item1.MutexSoundID = string.Empty;
			item1.MutexAndStopSoundID = string.Empty;
			item1.Name = "bg";
			item1.Delay = 0f;
			item1.IsLoop = true;
			item1.Volume = 1f;
			msData.Add(item1.key, item1);

			var item2 = new SoundTemplate();
			item2.key = "SFX:win";
			// Names the "BGM:bg" row. The "SFX:Bullet" and "SFX:rebound" rows instead name their
			// own keys.
			item2.MutexSoundID = "BGM:bg";
			item2.MutexAndStopSoundID = string.Empty;
			item2.Name = "win";
			item2.Delay = 0f;
			item2.IsLoop = false;
			item2.Volume = 1f;
			msData.Add(item2.key, item2);

			var item3 = new SoundTemplate();
			item3.key = "SFX:Blast";
			item3.MutexSoundID = string.Empty;
			item3.MutexAndStopSoundID = string.Empty;
			item3.Name = "Blast";
			item3.Delay = 0f;
			item3.IsLoop = false;
			item3.Volume = 1f;
			msData.Add(item3.key, item3);

			var item4 = new SoundTemplate();
			item4.key = "SFX:Bullet";
			item4.MutexSoundID = "SFX:Bullet";
			item4.MutexAndStopSoundID = string.Empty;
			item4.Name = "Bullet";
			item4.Delay = 0f;
			item4.IsLoop = false;
			item4.Volume = 1f;
			msData.Add(item4.key, item4);

			var item5 = new SoundTemplate();
			item5.key = "SFX:rebound";
			item5.MutexSoundID = "SFX:rebound";
			item5.MutexAndStopSoundID = string.Empty;
			item5.Name = "rebound";
			item5.Delay = 0f;
			item5.IsLoop = false;
			item5.Volume = 1f;
			msData.Add(item5.key, item5);

			var item6 = new SoundTemplate();
			item6.key = "SFX:coins";
			item6.MutexSoundID = string.Empty;
			item6.MutexAndStopSoundID = string.Empty;
			item6.Name = "coins";
			item6.Delay = 0f;
			item6.IsLoop = false;
			item6.Volume = 1f;
			msData.Add(item6.key, item6);


		}
		return msData;
	}


	/// <summary>
	/// Tem("SFX", "win") looks up "SFX:win". An unknown pair returns null, and an empty call
	/// throws.
	/// </summary>
	public static SoundTemplate Tem(params object[] keys)
	{
		Dic();

		StringBuilder sb = new StringBuilder(keys[0].ToString());

		if (keys.Length > 1)
		{
			for (int i = 1; i < keys.Length; i++)
			{
				sb.Append(":").Append(keys[i].ToString());
			}
		}


		SoundTemplate t;
		if (msData.TryGetValue(sb.ToString(), out t))
		{
			return t;
		}

		return null;
	}
}
