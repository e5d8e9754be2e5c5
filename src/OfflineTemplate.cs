/*
 * Holds a fixed in-memory table of 91 rows, keyed "1001" through "1091", each pairing an
 * OfflineCoins value with an OfflineCostCoins value. The rows live in one static dictionary that
 * Dic fills on its first call and returns on every later call. Lis and Tem both call Dic before
 * reading, so callers can use either one without initializing anything first. Tem joins its
 * arguments with ":" and looks up one exact key, returning null when it is absent. Lis treats its
 * arguments as whole colon-separated segments of a prefix and returns every matching row in a new
 * list.
 */
using System;
using System.Collections.Generic;
using System.Text;

public class OfflineTemplate
{
	/// <summary>
	/// Holds the same string that is used as this row's key in msData, so a row fetched through Tem
	/// or Lis still carries the key that found it.
	/// </summary>
	public string key;
	/// <summary>
	/// Across the rows OfflineCoins rises by exactly 10 per key: key k holds 100 + 10 × (k − 1001).
	/// For example, "1031" gives 100 + 10 × 30 = 400, and "1091" gives 1000.
	/// </summary>
	public int OfflineCoins;
	/// <summary>
	/// Strictly increasing over the keys but with no fixed step: it runs from 1 at "1001" to 10030
	/// at "1091". The gap is 2 between the first two rows and 700 between the last two.
	/// </summary>
	public int OfflineCostCoins;

	/// <summary>
	/// Shared by every caller for the life of the process: it is empty until the first Dic call and
	/// holds all 91 rows after it. Dic hands out this same instance, so any change a caller makes
	/// to it is seen by later Lis and Tem calls.
	/// </summary>
	protected static Dictionary<string, OfflineTemplate> msData = new Dictionary<string, OfflineTemplate>();
	/// <summary>
	/// Becomes true once, at the start of the fill in Dic, so the rows are added only on the first
	/// call.
	/// </summary>
	protected static bool msIsInit = false;

	/// <summary>
	/// Builds a prefix by appending ":" after each argument's ToString, then returns every row
	/// whose key plus a trailing ":" starts with that prefix. The trailing colons make the match
	/// whole-segment. Lis("1001") builds "1001:", which the key "1001" matches. Lis(100) builds
	/// "100:", which no four-digit key followed by ":" starts with, so it returns an empty list.
	/// With no arguments the prefix is empty and every row is returned. A null argument throws at
	/// ToString.
	/// </summary>
	public static List<OfflineTemplate> Lis(params object[] keys)
	{
		// Fills the table before it is scanned, even when this is the first access in the process.
		Dic();
		string key = string.Empty;
		foreach (object k in keys)
		{
			key += k.ToString() + ":";
		}
		List<OfflineTemplate> result = new List<OfflineTemplate>();
		// Scans every row on each call. The list is new each time, but the rows placed in it are
		// the shared instances held in msData.
		foreach (var item in msData)
		{
			if ((item.Key + ":").StartsWith(key))
			{
				result.Add(item.Value);
			}
		}

		return result;
	}

