/*
 * Holds a fixed table of CoinTemplate rows keyed "1001" through "1091", each pairing a GetCoins
 * value with a GetCostCoins value. The table is built lazily. Dic fills the shared static
 * dictionary on its first call and returns it. Lis and Tem both call Dic first, so any of the
 * three can be the first entry point. Tem looks up one row by the exact key formed from its
 * arguments joined with ":", and Lis returns every row whose key starts with the given
 * colon-separated segments. All callers share the same dictionary and the same row objects, so a
 * change made through any returned reference is seen everywhere.
 */
using System;
using System.Text;
using System.Collections.Generic;

public class CoinTemplate
{
	/// <summary>
	/// Shared by every caller for the life of the process; it stays empty until Dic runs, which is
	/// why each public method calls Dic before reading it.
	/// </summary>
	protected static Dictionary<string, CoinTemplate> msData = new Dictionary<string, CoinTemplate>();
	/// <summary>
	/// Guards the one-time fill in Dic; it is set to true before any row is added and nothing in
	/// this class sets it back to false.
	/// </summary>
	protected static bool msIsInit = false;

	/// <summary>
	/// Lookup string for this row, also used as its dictionary key; every stored key is a single
	/// segment with no colon, so multi-segment lookups through Tem or Lis find nothing.
	/// </summary>
	public string key;
	/// <summary>
	/// Rises by exactly 10 per row in the table below, from 100 at key "1001" to 1000 at key
	/// "1091".
	/// </summary>
	public int GetCoins;
	/// <summary>
	/// Strictly increases from one row to the next, from 1 at key "1001" to 10030 at key "1091".
	/// </summary>
	public int GetCostCoins;

	/// <summary>
	/// Returns the rows whose key begins with the given segments, matched on whole segments only.
	/// Each argument is turned into text with ToString and followed by ":". Each stored key also
	/// gets a trailing ":" before the StartsWith test, so a prefix cannot stop in the middle of a
	/// segment. For example, Lis(1001) builds "1001:", which matches key "1001" (tested as "1001:")
	/// but would not match a key "10010". With no arguments the prefix is empty and every row is
	/// returned; a null argument throws when ToString is called on it.
	/// </summary>
	public static List<CoinTemplate> Lis(params object[] keys)
	{
		// Fills the table first, so a Lis call made before any other method still sees every row.
		Dic();

		string keyStr = string.Empty;
		foreach(object key in keys)
		{
			keyStr = keyStr + key.ToString() + ":";
		}

		List<CoinTemplate> lis = new List<CoinTemplate>();

		// Scans the whole table on each call. The result is a new list in the dictionary's
		// enumeration order, but the rows in it are the shared instances.
		foreach(KeyValuePair<string, CoinTemplate> pair in msData)
		{
			if((pair.Key + ":").StartsWith(keyStr))
			{
				lis.Add(pair.Value);
			}
		}

		// An empty list, never null, comes back when nothing matches.
		return lis;
	}

