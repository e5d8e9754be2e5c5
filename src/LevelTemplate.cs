/*
 * Holds a fixed, in-memory table of level records keyed by strings "1001" to "1045". The table is
 * filled on first use and shared by every caller through static state. Each public lookup calls
 * Dic first, which fills msData once behind the msIsInit guard, so callers need no set-up call.
 * Tem joins its arguments with colons and returns the one exact match or null. Lis joins them with
 * a trailing colon and returns every record whose key, with a colon appended, begins with that
 * text.
 */
using System.Collections.Generic;
using System.Text;

/// <summary>
/// One row of the table: plain public fields with no validation, set only inside Dic.
/// </summary>
public class LevelTemplate
{
    /// <summary>
    /// Same string as the dictionary key the row is stored under. Every shown key is four digits
    /// with no colon, so multi-part lookups through Tem or Lis never match any row.
    /// </summary>
    public string key;
    /// <summary>
    /// Semicolon-separated groups, each of four comma-separated integers. In every shown row the
    /// first group is the key minus 1000 followed by 2,0,2 (1,2,0,2 for 1001; 45,2,0,2 for 1045).
    /// </summary>
    public string BallInfo;
    /// <summary>
    /// Comma-separated integers, one fewer than BallInfo has groups: 1001 has eight groups and
    /// seven values, and 1010 has thirteen and twelve. Some rows end with a space after the last
    /// number, as in 1021.
    /// </summary>
    public string RefreshPoint;
    /// <summary>
    /// Scheme id shared by runs of consecutive levels: 1001 to 1005 use 1001, 1006 to 1010 use
    /// 1002, and 1044 and 1045 use 1010.
    /// </summary>
    public int ColorInfo;

    #region 模板设置
    /// <summary>
    /// Single table shared by every caller and handed out live by Dic. Keys are unique because Add
    /// throws on a repeated key.
    /// </summary>
    protected static Dictionary<string, LevelTemplate> msData = new Dictionary<string, LevelTemplate>();
    /// <summary>
    /// False until the first Dic call starts filling msData; the shown code never sets it back.
    /// </summary>
    protected static bool msIsInit = false;
   
    /// <summary>
    /// Lists records by colon-separated key prefix, matching whole segments rather than characters.
    /// Lis(1001) builds "1001:" and returns only row 1001. Lis(10) builds "10:" and returns
    /// nothing, because "1001:" does not start with it. With no arguments the prefix is empty and
    /// every record is returned. A null argument throws on ToString.
    /// </summary>
    public static List<LevelTemplate> Lis(params object[] keys)
    {
        // Fills the table on first use; the return value is ignored because msData is read
        // directly below.
        Dic();
        string tKey = string.Empty;
        foreach (object item in keys)
        {
            // Every part is followed by a colon, so Lis(1, 2) builds "1:2:".
            tKey += item.ToString() + ":";
        }
        List<LevelTemplate> tList = new List<LevelTemplate>();
        // Visits every record, so cost grows with table size; results come out in the dictionary's
        // enumeration order.
        foreach (var item in msData)
        {
            // The appended colon is what lets a single full key match. Without it, "1001" would
            // not start with the prefix "1001:", and even an exact single-key query would return
            // nothing.
            string key = item.Key + ":";
            if (key.StartsWith(tKey))
            {
                tList.Add(item.Value);
            }
        }
        // A new list on each call, but it holds the stored instances, so changing a returned
        // record's fields changes it for all later lookups too.
        return tList;
    }

