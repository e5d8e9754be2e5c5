/*
 * Holds a fixed table of eleven ColorTemplate rows keyed "1001" through "1011", each carrying
 * eleven integer fields, color1 to color11. Dic builds the shared static dictionary on first use
 * and returns it. Lis and Tem call Dic first; Tem then finds one row by the exact colon-joined
 * key, and Lis collects the rows whose key starts with the given segments. Every caller receives
 * the same dictionary and row objects, so edits made through them are shared.
 */
using System;
using System.Text;
using System.Collections.Generic;

public class ColorTemplate
{
	/// <summary>
	/// Empty until Dic runs; every public method calls Dic before reading it, so the order of the
	/// first calls does not matter.
	/// </summary>
	protected static Dictionary<string, ColorTemplate> msData = new Dictionary<string, ColorTemplate>();
	/// <summary>
	/// Set once by Dic and never cleared, so the table is built only one time.
	/// </summary>
	protected static bool msIsInit = false;

	public string key;
	/// <summary>
	/// Within each row the values fall strictly from color1 to color11, and color11 is 1 in every
	/// row. Across rows, color1 grows from 36 in row "1001" to 600 in row "1011".
	/// </summary>
	public int color1;
	public int color2;
	public int color3;
	public int color4;
	public int color5;
	public int color6;
	public int color7;
	public int color8;
	public int color9;
	public int color10;
	public int color11;

	/// <summary>
	/// Prefix search on whole segments. Each argument plus ":" forms the prefix, and each key gets
	/// ":" appended before the comparison, so Lis(1001) matches key "1001" only. No arguments
	/// return all eleven rows; no match gives an empty list rather than null.
	/// </summary>
	public static List<ColorTemplate> Lis(params object[] keys)
	{
		Dic();

		string keyStr = string.Empty;
		foreach(object key in keys)
		{
			keyStr = keyStr + key.ToString() + ":";
		}

		List<ColorTemplate> lis = new List<ColorTemplate>();

		foreach(KeyValuePair<string, ColorTemplate> pair in msData)
		{
			if((pair.Key + ":").StartsWith(keyStr))
			{
				lis.Add(pair.Value);
			}
		}

		return lis;
	}

