/*
 * Makes three toggle buttons that flip shared settings: vibration and sound effects on Common, and
 * background-music mute on WJSound2D. Each button's sprite is kept in step with its flag. The
 * flags live outside the panel, so InitSettingPanel first draws each icon from the current values
 * and then registers the click handlers. Each handler flips its flag and redraws only its own icon
 * with the same mapping. Sprites come from Resources and are cached by name.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class SettingPanel
{
      /// <summary>
      /// Cache from sprite name to loaded Sprite, so repeated toggles do not reload from Resources.
      /// </summary>
      private System.Collections.Generic.Dictionary<string,Sprite> spriteDic =new System.Collections.Generic.Dictionary<string, Sprite>(); 
     

        /// <summary>
        ///  Execute When Awake 
        /// </summary> 
        protected override void SuperOnAwake()
        {
            base.SuperOnAwake();
            // InitSettingPanel adds listeners without removing old ones, so it must run only once.
            // A second call would make one click toggle twice, leaving the flag unchanged.
            InitSettingPanel();
        }
        private void OnClickShake()
        {
            // The flag is flipped before the sprite is picked, so the icon reflects the new value.
            // For example, false becomes true and the button shows "icon-VibrateOff".
            Common.IsHaveShockEffect= !Common.IsHaveShockEffect;
            if (Common.IsHaveShockEffect)
            {
                ccShakeBtn_Image.sprite = FindSprite("icon-VibrateOff");
            }
            else
            {
                ccShakeBtn_Image.sprite = FindSprite("icon-VibrateOn");
            }
        }

        private void OnClickMusic()
        {
            // This is a mute flag, unlike the other two. true means music is off, and the icon
            // shows "icon-BgmOff".
            WJSound2D.MuteBackground = !WJSound2D.MuteBackground;

            if (WJSound2D.MuteBackground)
            {
                ccMusicBtn_Image.sprite = FindSprite("icon-BgmOff");
            }
            else
            {
                ccMusicBtn_Image.sprite = FindSprite("icon-BgmOn");
            }
        }

        private void OnClickSound()
        {
            Common.IsHaveSoundEffect = !Common.IsHaveSoundEffect;

            if (Common.IsHaveSoundEffect)
            {
                ccSoundBtn_Image.sprite = FindSprite("icon-SoundOff");
            }
            else
            {
                ccSoundBtn_Image.sprite = FindSprite("icon-SoundOn");
            }
        }

        private void InitSettingPanel()
        {
            // These branches repeat the mapping used by the click handlers, so the initial icons
            // match what a click would produce for the same flag values.
            if (Common.IsHaveShockEffect)
            {
                ccShakeBtn_Image.sprite = FindSprite("icon-VibrateOff");
            }
            else
            {
                ccShakeBtn_Image.sprite = FindSprite("icon-VibrateOn");
            }

            if (WJSound2D.MuteBackground)
            {
                ccMusicBtn_Image.sprite = FindSprite("icon-BgmOff");
            }
            else
            {
                ccMusicBtn_Image.sprite = FindSprite("icon-BgmOn");
            }

            if (Common.IsHaveSoundEffect)
            {
                ccSoundBtn_Image.sprite = FindSprite("icon-SoundOff");
            }
            else
            {
                ccSoundBtn_Image.sprite = FindSprite("icon-SoundOn");
            }

            ccMusicBtn_Button.onClick.AddListener(OnClickMusic);
            ccSoundBtn_Button.onClick.AddListener(OnClickSound);
            ccShakeBtn_Button.onClick.AddListener(OnClickShake);
        }
        private Sprite FindSprite(string SpriteName)
        {
            // The check prevents Add from throwing on a duplicate key.
            if (spriteDic.ContainsKey(SpriteName))
            {
                return spriteDic[SpriteName];
            }
            else
            {
              // The name is appended to "UI/Texture/", so "icon-BgmOn" loads
              // "UI/Texture/icon-BgmOn". A failed load stores null, and later calls return that
              // cached null without retrying.
              Sprite s_Sprite  =   Resources.Load<Sprite>("UI/Texture/"+SpriteName);
                spriteDic.Add(SpriteName,s_Sprite); 
                return s_Sprite;
            }
        }
}