    /// <summary>
    /// Returns the table, building it on the first call only. Callers get the dictionary itself, so
    /// adding or removing entries through it changes what Tem and Lis see afterwards.
    /// </summary>
    public static Dictionary<string, LevelTemplate> Dic()
    {
        if (msIsInit == false)
        {
            // Set before filling, so any later call skips the fill instead of re-adding keys,
            // which Add would reject with an exception.
            msIsInit = true;

            // One variable is reused for every row. Each row still needs its own new instance,
            // because Add stores a reference to the class object, not a copy.
            LevelTemplate model;

			model = new LevelTemplate();

			model.key = "1001";

			model.BallInfo = "1,2,0,2;1,2,0,2;1,3,0,2;1,3,0,3;1,1,0,1;1,3,0,1;1,2,0,1;1,1,0,1";

			model.RefreshPoint = "4,15,30,52,63,78,90";

			model.ColorInfo = 1001;

			// Each row is added under its own key field, so the stored key and the field always
			// agree.
			msData.Add(model.key, model);

			model = new LevelTemplate();

			model.key = "1002";

			model.BallInfo = "2,2,0,2;2,3,1,2;2,2,1,2;2,3,1,3;2,3,1,1;4,2,1,1;2,1,1,1;7,1,1,1;1,2,0,1";

			model.RefreshPoint = "4,18,32,47,66,86,84,89";

			model.ColorInfo = 1001;

			msData.Add(model.key, model);

			model = new LevelTemplate();

			model.key = "1003";

			model.BallInfo = "3,2,0,2;3,1,1,2;8,3,1,2;7,2,1,1;3,3,1,1;12,2,1,1;15,1,1,1;3,3,1,1;13,2,1,1;7,1,1,1";

			model.RefreshPoint = "3,11,22,36,50,70,67,81,92";

			model.ColorInfo = 1001;

			msData.Add(model.key, model);

			model = new LevelTemplate();

			model.key = "1004";

			model.BallInfo = "4,2,0,2;6,2,1,2;10,3,1,2;6,4,1,1;15,1,1,1;14,2,1,1;7,2,1,1;10,3,1,1";

			model.RefreshPoint = "3,12,24,51,66,81,80";

			model.ColorInfo = 1001;

			msData.Add(model.key, model);

			model = new LevelTemplate();

			model.key = "1005";

			model.BallInfo = "5,2,0,2;10,3,1,2;15,2,1,2;7,4,1,2;20,2,1,1;11,4,1,1;35,1,3,1;19,3,1,1;22,2,3,1;15,3,1,1;11,2,1,1";

			model.RefreshPoint = "2,10,18,33,44,59,68,76,82,90";

			model.ColorInfo = 1001;

			msData.Add(model.key, model);

			model = new LevelTemplate();

			model.key = "1006";

			model.BallInfo = "6,2,0,2;11,2,1,2;11,3,1,2;21,3,3,3;40,4,3,1;36,3,3,1;44,1,3,1;8,3,1,1";

			model.RefreshPoint = "3,10,21,36,58,82,85";

			// ColorInfo changes here from 1001 to 1002; levels 1006 to 1010 share it.
			model.ColorInfo = 1002;

			msData.Add(model.key, model);

			model = new LevelTemplate();

			model.key = "1007";

			model.BallInfo = "7,2,0,2;8,3,1,2;30,2,3,2;21,4,3,3;68,1,5,1;84,4,5,1;123,2,10,1;18,1,1,1;25,2,3,1";

			model.RefreshPoint = "3,13,23,43,55,70,87,92";

			model.ColorInfo = 1002;

			msData.Add(model.key, model);

			model = new LevelTemplate();

			model.key = "1008";

			model.BallInfo = "8,2,0,2;45,2,3,2;30,4,3,2;59,3,5,3;81,4,5,3;59,2,5,1;49,1,3,1";

			model.RefreshPoint = "3,11,30,53,77,102";

			model.ColorInfo = 1002;

			msData.Add(model.key, model);

			model = new LevelTemplate();

			model.key = "1009";

			model.BallInfo = "9,2,0,2;64,3,5,2;47,3,3,3;77,2,5,3;108,3,10,3;121,1,10,10;356,4,20,1;80,3,5,3;39,1,3,10;53,1,5,1";

			model.RefreshPoint = "3,13,26,36,47,65,68,89,96";

			model.ColorInfo = 1002;

			msData.Add(model.key, model);

			model = new LevelTemplate();

			model.key = "1010";

			model.BallInfo = "10,2,0,2;77,2,5,2;63,4,5,2;86,2,5,3;91,4,5,3;167,1,10,1;105,3,10,1;422,4,20,1;145,3,10,1;217,2,10,1;107,4,10,1;55,3,5,1;44,1,3,1";

			model.RefreshPoint = "1,6,15,24,35,54,46,60,69,74,83,94";

			model.ColorInfo = 1002;

			msData.Add(model.key, model);

			model = new LevelTemplate();

			model.key = "1011";

			model.BallInfo = "11,2,0,2;23,2,3,2;89,1,5,2;96,3,5,3;195,2,10,3;314,2,20,5;88,3,5,3;214,4,10,5;527,1,20,1;212,3,10,1;420,3,20,1;174,1,10,1";

			model.RefreshPoint = "2,9,13,21,29,44,43,63,73,80,92";

			// Levels 1011 to 1016 share scheme 1003.
			model.ColorInfo = 1003;

			msData.Add(model.key, model);

			model = new LevelTemplate();

			model.key = "1012";

			model.BallInfo = "12,2,0,2;42,2,3,2;168,4,10,2;118,3,10,3;104,2,10,3;335,3,20,5;172,2,10,3;264,3,10,5;78,1,5,1;462,3,20,1;275,1,10,1;124,2,10,1";

			model.RefreshPoint = "2,8,22,40,48,63,64,74,80,86,93";

			model.ColorInfo = 1003;

			msData.Add(model.key, model);

			model = new LevelTemplate();

			model.key = "1013";

			model.BallInfo = "13,2,0,2;29,2,3,20;45,3,3,7;232,1,10,3;286,4,10,3;319,1,20,5;369,2,20,3;384,4,20,5;74,2,5,10;536,3,20,6;68,2,5,7;7,1,1,5";

			model.RefreshPoint = "2,8,16,23,37,59,51,68,79,86,95";

			model.ColorInfo = 1003;

			msData.Add(model.key, model);

			model = new LevelTemplate();

			model.key = "1014";

			model.BallInfo = "14,2,0,2;81,4,5,2;195,3,10,2;55,3,5,3;451,1,20,3;196,3,10,5;458,2,20,3;635,2,20,5;130,3,10,5;74,1,5,1;1300,3,100,1;95,2,5,1";

			model.RefreshPoint = "2,16,32,43,49,63,63,69,77,83,89";

			model.ColorInfo = 1003;

			msData.Add(model.key, model);

			model = new LevelTemplate();

			model.key = "1015";

			model.BallInfo = "15,2,0,2;265,3,10,2;74,2,5,2;243,4,10,3;105,2,10,3;905,1,50,5;1577,2,100,3;865,3,50,5;98,4,5,3;478,1,20,5;206,3,10,1;34,2,3,1";

			model.RefreshPoint = "2,10,18,32,43,58,50,59,75,84,90";

			model.ColorInfo = 1003;

			msData.Add(model.key, model);

			model = new LevelTemplate();

			model.key = "1016";

			model.BallInfo = "16,2,0,2;19,2,1,2;144,3,10,2;141,2,10,3;323,2,20,3;297,3,10,5;348,3,20,3;1000,1,50,5;120,1,10,1;32,2,3,1;345,3,20,3;62,4,5,4;628,2,20,10;126,1,10,5";

			model.RefreshPoint = "2,8,15,24,29,44,46,53,55,59,67,82,95";

			model.ColorInfo = 1003;

			msData.Add(model.key, model);

			model = new LevelTemplate();

			model.key = "1017";

			model.BallInfo = "17,2,0,2;133,2,10,2;31,4,3,2;187,3,10,3;102,2,10,3;504,3,20,5;679,2,20,3;360,3,20,5;1000,1,50,1;348,3,20,1;612,1,20,1;35,2,3,1";

			model.RefreshPoint = "2,8,22,40,48,63,64,74,80,86,93";

			model.ColorInfo = 1004;

			msData.Add(model.key, model);

			model = new LevelTemplate();

			model.key = "1018";

			model.BallInfo = "18,2,0,2;67,1,5,2;66,2,5,2;296,3,10,3;414,3,20,3;601,2,20,5;388,2,20,3;164,1,10,5;42,3,3,4;489,2,20,10;1200,3,100,1;559,4,20,1;231,3,10,1";

			model.RefreshPoint = "2,6,10,19,29,46,40,44,51,58,65,80";

			model.ColorInfo = 1004;

			msData.Add(model.key, model);

			model = new LevelTemplate();

			model.key = "1019";

			model.BallInfo = "19,2,0,2;181,3,10,3;242,2,10,2;409,4,20,3;575,3,20,3;127,2,10,2;447,1,20,3;727,4,50,1;520,2,20,1;684,1,20,5;381,2,20,3;120,3,10,2";

			model.RefreshPoint = "2,10,18,32,46,63,56,71,81,84,88";

			model.ColorInfo = 1004;

			msData.Add(model.key, model);

			model = new LevelTemplate();

			model.key = "1020";

			model.BallInfo = "20,2,0,2;201,3,10,2;287,2,10,2;478,4,20,3;754,2,50,3;601,3,20,5;1566,1,100,3;689,4,20,5;389,3,20,1;437,1,20,1;254,4,10,1;43,3,3,1;48,1,3,1";

			model.RefreshPoint = "2,8,14,26,35,50,46,58,68,72,82,94";

			model.ColorInfo = 1005;

			msData.Add(model.key, model);

			model = new LevelTemplate();

			model.key = "1021";

			model.BallInfo = "21,2,0,2;61,2,5,2;118,3,10,2;93,3,5,3;430,4,20,3;666,1,20,5;329,2,20,3;1600,1,100,5;391,2,20,1;1000,3,50,1;533,2,20,1;1300,3,100,2;376,3,20,8;263,1,10,5";

			model.RefreshPoint = "2,7,15,25,41,62,54,58,61,68,76,83,93 ";

			model.ColorInfo = 1005;

			msData.Add(model.key, model);

			model = new LevelTemplate();

			model.key = "1022";

			model.BallInfo = "22,2,0,2;109,3,10,2;248,2,10,2;194,3,10,4;94,1,5,5;612,4,20,5;802,3,50,3;1200,4,100,5;530,2,20,1;895,2,50,3;1600,1,100,6;1300,2,100,10;318,1,20,3";

			model.RefreshPoint = "2,10,17,25,31,45,56,74,83,88,92,95";

			model.ColorInfo = 1005;

			msData.Add(model.key, model);

			model = new LevelTemplate();

			model.key = "1023";

			model.BallInfo = "23,2,0,2;183,2,10,2;121,3,10,2;281,3,10,3;294,4,10,3;152,3,10,5;66,1,5,1;935,3,50,1;411,4,20,1;662,2,20,1;184,2,10,1";

			model.RefreshPoint = "2,7,15,25,41,62,60,67,82,93,95";

			model.ColorInfo = 1006;

			msData.Add(model.key, model);

			model = new LevelTemplate();

			model.key = "1024";

			model.BallInfo = "24,2,0,2;201,3,10,2;368,3,20,2;31,2,3,3;600,3,20,3;422,1,20,5;960,2,50,3;28,4,3,5;810,4,50,1;680,1,20,1;767,2,50,1;828,2,50,7;163,1,10,5";

			model.RefreshPoint = "2,10,20,27,35,52,44,59,78,87,90,95";

			model.ColorInfo = 1006;

			msData.Add(model.key, model);

			model = new LevelTemplate();

			model.key = "1025";

			model.BallInfo = "25,2,0,2;218,2,10,2;354,3,20,2;497,4,20,3;367,2,20,3;1325,3,100,5;605,2,20,3;266,4,10,5;617,3,20,1;834,4,50,1;279,2,10,2;57,3,5,1;44,1,3,5";

			model.RefreshPoint = "2,6,12,25,34,48,45,57,67,78,88,94";

			model.ColorInfo = 1006;

			msData.Add(model.key, model);

			model = new LevelTemplate();

			model.key = "1026";

			model.BallInfo = "26,2,0,2;170,2,10,2;341,3,20,2;74,3,5,3;370,2,20,3;576,3,20,5;685,3,20,3;832,2,50,5;138,1,10,7;414,4,20,2;1796,4,100,6;447,1,20,10";

			model.RefreshPoint = "2,7,14,25,31,46,48,55,59,69,88,98";

			model.ColorInfo = 1006;

			msData.Add(model.key, model);

			model = new LevelTemplate();

			model.key = "1027";

			model.BallInfo = "27,2,0,2;62,3,5,2;27,3,3,2;340,2,20,3;263,1,10,3;548,1,20,5;924,3,50,3;1100,2,100,5;932,2,50,1;1300,4,100,4;695,3,20,6;633,2,20,10;135,3,10,9;296,2,10,10";

			model.RefreshPoint = "2,10,19,27,30,44,38,46,50,62,76,83,90 ";

			model.ColorInfo = 1006;

			msData.Add(model.key, model);

			model = new LevelTemplate();

			model.key = "1028";

			model.BallInfo = "28,2,0,2;37,4,3,2;81,2,5,2;435,2,20,3;260,4,10,3;233,3,10,5;797,2,50,3;179,3,10,5;1410,2,100,1;274,1,10,1;790,3,50,1;823,1,50,1;382,2,20,1";

			model.RefreshPoint = "2,14,26,31,45,65,64,73,79,82,88,94";

			model.ColorInfo = 1006;

			msData.Add(model.key, model);

			model = new LevelTemplate();

			model.key = "1029";

			model.BallInfo = "29,2,0,2;49,2,3,2;196,1,10,2;38,3,3,3;335,2,20,3;802,4,50,5;226,3,10,3;451,2,20,5;2600,2,100,1;289,3,10,2;914,3,50,3;560,3,20,4";

			model.RefreshPoint = "2,8,12,19,26,41,54,62,67,74,84,90";

			model.ColorInfo = 1007;

			msData.Add(model.key, model);

			model = new LevelTemplate();

			model.key = "1030";

			model.BallInfo = "30,2,0,2;58,3,5,2;206,2,10,2;156,4,10,3;569,2,20,3;1035,4,100,4;977,1,50,3;1762,3,100,5;805,2,50,1;433,4,20,1;365,2,20,1;278,3,10,1;108,2,10,1";

			model.RefreshPoint = "2,8,14,26,35,50,54,60,66,75,86,92";

			model.ColorInfo = 1007;

			msData.Add(model.key, model);

			model = new LevelTemplate();

			model.key = "1031";

			model.BallInfo = "31,2,0,2;245,2,10,2;193,1,10,2;668,3,20,3;633,2,20,3;478,3,20,5;231,3,10,3;332,3,20,5;563,3,20,1;746,2,50,5;1108,3,100,3;1300,1,100,7;404,1,20,10";

			model.RefreshPoint = "2,9,13,21,29,44,49,62,73,80,89,96";

			model.ColorInfo = 1007;

			msData.Add(model.key, model);

			model = new LevelTemplate();

			model.key = "1032";

			model.BallInfo = "32,2,0,2;70,3,5,2;221,4,10,2;179,4,10,3;82,1,5,3;150,2,10,5;285,3,10,3;36,1,3,5;78,2,5,1;214,3,10,1;1600,2,100,1;2500,2,100,1;299,2,10,1;225,1,10,10";

			model.RefreshPoint = "2,9,23,44,53,67,63,69,73,79,86,91,96 ";

			model.ColorInfo = 1007;

			msData.Add(model.key, model);

			model = new LevelTemplate();

			model.key = "1033";

			model.BallInfo = "33,2,0,2;74,2,5,2;187,4,10,2;363,2,20,3;667,1,20,3;348,2,20,5;48,2,3,3;279,1,10,7;1118,3,100,3;129,4,10,3;356,3,20,9;1806,3,100,10;218,3,10,7";

			model.RefreshPoint = "2,7,18,30,33,47,41,45,51,64,77,86";

			model.ColorInfo = 1007;

			msData.Add(model.key, model);

			model = new LevelTemplate();

			model.key = "1034";

			model.BallInfo = "34,2,0,2;144,3,10,13;354,1,20,23;208,2,10,5;786,2,50,3;314,3,20,7;411,2,20,3;322,3,20,9;2200,3,100,11;708,1,50,23;1316,3,100,9;578,4,20,17;202,2,10,15";

			model.RefreshPoint = "2,10,16,21,26,41,40,49,59,64,70,85";

			// Levels 1034 to 1036 share scheme 1008; from this row on, many BallInfo groups end in
			// numbers above 10.
			model.ColorInfo = 1008;

			msData.Add(model.key, model);

			model = new LevelTemplate();

			model.key = "1035";

			model.BallInfo = "35,2,0,2;214,3,10,7;569,1,20,15;708,3,50,3;1338,2,100,3;2165,3,100,5;855,4,50,3;347,2,20,9;798,4,50,5;135,3,10,3;34,4,3,2;156,1,10,15;121,2,10,9";

			model.RefreshPoint = "2,8,13,19,24,39,42,53,64,74,86,95";

			model.ColorInfo = 1008;

			msData.Add(model.key, model);

			model = new LevelTemplate();

			model.key = "1036";

			model.BallInfo = "36,2,0,2;126,2,10,2;293,3,10,2;446,3,20,3;114,4,10,3;473,3,20,4;607,1,20,3;566,3,20,5;63,4,5,1;122,2,10,1;2400,2,100,1;2200,1,100,1;262,2,10,1";

			model.RefreshPoint = "2,7,14,24,38,58,56,63,77,86,91,94";

			model.ColorInfo = 1008;

			msData.Add(model.key, model);

			model = new LevelTemplate();

			model.key = "1037";

			model.BallInfo = "37,2,0,2;315,2,20,2;401,1,20,2;680,4,20,3;468,2,20,3;536,3,20,5;1320,4,100,3;2200,2,100,5;569,3,20,1;1100,2,100,7;922,3,50,4;2200,1,100,13;750,3,50,15;227,1,10,30";

			model.RefreshPoint = "2,7,10,22,32,46,51,63,70,75,82,88,93 ";

			model.ColorInfo = 1009;

			msData.Add(model.key, model);

			model = new LevelTemplate();

			model.key = "1038";

			model.BallInfo = "38,2,0,2;185,3,10,2;545,1,20,2;602,2,20,3;676,2,20,3;738,2,50,5;1300,1,100,3;934,3,50,5;1750,3,100,1;786,4,50,9;422,4,20,7;342,3,20,17;1916,2,100,20;769,1,50,30";

			model.RefreshPoint = "2,9,14,18,23,37,30,37,45,58,75,89,95 ";

			model.ColorInfo = 1009;

			msData.Add(model.key, model);

			model = new LevelTemplate();

			model.key = "1039";

			model.BallInfo = "39,2,0,2;166,4,10,2;307,2,20,2;602,3,20,3;570,1,20,3;556,2,20,11;229,2,10,3;171,2,10,5;1306,4,100,7;118,3,10,16;245,1,10,20;1500,3,100,9;1978,3,100,13;533,1,20,26";

			model.RefreshPoint = "2,13,24,32,37,51,44,50,62,73,79,84,93 ";

			model.ColorInfo = 1009;

			msData.Add(model.key, model);

			model = new LevelTemplate();

			model.key = "1040";

			model.BallInfo = "40,2,0,2;804,2,50,2;638,4,20,2;1780,1,100,3;499,4,20,3;514,3,20,5;789,2,50,3;1970,3,100,5;387,3,20,1;605,4,20,1;1754,2,100,3;966,4,50,2;1103,2,100,9;312,1,20,15";

			model.RefreshPoint = "1,5,14,23,32,51,47,53,60,70,79,88,97 ";

			model.ColorInfo = 1009;

			msData.Add(model.key, model);

			model = new LevelTemplate();

			model.key = "1041";

			model.BallInfo = "41,2,0,2;177,2,10,2;104,4,10,2;391,2,20,3;503,2,20,3;717,1,50,5;169,2,10,3;884,3,50,5;334,3,20,1;1258,4,100,1;118,3,10,1;1814,3,100,4;2300,1,100,13;680,2,20,14";

			model.RefreshPoint = "2,7,17,29,33,48,39,47,55,67,80,89,94 ";

			model.ColorInfo = 1009;

			msData.Add(model.key, model);

			model = new LevelTemplate();

			model.key = "1042";

			model.BallInfo = "42,2,0,2;147,2,10,2;150,3,10,2;604,3,20,3;678,4,20,3;1816,3,100,5;179,1,10,3;1086,3,100,5;502,4,20,1;752,2,50,1;1566,2,100,3;674,1,20,6;1932,2,100,7;92,2,5,5";

			model.RefreshPoint = "2,7,13,23,36,56,53,60,73,82,87,90,93 ";

			model.ColorInfo = 1009;

			msData.Add(model.key, model);

			model = new LevelTemplate();

			model.key = "1043";

			model.BallInfo = "43,2,0,2;466,4,20,2;703,2,50,2;1980,1,100,3;807,4,50,3;2397,3,100,5;654,4,20,3;1970,1,100,5;854,3,50,1;301,4,20,1;1597,3,100,7;1280,1,100,9;688,2,20,14;211,3,10,20";

			model.RefreshPoint = "1,11,19,22,31,50,51,59,64,74,84,88,91 ";

			model.ColorInfo = 1009;

			msData.Add(model.key, model);

			model = new LevelTemplate();

			model.key = "1044";

			model.BallInfo = "44,2,0,2;315,3,20,2;305,1,20,2;409,2,20,3;132,2,10,3;1100,1,100,5;1152,4,100,3;383,2,20,5;2824,3,100,7;2060,3,100,3;2864,3,100,9;1630,4,100,7;880,2,50,23;796,2,50,16";

			model.RefreshPoint = "2,9,14,18,22,37,35,46,53,61,69,82,93 ";

			model.ColorInfo = 1010;

			msData.Add(model.key, model);

			model = new LevelTemplate();

			model.key = "1045";

			model.BallInfo = "45,2,0,2;315,2,20,2;876,4,50,2;477,3,20,3;1932,4,100,3;708,2,50,5;2754,3,100,3;1317,1,100,5;396,4,20,1;2416,3,100,1;1486,4,100,6;1679,3,100,12;697,4,20,9;411,3,20,7";

			model.RefreshPoint = "1,4,12,21,31,49,42,46,53,61,70,79,88 ";

			model.ColorInfo = 1010;

			// Last of 45 rows; the keys run from 1001 to 1045 without gaps.
			msData.Add(model.key, model);

        }
        // Reached on every call; after the first call it returns the already filled table without
        // rebuilding it.
        return msData;
    }

    /// <summary>
    /// Finds one record by exact key. The arguments go through ToString and are joined with colons,
    /// with no trailing colon. Tem(1001) and Tem("1001") both look up "1001" and return that row,
    /// while Tem(10, 1) looks up "10:1" and returns null. An empty argument list throws at keys[0],
    /// and a null argument throws on ToString.
    /// </summary>
    public static LevelTemplate Tem(params object[] keys)
    {
        Dic();
        StringBuilder keyStrb = new StringBuilder(keys[0].ToString());
        if (keys.Length > 1)
        {
            for (int i = 1; i < keys.Length; i++)
            {
                // Each later part is preceded by a colon, so two parts give "a:b" and three give
                // "a:b:c".
                keyStrb.Append(":").Append(keys[i].ToString());
            }
        }
        LevelTemplate model;
        // TryGetValue turns a missing key into a null result instead of the exception an indexer
        // would throw, so callers must check for null before use.
        if (msData.TryGetValue(keyStrb.ToString(), out model))
        {
            return model;
        }
        else
        {
            return null;
        }
    } 
    #endregion
}
