/*
 * Holds a fixed, in-memory table of 91 speed levels and answers lookups over it. Each level pairs
 * a string key with a FireSpeed value and a coin cost. Dic builds the table on its first call and
 * then keeps handing back the same shared static dictionary. Lis and Tem both call Dic first, so
 * callers never need to set anything up. Tem joins its arguments with ":" into one key for an
 * exact match and returns null on a miss. Lis treats its arguments as leading colon-separated
 * segments and collects every record whose key begins with them.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
    public class SpeedTemplate
    {
        /// <summary>
        /// Lookup key of this record. Dic also stores the record in msData under this same string,
        /// so the field and the dictionary key are equal. In this table the keys run from "1001" to
        /// "1091" with no gaps.
        /// </summary>
        public string key;
        /// <summary>
        /// Speed value of this level. Throughout the table it equals the numeric key minus 998:
        /// "1001" gives 3, "1050" gives 52, "1091" gives 93.
        /// </summary>
        public int FireSpeed;
        /// <summary>
        /// Coin price of this level. It rises with every key in the table, from 1 at "1001" to
        /// 10030 at "1091", while FireSpeed rises by exactly one per level.
        /// </summary>
        public int FireSpeedCostCoins;
        /// <summary>
        /// Single table shared by all callers and keyed by key. Dic fills it once and returns it
        /// directly, so any change a caller makes to this dictionary or to one of its records is
        /// seen by every later Lis, Tem or Dic call.
        /// </summary>
        protected static Dictionary<string,SpeedTemplate> msData = new Dictionary<string,SpeedTemplate>();
        /// <summary>
        /// Set on the first Dic run so later calls return the existing table. Without it, a second
        /// call would Add the same keys again, and Dictionary.Add throws ArgumentException on a
        /// duplicate key.
        /// </summary>
        protected static bool msIsInit = false;
        /// <summary>
        /// Collects every record whose key, read as ":"-separated segments, begins with the given
        /// arguments. Each argument becomes text through ToString, so Lis(1001) and Lis("1001")
        /// behave the same. Results follow the dictionary's enumeration order, which is not
        /// documented as sorted.
        /// </summary>
        public static System.Collections.Generic.List<SpeedTemplate> Lis(params object[] keys){
            // msData starts empty, so the table must be built before it is scanned. Without this
            // call, a Lis made before any Dic or Tem call would return nothing.
            Dic();
            string tKey = string.Empty;
            foreach(object tO in keys)
            {
                // Every segment, the last included, gets a trailing ":". For example, Lis("1001")
                // builds "1001:". A null argument throws a NullReferenceException here from
                // ToString.
                tKey += tO.ToString() + ":";
            }
            // A new list is built on each call, so callers may add to or clear it without touching
            // msData. The records it holds are still the shared instances.
            System.Collections.Generic.List<SpeedTemplate> tResult = new System.Collections.Generic.List<SpeedTemplate>();
            foreach(System.Collections.Generic.KeyValuePair<string,SpeedTemplate> kV in msData)
            {
                // The record key also gets a trailing ":", so a match must end on a segment
                // boundary. "1001:" matches Lis("1001"), but Lis("10") builds "10:", and none of
                // these four-digit keys starts with that. With no arguments, tKey stays empty,
                // every key starts with it, and all 91 records are returned.
                if((kV.Key + ":").StartsWith(tKey))
                {
                    tResult.Add(kV.Value);
                }
            }
            // Returns an empty list, never null, when nothing matches.
            return tResult;
        }
        /// <summary>
        /// Builds the speed table on the first call and returns that same dictionary on every later
        /// call. Lis and Tem call it first, so they never see an empty table.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string,SpeedTemplate> Dic(){
            // Fast path for every call after the first: no records are created or added again.
            if (msIsInit)
            {
                return msData;
            }
            
                // The flag is raised before the entries are added. Any Dic call made after this
                // point returns the existing msData instead of starting a second fill.
                msIsInit = true;
                // Lowest level: speed 3 for 1 coin. Each block below creates a fresh object before
                // filling it. Reusing one instance would leave every key pointing at the same
                // record holding the last values written.
                SpeedTemplate tData = new SpeedTemplate();
                tData.key = "1001";
                tData.FireSpeed = 3;
                tData.FireSpeedCostCoins = 1;
                msData.Add(tData.key,tData);
                
                // One FireSpeed point above "1001" for 3 coins. Every later step also adds exactly
                // one point, while the price steps grow unevenly.
                tData = new SpeedTemplate();
                tData.key = "1002";
                tData.FireSpeed = 4;
                tData.FireSpeedCostCoins = 3;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1003";
                tData.FireSpeed = 5;
                tData.FireSpeedCostCoins = 7;
                msData.Add(tData.key,tData);
                
                // From here up to "1016", prices climb by only 1 to 3 coins per level: 8, 9, 11,
                // 13, 14, 16 and so on.
                tData = new SpeedTemplate();
                tData.key = "1004";
                tData.FireSpeed = 6;
                tData.FireSpeedCostCoins = 8;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1005";
                tData.FireSpeed = 7;
                tData.FireSpeedCostCoins = 9;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1006";
                tData.FireSpeed = 8;
                tData.FireSpeedCostCoins = 11;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1007";
                tData.FireSpeed = 9;
                tData.FireSpeedCostCoins = 13;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1008";
                tData.FireSpeed = 10;
                tData.FireSpeedCostCoins = 14;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1009";
                tData.FireSpeed = 11;
                tData.FireSpeedCostCoins = 16;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1010";
                tData.FireSpeed = 12;
                tData.FireSpeedCostCoins = 18;
                msData.Add(tData.key,tData);
                
                // Price jumps by 3 here (18 to 21), after single and double steps further up the
                // table.
                tData = new SpeedTemplate();
                tData.key = "1011";
                tData.FireSpeed = 13;
                tData.FireSpeedCostCoins = 21;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1012";
                tData.FireSpeed = 14;
                tData.FireSpeedCostCoins = 23;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1013";
                tData.FireSpeed = 15;
                tData.FireSpeedCostCoins = 25;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1014";
                tData.FireSpeed = 16;
                tData.FireSpeedCostCoins = 27;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1015";
                tData.FireSpeed = 17;
                tData.FireSpeedCostCoins = 29;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1016";
                tData.FireSpeed = 18;
                tData.FireSpeedCostCoins = 31;
                msData.Add(tData.key,tData);
                
                // Step widens to 3 coins per level: 31 at "1016" to 34 here, then 37, 40, 43, 46.
                tData = new SpeedTemplate();
                tData.key = "1017";
                tData.FireSpeed = 19;
                tData.FireSpeedCostCoins = 34;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1018";
                tData.FireSpeed = 20;
                tData.FireSpeedCostCoins = 37;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1019";
                tData.FireSpeed = 21;
                tData.FireSpeedCostCoins = 40;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1020";
                tData.FireSpeed = 22;
                tData.FireSpeedCostCoins = 43;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1021";
                tData.FireSpeed = 23;
                tData.FireSpeedCostCoins = 46;
                msData.Add(tData.key,tData);
                
                // Step widens again to 4 coins: 46 at "1021" to 50 here, then 54 and 58.
                tData = new SpeedTemplate();
                tData.key = "1022";
                tData.FireSpeed = 24;
                tData.FireSpeedCostCoins = 50;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1023";
                tData.FireSpeed = 25;
                tData.FireSpeedCostCoins = 54;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1024";
                tData.FireSpeed = 26;
                tData.FireSpeedCostCoins = 58;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1025";
                tData.FireSpeed = 27;
                tData.FireSpeedCostCoins = 63;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1026";
                tData.FireSpeed = 28;
                tData.FireSpeedCostCoins = 68;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1027";
                tData.FireSpeed = 29;
                tData.FireSpeedCostCoins = 74;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1028";
                tData.FireSpeed = 30;
                tData.FireSpeedCostCoins = 80;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1029";
                tData.FireSpeed = 31;
                tData.FireSpeedCostCoins = 86;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1030";
                tData.FireSpeed = 32;
                tData.FireSpeedCostCoins = 93;
                msData.Add(tData.key,tData);
                
                // First level priced at 100 coins. The per-level step keeps widening after it: 8
                // to reach 108, then 9, then 10 from "1033" to "1034".
                tData = new SpeedTemplate();
                tData.key = "1031";
                tData.FireSpeed = 33;
                tData.FireSpeedCostCoins = 100;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1032";
                tData.FireSpeed = 34;
                tData.FireSpeedCostCoins = 108;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1033";
                tData.FireSpeed = 35;
                tData.FireSpeedCostCoins = 117;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1034";
                tData.FireSpeed = 36;
                tData.FireSpeedCostCoins = 127;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1035";
                tData.FireSpeed = 37;
                tData.FireSpeedCostCoins = 137;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1036";
                tData.FireSpeed = 38;
                tData.FireSpeedCostCoins = 148;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1037";
                tData.FireSpeed = 39;
                tData.FireSpeedCostCoins = 160;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1038";
                tData.FireSpeed = 40;
                tData.FireSpeedCostCoins = 172;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1039";
                tData.FireSpeed = 41;
                tData.FireSpeedCostCoins = 186;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1040";
                tData.FireSpeed = 42;
                tData.FireSpeedCostCoins = 201;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1041";
                tData.FireSpeed = 43;
                tData.FireSpeedCostCoins = 217;
                msData.Add(tData.key,tData);
                
                // Price steps are now in the high teens: 217 at "1041" to 235 here, then 254 and
                // 274.
                tData = new SpeedTemplate();
                tData.key = "1042";
                tData.FireSpeed = 44;
                tData.FireSpeedCostCoins = 235;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1043";
                tData.FireSpeed = 45;
                tData.FireSpeedCostCoins = 254;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1044";
                tData.FireSpeed = 46;
                tData.FireSpeedCostCoins = 274;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1045";
                tData.FireSpeed = 47;
                tData.FireSpeedCostCoins = 296;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1046";
                tData.FireSpeed = 48;
                tData.FireSpeedCostCoins = 320;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1047";
                tData.FireSpeed = 49;
                tData.FireSpeedCostCoins = 345;
                msData.Add(tData.key,tData);
                
                // 345 at "1047" to 373 here is a 28-coin step. Each price is now roughly 8 percent
                // above the one before it.
                tData = new SpeedTemplate();
                tData.key = "1048";
                tData.FireSpeed = 50;
                tData.FireSpeedCostCoins = 373;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1049";
                tData.FireSpeed = 51;
                tData.FireSpeedCostCoins = 403;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1050";
                tData.FireSpeed = 52;
                tData.FireSpeedCostCoins = 435;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1051";
                tData.FireSpeed = 53;
                tData.FireSpeedCostCoins = 470;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1052";
                tData.FireSpeed = 54;
                tData.FireSpeedCostCoins = 507;
                msData.Add(tData.key,tData);
                
                // Around here the per-level increase passes 40 coins: 507 at "1052" to 548.
                tData = new SpeedTemplate();
                tData.key = "1053";
                tData.FireSpeed = 55;
                tData.FireSpeedCostCoins = 548;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1054";
                tData.FireSpeed = 56;
                tData.FireSpeedCostCoins = 592;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1055";
                tData.FireSpeed = 57;
                tData.FireSpeedCostCoins = 639;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1056";
                tData.FireSpeed = 58;
                tData.FireSpeedCostCoins = 691;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1057";
                tData.FireSpeed = 59;
                tData.FireSpeedCostCoins = 746;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1058";
                tData.FireSpeed = 60;
                tData.FireSpeedCostCoins = 806;
                msData.Add(tData.key,tData);
                
                // From this level on every price is a multiple of 10, starting at 870.
                tData = new SpeedTemplate();
                tData.key = "1059";
                tData.FireSpeed = 61;
                tData.FireSpeedCostCoins = 870;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1060";
                tData.FireSpeed = 62;
                tData.FireSpeedCostCoins = 940;
                msData.Add(tData.key,tData);
                
                // First level priced above 1000 coins (940 at "1060" to 1020). After it, prices
                // step by 80 and then 100 coins.
                tData = new SpeedTemplate();
                tData.key = "1061";
                tData.FireSpeed = 63;
                tData.FireSpeedCostCoins = 1020;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1062";
                tData.FireSpeed = 64;
                tData.FireSpeedCostCoins = 1100;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1063";
                tData.FireSpeed = 65;
                tData.FireSpeedCostCoins = 1180;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1064";
                tData.FireSpeed = 66;
                tData.FireSpeedCostCoins = 1280;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1065";
                tData.FireSpeed = 67;
                tData.FireSpeedCostCoins = 1380;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1066";
                tData.FireSpeed = 68;
                tData.FireSpeedCostCoins = 1490;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1067";
                tData.FireSpeed = 69;
                tData.FireSpeedCostCoins = 1610;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1068";
                tData.FireSpeed = 70;
                tData.FireSpeedCostCoins = 1740;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1069";
                tData.FireSpeed = 71;
                tData.FireSpeedCostCoins = 1880;
                msData.Add(tData.key,tData);
                
                // Mid-upper range. 1880 at "1069" to 2030 here is again about 8 percent, so the
                // absolute step keeps growing level by level.
                tData = new SpeedTemplate();
                tData.key = "1070";
                tData.FireSpeed = 72;
                tData.FireSpeedCostCoins = 2030;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1071";
                tData.FireSpeed = 73;
                tData.FireSpeedCostCoins = 2190;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1072";
                tData.FireSpeed = 74;
                tData.FireSpeedCostCoins = 2370;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1073";
                tData.FireSpeed = 75;
                tData.FireSpeedCostCoins = 2560;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1074";
                tData.FireSpeed = 76;
                tData.FireSpeedCostCoins = 2760;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1075";
                tData.FireSpeed = 77;
                tData.FireSpeedCostCoins = 2980;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1076";
                tData.FireSpeed = 78;
                tData.FireSpeedCostCoins = 3220;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1077";
                tData.FireSpeed = 79;
                tData.FireSpeedCostCoins = 3480;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1078";
                tData.FireSpeed = 80;
                tData.FireSpeedCostCoins = 3760;
                msData.Add(tData.key,tData);
                
                // Price passes 4000 here. The step from "1078" is 300 coins (3760 to 4060).
                tData = new SpeedTemplate();
                tData.key = "1079";
                tData.FireSpeed = 81;
                tData.FireSpeedCostCoins = 4060;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1080";
                tData.FireSpeed = 82;
                tData.FireSpeedCostCoins = 4380;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1081";
                tData.FireSpeed = 83;
                tData.FireSpeedCostCoins = 4730;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1082";
                tData.FireSpeed = 84;
                tData.FireSpeedCostCoins = 5110;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1083";
                tData.FireSpeed = 85;
                tData.FireSpeedCostCoins = 5520;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1084";
                tData.FireSpeed = 86;
                tData.FireSpeedCostCoins = 5960;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1085";
                tData.FireSpeed = 87;
                tData.FireSpeedCostCoins = 6430;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1086";
                tData.FireSpeed = 88;
                tData.FireSpeedCostCoins = 6930;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1087";
                tData.FireSpeed = 89;
                tData.FireSpeedCostCoins = 7470;
                msData.Add(tData.key,tData);
                
                // Price passes 8000 here. The per-level step is now several hundred coins (7470 to
                // 8050).
                tData = new SpeedTemplate();
                tData.key = "1088";
                tData.FireSpeed = 90;
                tData.FireSpeedCostCoins = 8050;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1089";
                tData.FireSpeed = 91;
                tData.FireSpeedCostCoins = 8670;
                msData.Add(tData.key,tData);
                
                tData = new SpeedTemplate();
                tData.key = "1090";
                tData.FireSpeed = 92;
                tData.FireSpeedCostCoins = 9330;
                msData.Add(tData.key,tData);
                
                // Highest level: speed 93 for 10030 coins, the only five-digit price. A level
                // added after it needs a new unique key, since a repeated key makes Add throw and
                // stops the fill part-way.
                tData = new SpeedTemplate();
                tData.key = "1091";
                tData.FireSpeed = 93;
                tData.FireSpeedCostCoins = 10030;
                msData.Add(tData.key,tData);
            
            // Returns the live shared dictionary, not a copy. Adding, removing or editing entries
            // through it changes what Lis and Tem return afterwards.
            return msData;
        }
        /// <summary>
        /// Exact lookup by key. The arguments are turned into text with ToString and joined with
        /// ":". Tem("1001") and Tem(1001) both build "1001" and return that record. Tem(1001, 2)
        /// builds "1001:2", which no key here has, so it returns null.
        /// </summary>
        public static SpeedTemplate Tem(params object[] keys){
            Dic();
            // The first argument seeds the builder so separators go only between parts. At least
            // one argument is required: with none, keys[0] throws IndexOutOfRangeException, and a
            // null first argument throws on ToString.
            StringBuilder tKey = new StringBuilder(keys[0].ToString());
            if(keys.Length > 1)
            {
                for(int i = 1;i < keys.Length;i++)
                {
                    // For three arguments a, b, c this builds "a:b:c", the same layout that Lis
                    // matches against as leading segments.
                    tKey.Append(":").Append(keys[i].ToString());
                }
            }
            SpeedTemplate tData;
            // TryGetValue makes a missing key return null instead of throwing
            // KeyNotFoundException. Callers must therefore check the result before reading its
            // fields.
            if(msData.TryGetValue(tKey.ToString(),out tData))
            {
                return tData;
            }
            return null;
        }
    }