	/// <summary>
	/// Builds the table the first time it is called and returns the same static dictionary on every
	/// call. The returned object is the live cache, not a copy, so adding, removing or replacing
	/// entries through it changes what Lis and Tem see afterwards.
	/// </summary>
	public static Dictionary<string, CoinTemplate> Dic()
	{
		if(!msIsInit)
		{
			// Set first so that every later call goes straight to the return without adding the
			// rows again.
			msIsInit = true;
			// One local is reused for every row, but each row is a new instance, so the dictionary
			// entries are distinct objects.
			CoinTemplate msHelp;

			msHelp = new CoinTemplate();
			msHelp.key = "1001";
			msHelp.GetCoins = 100;
			msHelp.GetCostCoins = 1;
			// Dictionary.Add throws ArgumentException on a key already present, so a new row needs
			// a key not used above. The keys here run one by one from "1001" to "1091", 91 rows in
			// all.
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1002";
			msHelp.GetCoins = 110;
			msHelp.GetCostCoins = 3;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1003";
			msHelp.GetCoins = 120;
			msHelp.GetCostCoins = 7;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1004";
			msHelp.GetCoins = 130;
			msHelp.GetCostCoins = 8;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1005";
			msHelp.GetCoins = 140;
			msHelp.GetCostCoins = 9;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1006";
			msHelp.GetCoins = 150;
			msHelp.GetCostCoins = 11;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1007";
			msHelp.GetCoins = 160;
			msHelp.GetCostCoins = 13;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1008";
			msHelp.GetCoins = 170;
			msHelp.GetCostCoins = 14;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1009";
			msHelp.GetCoins = 180;
			msHelp.GetCostCoins = 16;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1010";
			msHelp.GetCoins = 190;
			msHelp.GetCostCoins = 18;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1011";
			msHelp.GetCoins = 200;
			msHelp.GetCostCoins = 21;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1012";
			msHelp.GetCoins = 210;
			msHelp.GetCostCoins = 23;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1013";
			msHelp.GetCoins = 220;
			msHelp.GetCostCoins = 25;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1014";
			msHelp.GetCoins = 230;
			msHelp.GetCostCoins = 27;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1015";
			msHelp.GetCoins = 240;
			msHelp.GetCostCoins = 29;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1016";
			msHelp.GetCoins = 250;
			msHelp.GetCostCoins = 31;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1017";
			msHelp.GetCoins = 260;
			msHelp.GetCostCoins = 34;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1018";
			msHelp.GetCoins = 270;
			msHelp.GetCostCoins = 37;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1019";
			msHelp.GetCoins = 280;
			msHelp.GetCostCoins = 40;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1020";
			msHelp.GetCoins = 290;
			msHelp.GetCostCoins = 43;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1021";
			msHelp.GetCoins = 300;
			msHelp.GetCostCoins = 46;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1022";
			msHelp.GetCoins = 310;
			msHelp.GetCostCoins = 50;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1023";
			msHelp.GetCoins = 320;
			msHelp.GetCostCoins = 54;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1024";
			msHelp.GetCoins = 330;
			msHelp.GetCostCoins = 58;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1025";
			msHelp.GetCoins = 340;
			msHelp.GetCostCoins = 63;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1026";
			msHelp.GetCoins = 350;
			msHelp.GetCostCoins = 68;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1027";
			msHelp.GetCoins = 360;
			msHelp.GetCostCoins = 74;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1028";
			msHelp.GetCoins = 370;
			msHelp.GetCostCoins = 80;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1029";
			msHelp.GetCoins = 380;
			msHelp.GetCostCoins = 86;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1030";
			msHelp.GetCoins = 390;
			msHelp.GetCostCoins = 93;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1031";
			msHelp.GetCoins = 400;
			msHelp.GetCostCoins = 100;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1032";
			msHelp.GetCoins = 410;
			msHelp.GetCostCoins = 108;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1033";
			msHelp.GetCoins = 420;
			msHelp.GetCostCoins = 117;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1034";
			msHelp.GetCoins = 430;
			msHelp.GetCostCoins = 127;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1035";
			msHelp.GetCoins = 440;
			msHelp.GetCostCoins = 137;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1036";
			msHelp.GetCoins = 450;
			msHelp.GetCostCoins = 148;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1037";
			msHelp.GetCoins = 460;
			msHelp.GetCostCoins = 160;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1038";
			msHelp.GetCoins = 470;
			msHelp.GetCostCoins = 172;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1039";
			msHelp.GetCoins = 480;
			msHelp.GetCostCoins = 186;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1040";
			msHelp.GetCoins = 490;
			msHelp.GetCostCoins = 201;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1041";
			msHelp.GetCoins = 500;
			msHelp.GetCostCoins = 217;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1042";
			msHelp.GetCoins = 510;
			msHelp.GetCostCoins = 235;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1043";
			msHelp.GetCoins = 520;
			msHelp.GetCostCoins = 254;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1044";
			msHelp.GetCoins = 530;
			msHelp.GetCostCoins = 274;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1045";
			msHelp.GetCoins = 540;
			msHelp.GetCostCoins = 296;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1046";
			msHelp.GetCoins = 550;
			msHelp.GetCostCoins = 320;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1047";
			msHelp.GetCoins = 560;
			msHelp.GetCostCoins = 345;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1048";
			msHelp.GetCoins = 570;
			msHelp.GetCostCoins = 373;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1049";
			msHelp.GetCoins = 580;
			msHelp.GetCostCoins = 403;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1050";
			msHelp.GetCoins = 590;
			msHelp.GetCostCoins = 435;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1051";
			msHelp.GetCoins = 600;
			msHelp.GetCostCoins = 470;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1052";
			msHelp.GetCoins = 610;
			msHelp.GetCostCoins = 507;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1053";
			msHelp.GetCoins = 620;
			msHelp.GetCostCoins = 548;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1054";
			msHelp.GetCoins = 630;
			msHelp.GetCostCoins = 592;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1055";
			msHelp.GetCoins = 640;
			msHelp.GetCostCoins = 639;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1056";
			msHelp.GetCoins = 650;
			msHelp.GetCostCoins = 691;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1057";
			msHelp.GetCoins = 660;
			msHelp.GetCostCoins = 746;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1058";
			msHelp.GetCoins = 670;
			msHelp.GetCostCoins = 806;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1059";
			msHelp.GetCoins = 680;
			msHelp.GetCostCoins = 870;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1060";
			msHelp.GetCoins = 690;
			msHelp.GetCostCoins = 940;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1061";
			msHelp.GetCoins = 700;
			msHelp.GetCostCoins = 1020;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1062";
			msHelp.GetCoins = 710;
			msHelp.GetCostCoins = 1100;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1063";
			msHelp.GetCoins = 720;
			msHelp.GetCostCoins = 1180;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1064";
			msHelp.GetCoins = 730;
			msHelp.GetCostCoins = 1280;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1065";
			msHelp.GetCoins = 740;
			msHelp.GetCostCoins = 1380;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1066";
			msHelp.GetCoins = 750;
			msHelp.GetCostCoins = 1490;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1067";
			msHelp.GetCoins = 760;
			msHelp.GetCostCoins = 1610;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1068";
			msHelp.GetCoins = 770;
			msHelp.GetCostCoins = 1740;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1069";
			msHelp.GetCoins = 780;
			msHelp.GetCostCoins = 1880;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1070";
			msHelp.GetCoins = 790;
			msHelp.GetCostCoins = 2030;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1071";
			msHelp.GetCoins = 800;
			msHelp.GetCostCoins = 2190;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1072";
			msHelp.GetCoins = 810;
			msHelp.GetCostCoins = 2370;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1073";
			msHelp.GetCoins = 820;
			msHelp.GetCostCoins = 2560;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1074";
			msHelp.GetCoins = 830;
			msHelp.GetCostCoins = 2760;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1075";
			msHelp.GetCoins = 840;
			msHelp.GetCostCoins = 2980;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1076";
			msHelp.GetCoins = 850;
			msHelp.GetCostCoins = 3220;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1077";
			msHelp.GetCoins = 860;
			msHelp.GetCostCoins = 3480;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1078";
			msHelp.GetCoins = 870;
			msHelp.GetCostCoins = 3760;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1079";
			msHelp.GetCoins = 880;
			msHelp.GetCostCoins = 4060;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1080";
			msHelp.GetCoins = 890;
			msHelp.GetCostCoins = 4380;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1081";
			msHelp.GetCoins = 900;
			msHelp.GetCostCoins = 4730;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1082";
			msHelp.GetCoins = 910;
			msHelp.GetCostCoins = 5110;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1083";
			msHelp.GetCoins = 920;
			msHelp.GetCostCoins = 5520;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1084";
			msHelp.GetCoins = 930;
			msHelp.GetCostCoins = 5960;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1085";
			msHelp.GetCoins = 940;
			msHelp.GetCostCoins = 6430;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1086";
			msHelp.GetCoins = 950;
			msHelp.GetCostCoins = 6930;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1087";
			msHelp.GetCoins = 960;
			msHelp.GetCostCoins = 7470;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1088";
			msHelp.GetCoins = 970;
			msHelp.GetCostCoins = 8050;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1089";
			msHelp.GetCoins = 980;
			msHelp.GetCostCoins = 8670;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1090";
			msHelp.GetCoins = 990;
			msHelp.GetCostCoins = 9330;
			msData.Add(msHelp.key, msHelp);

			msHelp = new CoinTemplate();
			msHelp.key = "1091";
			msHelp.GetCoins = 1000;
			msHelp.GetCostCoins = 10030;
			// Last row: key "1091" holds GetCoins 1000 and GetCostCoins 10030, the largest values
			// of both fields in the table.
			msData.Add(msHelp.key, msHelp);
		}
		// Also reached directly on every call after the first, returning the already filled table
		// unchanged.
		return msData;
	}

	/// <summary>
	/// Looks up a single row by exact key. The arguments are turned into text and joined with ":",
	/// with no trailing separator, and the result is matched against the table. For example,
	/// Tem(1001) and Tem("1001") both build "1001" and return that row. Tem(1001, 5) builds
	/// "1001:5" and returns null, because no stored key contains a colon. The first argument is
	/// required: calling with no arguments throws IndexOutOfRangeException on keys[0], and a null
	/// argument throws when ToString is called on it.
	/// </summary>
	public static CoinTemplate Tem(params object[] keys)
	{
		Dic();
		StringBuilder sb = new StringBuilder(keys[0].ToString());

		if(keys.Length > 1)
		{
			// Each further argument is preceded by a colon, so arguments a, b and c give "a:b:c".
			for(int i = 1; i < keys.Length; i++)
			{
				sb.Append(":").Append(keys[i].ToString());
			}

		}

		CoinTemplate data;
		// TryGetValue avoids an exception on a missing key. The returned row is the shared
		// instance, so changing its fields changes it for every later caller.
		if(msData.TryGetValue(sb.ToString(), out data))
		{
			return data;
		}
		return null;//if there is no item,then return null 
	}
}
