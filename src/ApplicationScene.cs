/*
 * On quit it saves the current UTC time to PlayerPrefs as a round-trip "o" string. On Awake it
 * reads that string back and sets the shared static timeSpan to now minus the saved time, or to
 * zero when nothing was saved.
 */
using System;
using System.Globalization;
using UnityEngine;

namespace Assets.Scripts
{
    /// <summary>
    /// 记录退出时间, 启动时算出离线时长
    /// </summary>
    public class ApplicationScene : MonoBehaviour
    {
        // 距上次退出的时长, 第一次运行为0
        public static TimeSpan timeSpan;

        const string quitTimeKey = "quitTime";

        private void Awake()
        {
            string quitTime = PlayerPrefs.GetString(quitTimeKey, string.Empty);
            timeSpan = quitTime == string.Empty ? TimeSpan.Zero
                : DateTime.UtcNow - DateTime.Parse(quitTime, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
        }

        private void OnApplicationQuit()
        {
            PlayerPrefs.SetString(quitTimeKey, DateTime.UtcNow.ToString("o", CultureInfo.InvariantCulture));
        }
    }
}