	public static Dictionary<string, ColorTemplate> Dic()
	{
		if(!msIsInit)
		{
			// Raised before the rows are added, so every later call returns the existing table at
			// once.
			msIsInit = true;
			ColorTemplate msHelp;

			msHelp = new ColorTemplate();
			msHelp.key = "1001";
			msHelp.color1 = 36;
			msHelp.color2 = 33;
			msHelp.color3 = 31;
			msHelp.color4 = 29;
			msHelp.color5 = 26;
			msHelp.color6 = 20;
			msHelp.color7 = 15;
			msHelp.color8 = 12;
			msHelp.color9 = 9;
			msHelp.color10 = 5;
			msHelp.color11 = 1;
			// Add throws on a repeated key, so a new row needs a key not already used in this
			// block.
			msData.Add(msHelp.key, msHelp);

			msHelp = new ColorTemplate();
			msHelp.key = "1002";
			msHelp.color1 = 145;
			msHelp.color2 = 130;
			msHelp.color3 = 115;
			msHelp.color4 = 100;
			msHelp.color5 = 90;
			msHelp.color6 = 70;
			msHelp.color7 = 55;
			msHelp.color8 = 40;
			msHelp.color9 = 30;
			msHelp.color10 = 20;
			msHelp.color11 = 1;
			msData.Add(msHelp.key, msHelp);

			msHelp = new ColorTemplate();
			msHelp.key = "1003";
			msHelp.color1 = 250;
			msHelp.color2 = 220;
			msHelp.color3 = 190;
			msHelp.color4 = 170;
			msHelp.color5 = 150;
			msHelp.color6 = 120;
			msHelp.color7 = 80;
			msHelp.color8 = 60;
			msHelp.color9 = 40;
			msHelp.color10 = 20;
			msHelp.color11 = 1;
			msData.Add(msHelp.key, msHelp);

			msHelp = new ColorTemplate();
			msHelp.key = "1004";
			msHelp.color1 = 300;
			msHelp.color2 = 260;
			msHelp.color3 = 220;
			msHelp.color4 = 200;
			msHelp.color5 = 180;
			msHelp.color6 = 150;
			msHelp.color7 = 120;
			msHelp.color8 = 90;
			msHelp.color9 = 60;
			msHelp.color10 = 30;
			msHelp.color11 = 1;
			msData.Add(msHelp.key, msHelp);

			msHelp = new ColorTemplate();
			msHelp.key = "1005";
			msHelp.color1 = 340;
			msHelp.color2 = 300;
			msHelp.color3 = 270;
			msHelp.color4 = 250;
			msHelp.color5 = 210;
			msHelp.color6 = 170;
			msHelp.color7 = 145;
			msHelp.color8 = 110;
			msHelp.color9 = 80;
			msHelp.color10 = 40;
			msHelp.color11 = 1;
			msData.Add(msHelp.key, msHelp);

			msHelp = new ColorTemplate();
			msHelp.key = "1006";
			msHelp.color1 = 380;
			msHelp.color2 = 340;
			msHelp.color3 = 300;
			msHelp.color4 = 270;
			msHelp.color5 = 240;
			msHelp.color6 = 210;
			msHelp.color7 = 170;
			msHelp.color8 = 135;
			msHelp.color9 = 100;
			msHelp.color10 = 60;
			msHelp.color11 = 1;
			msData.Add(msHelp.key, msHelp);

			msHelp = new ColorTemplate();
			msHelp.key = "1007";
			msHelp.color1 = 430;
			msHelp.color2 = 380;
			msHelp.color3 = 340;
			msHelp.color4 = 300;
			msHelp.color5 = 260;
			msHelp.color6 = 220;
			msHelp.color7 = 180;
			msHelp.color8 = 145;
			msHelp.color9 = 110;
			msHelp.color10 = 70;
			msHelp.color11 = 1;
			msData.Add(msHelp.key, msHelp);

			msHelp = new ColorTemplate();
			msHelp.key = "1008";
			msHelp.color1 = 470;
			msHelp.color2 = 410;
			msHelp.color3 = 360;
			msHelp.color4 = 310;
			msHelp.color5 = 280;
			msHelp.color6 = 240;
			msHelp.color7 = 200;
			msHelp.color8 = 160;
			msHelp.color9 = 120;
			msHelp.color10 = 80;
			msHelp.color11 = 1;
			msData.Add(msHelp.key, msHelp);

			msHelp = new ColorTemplate();
			msHelp.key = "1009";
			msHelp.color1 = 530;
			msHelp.color2 = 450;
			msHelp.color3 = 400;
			msHelp.color4 = 360;
			msHelp.color5 = 325;
			msHelp.color6 = 270;
			msHelp.color7 = 230;
			msHelp.color8 = 190;
			msHelp.color9 = 150;
			msHelp.color10 = 100;
			msHelp.color11 = 1;
			msData.Add(msHelp.key, msHelp);

			msHelp = new ColorTemplate();
			msHelp.key = "1010";
			msHelp.color1 = 570;
			msHelp.color2 = 500;
			msHelp.color3 = 440;
			msHelp.color4 = 380;
			msHelp.color5 = 340;
			msHelp.color6 = 280;
			msHelp.color7 = 240;
			msHelp.color8 = 200;
			msHelp.color9 = 170;
			msHelp.color10 = 130;
			msHelp.color11 = 1;
			msData.Add(msHelp.key, msHelp);

			msHelp = new ColorTemplate();
			msHelp.key = "1011";
			msHelp.color1 = 600;
			msHelp.color2 = 535;
			msHelp.color3 = 490;
			msHelp.color4 = 440;
			msHelp.color5 = 390;
			msHelp.color6 = 310;
			msHelp.color7 = 270;
			msHelp.color8 = 230;
			msHelp.color9 = 200;
			msHelp.color10 = 150;
			msHelp.color11 = 1;
			msData.Add(msHelp.key, msHelp);
		}
		// The live dictionary itself is returned, not a copy, so edits made through it reach Lis
		// and Tem.
		return msData;
	}

	/// <summary>
	/// Exact lookup: Tem(1005) builds "1005" and returns that row, while Tem(1005, 2) builds
	/// "1005:2" and returns null. With no arguments, keys[0] throws IndexOutOfRangeException.
	/// </summary>
	public static ColorTemplate Tem(params object[] keys)
	{
		Dic();
		StringBuilder sb = new StringBuilder(keys[0].ToString());

		if(keys.Length > 1)
		{
			for(int i = 1; i < keys.Length; i++)
			{
				sb.Append(":").Append(keys[i].ToString());
			}

		}

		ColorTemplate data;
		if(msData.TryGetValue(sb.ToString(), out data))
		{
			return data;
		}
		return null;//if there is no item,then return null 
	}
}
