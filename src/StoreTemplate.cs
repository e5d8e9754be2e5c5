/*
 * Holds a fixed table of six store offers, each with a key, an icon name, a purchase id string and
 * a coin amount. Lookups use the same lazily built shared dictionary as the speed table. Dic fills
 * msData once; Tem does an exact lookup on ":"-joined arguments and returns null on a miss. Lis
 * returns the records whose keys begin with the given segments. The keys here are single words, so
 * Tem("Game") finds one offer and Lis() with no arguments returns all six.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
    public class StoreTemplate
    {
        public string key;
        public string Icon;
        public string IapId;
        /// <summary>
        /// Coins granted by the offer. "NoAds" is the only entry with 0.
        /// </summary>
        public int GetCoin;
        protected static Dictionary<string,StoreTemplate> msData = new Dictionary<string,StoreTemplate>();
        /// <summary>
        /// Raised on the first Dic call so a second call does not Add the six keys again, which
        /// would throw.
        /// </summary>
        protected static bool msIsInit = false;
        public static System.Collections.Generic.List<StoreTemplate> Lis(params object[] keys){
            Dic();
            string tKey = string.Empty;
            foreach(object tO in keys)
            {
                tKey += tO.ToString() + ":";
            }
            System.Collections.Generic.List<StoreTemplate> tResult = new System.Collections.Generic.List<StoreTemplate>();
            foreach(System.Collections.Generic.KeyValuePair<string,StoreTemplate> kV in msData)
            {
                // Matching stops at a segment boundary. Lis("Game") builds "Game:", so it matches
                // only "Game:" and not "GetAll:".
                if((kV.Key + ":").StartsWith(tKey))
                {
                    tResult.Add(kV.Value);
                }
            }
            return tResult;
        }
        public static System.Collections.Generic.Dictionary<string,StoreTemplate> Dic(){
            if (msIsInit)
            {
                return msData;
            }
            
                msIsInit = true;
                StoreTemplate tData = new StoreTemplate();
                tData.key = "GetAll";
                tData.Icon = "Store_Get All";
                tData.IapId = "lb20160302ppprpgetall";
                tData.GetCoin = 500;
                msData.Add(tData.key,tData);
                
                tData = new StoreTemplate();
                tData.key = "Game";
                tData.Icon = "Store_Get All Games";
                tData.IapId = "lb20160302ppprpgetgames";
                tData.GetCoin = 250;
                msData.Add(tData.key,tData);
                
                tData = new StoreTemplate();
                tData.key = "Item";
                tData.Icon = "Store_Get All Items";
                tData.IapId = "lb20160302ppprpgetitems";
                tData.GetCoin = 150;
                msData.Add(tData.key,tData);
                
                tData = new StoreTemplate();
                tData.key = "NoAds";
                tData.Icon = "Store_ads";
                tData.IapId = "lb20160302ppprpremoveads";
                tData.GetCoin = 0;
                msData.Add(tData.key,tData);
                
                tData = new StoreTemplate();
                tData.key = "Dress";
                tData.Icon = "Store_Get All Decorates";
                tData.IapId = "lb20160302ppprpgetcostumes";
                tData.GetCoin = 150;
                msData.Add(tData.key,tData);
                
                tData = new StoreTemplate();
                tData.key = "Pony";
                tData.Icon = "Store_Get All Pony";
                tData.IapId = "lb20160302ppprpgetpony";
                tData.GetCoin = 250;
                msData.Add(tData.key,tData);
            
            return msData;
        }
        public static StoreTemplate Tem(params object[] keys){
            Dic();
            // Needs at least one argument; with none, keys[0] throws IndexOutOfRangeException.
            StringBuilder tKey = new StringBuilder(keys[0].ToString());
            if(keys.Length > 1)
            {
                for(int i = 1;i < keys.Length;i++)
                {
                    tKey.Append(":").Append(keys[i].ToString());
                }
            }
            StoreTemplate tData;
            if(msData.TryGetValue(tKey.ToString(),out tData))
            {
                // Hit for keys such as "Pony". Any key not in the table, "pony" included because
                // lookups are case-sensitive, falls through to null.
                return tData;
            }
            return null;
        }
    }