	/// <summary>
	/// Fills msData on the first call and returns it on every call, so the result is the live
	/// shared table and not a copy. Each row is created, given its three values and added under its
	/// key. Dictionary.Add throws ArgumentException on a repeated key, so any row added here needs
	/// a key not already in the table, or the first call fails.
	/// </summary>
	public static Dictionary<string, OfflineTemplate> Dic()
	{
		if (msIsInit == false)
		{
			// Set before the rows are added, so any later call, including those made from Lis and
			// Tem, skips this whole block.
			msIsInit = true;

			// First row: key "1001" holds the smallest values in the table, 100 OfflineCoins and 1
			// OfflineCostCoins.
			var item0 = new OfflineTemplate();
			item0.key = "1001";
			item0.OfflineCoins = 100;
			item0.OfflineCostCoins = 1;
			msData.Add(item0.key, item0);

			var item1 = new OfflineTemplate();
			item1.key = "1002";
			item1.OfflineCoins = 110;
			item1.OfflineCostCoins = 3;
			msData.Add(item1.key, item1);

			var item2 = new OfflineTemplate();
			item2.key = "1003";
			item2.OfflineCoins = 120;
			item2.OfflineCostCoins = 7;
			msData.Add(item2.key, item2);

			var item3 = new OfflineTemplate();
			item3.key = "1004";
			item3.OfflineCoins = 130;
			item3.OfflineCostCoins = 8;
			msData.Add(item3.key, item3);

			var item4 = new OfflineTemplate();
			item4.key = "1005";
			item4.OfflineCoins = 140;
			item4.OfflineCostCoins = 9;
			msData.Add(item4.key, item4);

			var item5 = new OfflineTemplate();
			item5.key = "1006";
			item5.OfflineCoins = 150;
			item5.OfflineCostCoins = 11;
			msData.Add(item5.key, item5);

			var item6 = new OfflineTemplate();
			item6.key = "1007";
			item6.OfflineCoins = 160;
			item6.OfflineCostCoins = 13;
			msData.Add(item6.key, item6);

			var item7 = new OfflineTemplate();
			item7.key = "1008";
			item7.OfflineCoins = 170;
			item7.OfflineCostCoins = 14;
			msData.Add(item7.key, item7);

			var item8 = new OfflineTemplate();
			item8.key = "1009";
			item8.OfflineCoins = 180;
			item8.OfflineCostCoins = 16;
			msData.Add(item8.key, item8);

			var item9 = new OfflineTemplate();
			item9.key = "1010";
			item9.OfflineCoins = 190;
			item9.OfflineCostCoins = 18;
			msData.Add(item9.key, item9);

			var item10 = new OfflineTemplate();
			item10.key = "1011";
			item10.OfflineCoins = 200;
			item10.OfflineCostCoins = 21;
			msData.Add(item10.key, item10);

			var item11 = new OfflineTemplate();
			item11.key = "1012";
			item11.OfflineCoins = 210;
			item11.OfflineCostCoins = 23;
			msData.Add(item11.key, item11);

			var item12 = new OfflineTemplate();
			item12.key = "1013";
			item12.OfflineCoins = 220;
			item12.OfflineCostCoins = 25;
			msData.Add(item12.key, item12);

			var item13 = new OfflineTemplate();
			item13.key = "1014";
			item13.OfflineCoins = 230;
			item13.OfflineCostCoins = 27;
			msData.Add(item13.key, item13);

			var item14 = new OfflineTemplate();
			item14.key = "1015";
			item14.OfflineCoins = 240;
			item14.OfflineCostCoins = 29;
			msData.Add(item14.key, item14);

			var item15 = new OfflineTemplate();
			item15.key = "1016";
			item15.OfflineCoins = 250;
			item15.OfflineCostCoins = 31;
			msData.Add(item15.key, item15);

			var item16 = new OfflineTemplate();
			item16.key = "1017";
			item16.OfflineCoins = 260;
			item16.OfflineCostCoins = 34;
			msData.Add(item16.key, item16);

			var item17 = new OfflineTemplate();
			item17.key = "1018";
			item17.OfflineCoins = 270;
			item17.OfflineCostCoins = 37;
			msData.Add(item17.key, item17);

			var item18 = new OfflineTemplate();
			item18.key = "1019";
			item18.OfflineCoins = 280;
			item18.OfflineCostCoins = 40;
			msData.Add(item18.key, item18);

			var item19 = new OfflineTemplate();
			item19.key = "1020";
			item19.OfflineCoins = 290;
			item19.OfflineCostCoins = 43;
			msData.Add(item19.key, item19);

			var item20 = new OfflineTemplate();
			item20.key = "1021";
			item20.OfflineCoins = 300;
			item20.OfflineCostCoins = 46;
			msData.Add(item20.key, item20);

			var item21 = new OfflineTemplate();
			item21.key = "1022";
			item21.OfflineCoins = 310;
			item21.OfflineCostCoins = 50;
			msData.Add(item21.key, item21);

			var item22 = new OfflineTemplate();
			item22.key = "1023";
			item22.OfflineCoins = 320;
			item22.OfflineCostCoins = 54;
			msData.Add(item22.key, item22);

			var item23 = new OfflineTemplate();
			item23.key = "1024";
			item23.OfflineCoins = 330;
			item23.OfflineCostCoins = 58;
			msData.Add(item23.key, item23);

			var item24 = new OfflineTemplate();
			item24.key = "1025";
			item24.OfflineCoins = 340;
			item24.OfflineCostCoins = 63;
			msData.Add(item24.key, item24);

			var item25 = new OfflineTemplate();
			item25.key = "1026";
			item25.OfflineCoins = 350;
			item25.OfflineCostCoins = 68;
			msData.Add(item25.key, item25);

			var item26 = new OfflineTemplate();
			item26.key = "1027";
			item26.OfflineCoins = 360;
			item26.OfflineCostCoins = 74;
			msData.Add(item26.key, item26);

			var item27 = new OfflineTemplate();
			item27.key = "1028";
			item27.OfflineCoins = 370;
			item27.OfflineCostCoins = 80;
			msData.Add(item27.key, item27);

			var item28 = new OfflineTemplate();
			item28.key = "1029";
			item28.OfflineCoins = 380;
			item28.OfflineCostCoins = 86;
			msData.Add(item28.key, item28);

			var item29 = new OfflineTemplate();
			item29.key = "1030";
			item29.OfflineCoins = 390;
			item29.OfflineCostCoins = 93;
			msData.Add(item29.key, item29);

			var item30 = new OfflineTemplate();
			item30.key = "1031";
			item30.OfflineCoins = 400;
			item30.OfflineCostCoins = 100;
			msData.Add(item30.key, item30);

			var item31 = new OfflineTemplate();
			item31.key = "1032";
			item31.OfflineCoins = 410;
			item31.OfflineCostCoins = 108;
			msData.Add(item31.key, item31);

			var item32 = new OfflineTemplate();
			item32.key = "1033";
			item32.OfflineCoins = 420;
			item32.OfflineCostCoins = 117;
			msData.Add(item32.key, item32);

			var item33 = new OfflineTemplate();
			item33.key = "1034";
			item33.OfflineCoins = 430;
			item33.OfflineCostCoins = 127;
			msData.Add(item33.key, item33);

			var item34 = new OfflineTemplate();
			item34.key = "1035";
			item34.OfflineCoins = 440;
			item34.OfflineCostCoins = 137;
			msData.Add(item34.key, item34);

			var item35 = new OfflineTemplate();
			item35.key = "1036";
			item35.OfflineCoins = 450;
			item35.OfflineCostCoins = 148;
			msData.Add(item35.key, item35);

			var item36 = new OfflineTemplate();
			item36.key = "1037";
			item36.OfflineCoins = 460;
			item36.OfflineCostCoins = 160;
			msData.Add(item36.key, item36);

			var item37 = new OfflineTemplate();
			item37.key = "1038";
			item37.OfflineCoins = 470;
			item37.OfflineCostCoins = 172;
			msData.Add(item37.key, item37);

			var item38 = new OfflineTemplate();
			item38.key = "1039";
			item38.OfflineCoins = 480;
			item38.OfflineCostCoins = 186;
			msData.Add(item38.key, item38);

			var item39 = new OfflineTemplate();
			item39.key = "1040";
			item39.OfflineCoins = 490;
			item39.OfflineCostCoins = 201;
			msData.Add(item39.key, item39);

			var item40 = new OfflineTemplate();
			item40.key = "1041";
			item40.OfflineCoins = 500;
			item40.OfflineCostCoins = 217;
			msData.Add(item40.key, item40);

			var item41 = new OfflineTemplate();
			item41.key = "1042";
			item41.OfflineCoins = 510;
			item41.OfflineCostCoins = 235;
			msData.Add(item41.key, item41);

			var item42 = new OfflineTemplate();
			item42.key = "1043";
			item42.OfflineCoins = 520;
			item42.OfflineCostCoins = 254;
			msData.Add(item42.key, item42);

			var item43 = new OfflineTemplate();
			item43.key = "1044";
			item43.OfflineCoins = 530;
			item43.OfflineCostCoins = 274;
			msData.Add(item43.key, item43);

			var item44 = new OfflineTemplate();
			item44.key = "1045";
			item44.OfflineCoins = 540;
			item44.OfflineCostCoins = 296;
			msData.Add(item44.key, item44);

			var item45 = new OfflineTemplate();
			item45.key = "1046";
			item45.OfflineCoins = 550;
			item45.OfflineCostCoins = 320;
			msData.Add(item45.key, item45);

			var item46 = new OfflineTemplate();
			item46.key = "1047";
			item46.OfflineCoins = 560;
			item46.OfflineCostCoins = 345;
			msData.Add(item46.key, item46);

			var item47 = new OfflineTemplate();
			item47.key = "1048";
			item47.OfflineCoins = 570;
			item47.OfflineCostCoins = 373;
			msData.Add(item47.key, item47);

			var item48 = new OfflineTemplate();
			item48.key = "1049";
			item48.OfflineCoins = 580;
			item48.OfflineCostCoins = 403;
			msData.Add(item48.key, item48);

			var item49 = new OfflineTemplate();
			item49.key = "1050";
			item49.OfflineCoins = 590;
			item49.OfflineCostCoins = 435;
			msData.Add(item49.key, item49);

			var item50 = new OfflineTemplate();
			item50.key = "1051";
			item50.OfflineCoins = 600;
			item50.OfflineCostCoins = 470;
			msData.Add(item50.key, item50);

			var item51 = new OfflineTemplate();
			item51.key = "1052";
			item51.OfflineCoins = 610;
			item51.OfflineCostCoins = 507;
			msData.Add(item51.key, item51);

			var item52 = new OfflineTemplate();
			item52.key = "1053";
			item52.OfflineCoins = 620;
			item52.OfflineCostCoins = 548;
			msData.Add(item52.key, item52);

			var item53 = new OfflineTemplate();
			item53.key = "1054";
			item53.OfflineCoins = 630;
			item53.OfflineCostCoins = 592;
			msData.Add(item53.key, item53);

			var item54 = new OfflineTemplate();
			item54.key = "1055";
			item54.OfflineCoins = 640;
			item54.OfflineCostCoins = 639;
			msData.Add(item54.key, item54);

			var item55 = new OfflineTemplate();
			item55.key = "1056";
			item55.OfflineCoins = 650;
			item55.OfflineCostCoins = 691;
			msData.Add(item55.key, item55);

			var item56 = new OfflineTemplate();
			item56.key = "1057";
			item56.OfflineCoins = 660;
			item56.OfflineCostCoins = 746;
			msData.Add(item56.key, item56);

			var item57 = new OfflineTemplate();
			item57.key = "1058";
			item57.OfflineCoins = 670;
			item57.OfflineCostCoins = 806;
			msData.Add(item57.key, item57);

			// From this row, "1059", onward every OfflineCostCoins value is a multiple of 10. From
			// here on the step between consecutive rows never shrinks, going from 64 (806 to 870)
			// up to 700 at the last row.
			var item58 = new OfflineTemplate();
			item58.key = "1059";
			item58.OfflineCoins = 680;
			item58.OfflineCostCoins = 870;
			msData.Add(item58.key, item58);

			var item59 = new OfflineTemplate();
			item59.key = "1060";
			item59.OfflineCoins = 690;
			item59.OfflineCostCoins = 940;
			msData.Add(item59.key, item59);

			var item60 = new OfflineTemplate();
			item60.key = "1061";
			item60.OfflineCoins = 700;
			item60.OfflineCostCoins = 1020;
			msData.Add(item60.key, item60);

			var item61 = new OfflineTemplate();
			item61.key = "1062";
			item61.OfflineCoins = 710;
			item61.OfflineCostCoins = 1100;
			msData.Add(item61.key, item61);

			var item62 = new OfflineTemplate();
			item62.key = "1063";
			item62.OfflineCoins = 720;
			item62.OfflineCostCoins = 1180;
			msData.Add(item62.key, item62);

			var item63 = new OfflineTemplate();
			item63.key = "1064";
			item63.OfflineCoins = 730;
			item63.OfflineCostCoins = 1280;
			msData.Add(item63.key, item63);

			var item64 = new OfflineTemplate();
			item64.key = "1065";
			item64.OfflineCoins = 740;
			item64.OfflineCostCoins = 1380;
			msData.Add(item64.key, item64);

			var item65 = new OfflineTemplate();
			item65.key = "1066";
			item65.OfflineCoins = 750;
			item65.OfflineCostCoins = 1490;
			msData.Add(item65.key, item65);

			var item66 = new OfflineTemplate();
			item66.key = "1067";
			item66.OfflineCoins = 760;
			item66.OfflineCostCoins = 1610;
			msData.Add(item66.key, item66);

			var item67 = new OfflineTemplate();
			item67.key = "1068";
			item67.OfflineCoins = 770;
			item67.OfflineCostCoins = 1740;
			msData.Add(item67.key, item67);

			var item68 = new OfflineTemplate();
			item68.key = "1069";
			item68.OfflineCoins = 780;
			item68.OfflineCostCoins = 1880;
			msData.Add(item68.key, item68);

			var item69 = new OfflineTemplate();
			item69.key = "1070";
			item69.OfflineCoins = 790;
			item69.OfflineCostCoins = 2030;
			msData.Add(item69.key, item69);

			var item70 = new OfflineTemplate();
			item70.key = "1071";
			item70.OfflineCoins = 800;
			item70.OfflineCostCoins = 2190;
			msData.Add(item70.key, item70);

			var item71 = new OfflineTemplate();
			item71.key = "1072";
			item71.OfflineCoins = 810;
			item71.OfflineCostCoins = 2370;
			msData.Add(item71.key, item71);

			var item72 = new OfflineTemplate();
			item72.key = "1073";
			item72.OfflineCoins = 820;
			item72.OfflineCostCoins = 2560;
			msData.Add(item72.key, item72);

			var item73 = new OfflineTemplate();
			item73.key = "1074";
			item73.OfflineCoins = 830;
			item73.OfflineCostCoins = 2760;
			msData.Add(item73.key, item73);

			var item74 = new OfflineTemplate();
			item74.key = "1075";
			item74.OfflineCoins = 840;
			item74.OfflineCostCoins = 2980;
			msData.Add(item74.key, item74);

			var item75 = new OfflineTemplate();
			item75.key = "1076";
			item75.OfflineCoins = 850;
			item75.OfflineCostCoins = 3220;
			msData.Add(item75.key, item75);

			var item76 = new OfflineTemplate();
			item76.key = "1077";
			item76.OfflineCoins = 860;
			item76.OfflineCostCoins = 3480;
			msData.Add(item76.key, item76);

			var item77 = new OfflineTemplate();
			item77.key = "1078";
			item77.OfflineCoins = 870;
			item77.OfflineCostCoins = 3760;
			msData.Add(item77.key, item77);

			var item78 = new OfflineTemplate();
			item78.key = "1079";
			item78.OfflineCoins = 880;
			item78.OfflineCostCoins = 4060;
			msData.Add(item78.key, item78);

			var item79 = new OfflineTemplate();
			item79.key = "1080";
			item79.OfflineCoins = 890;
			item79.OfflineCostCoins = 4380;
			msData.Add(item79.key, item79);

			var item80 = new OfflineTemplate();
			item80.key = "1081";
			item80.OfflineCoins = 900;
			item80.OfflineCostCoins = 4730;
			msData.Add(item80.key, item80);

			var item81 = new OfflineTemplate();
			item81.key = "1082";
			item81.OfflineCoins = 910;
			item81.OfflineCostCoins = 5110;
			msData.Add(item81.key, item81);

			var item82 = new OfflineTemplate();
			item82.key = "1083";
			item82.OfflineCoins = 920;
			item82.OfflineCostCoins = 5520;
			msData.Add(item82.key, item82);

			var item83 = new OfflineTemplate();
			item83.key = "1084";
			item83.OfflineCoins = 930;
			item83.OfflineCostCoins = 5960;
			msData.Add(item83.key, item83);

			var item84 = new OfflineTemplate();
			item84.key = "1085";
			item84.OfflineCoins = 940;
			item84.OfflineCostCoins = 6430;
			msData.Add(item84.key, item84);

			var item85 = new OfflineTemplate();
			item85.key = "1086";
			item85.OfflineCoins = 950;
			item85.OfflineCostCoins = 6930;
			msData.Add(item85.key, item85);

			var item86 = new OfflineTemplate();
			item86.key = "1087";
			item86.OfflineCoins = 960;
			item86.OfflineCostCoins = 7470;
			msData.Add(item86.key, item86);

			var item87 = new OfflineTemplate();
			item87.key = "1088";
			item87.OfflineCoins = 970;
			item87.OfflineCostCoins = 8050;
			msData.Add(item87.key, item87);

			var item88 = new OfflineTemplate();
			item88.key = "1089";
			item88.OfflineCoins = 980;
			item88.OfflineCostCoins = 8670;
			msData.Add(item88.key, item88);

			var item89 = new OfflineTemplate();
			item89.key = "1090";
			item89.OfflineCoins = 990;
			item89.OfflineCostCoins = 9330;
			msData.Add(item89.key, item89);

			// Last row, "1091", holds the largest values in the table: 1000 and 10030. Tem with
			// any later key, such as 1092, finds nothing and returns null.
			var item90 = new OfflineTemplate();
			item90.key = "1091";
			item90.OfflineCoins = 1000;
			item90.OfflineCostCoins = 10030;
			msData.Add(item90.key, item90);


		}
		return msData;
	}


	/// <summary>
	/// Joins the ToString of every argument with ":" and returns the row stored under exactly that
	/// string, or null when there is none. Tem(1001) and Tem("1001") both look up "1001". Tem(10,
	/// 1) looks up "10:1", which is not a key here, so it returns null. At least one argument is
	/// required: keys[0] is read unconditionally, so an empty call throws IndexOutOfRangeException.
	/// </summary>
	public static OfflineTemplate Tem(params object[] keys)
	{
		Dic();

		// Seeds the builder with the first key, so separators go only between keys, never before
		// the first one or after the last.
		StringBuilder sb = new StringBuilder(keys[0].ToString());

		if (keys.Length > 1)
		{
			for (int i = 1; i < keys.Length; i++)
			{
				sb.Append(":").Append(keys[i].ToString());
			}
		}


		OfflineTemplate t;
		// TryGetValue turns a missing key into the null return below instead of the
		// KeyNotFoundException that the indexer would throw.
		if (msData.TryGetValue(sb.ToString(), out t))
		{
			return t;
		}

		return null;
	}
}
