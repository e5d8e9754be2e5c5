/*
 * Lazily finds and caches references to the panel's own object and to three child buttons (music,
 * sound and shake), plus the Transform, RectTransform, CanvasRenderer, Image and Button on each.
 * Every getter checks its backing field, fills it on first use and returns the cached value after
 * that. Component getters reach their object through the matching cc object getter, so reading
 * ccMusicBtn_Button first also runs and caches the name lookup behind ccMusicBtn. The other half
 * of SettingPanel reads only the Image and Button getters.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;
public partial class SettingPanel : EffectWidget
{
    /// <summary>
    /// Cache for the panel's own GameObject. It is filled from this.gameObject rather than by a
    /// search, since the panel is the root of the lookups.
    /// </summary>
    private GameObject mSettingPanel;
    public GameObject ccSettingPanel
    {
        get
        {
            // Unity's bool conversion treats both an unassigned field and a destroyed object as
            // false, so either case leads to a fresh assignment.
            if (!mSettingPanel)
            {
                mSettingPanel = this.gameObject;
            }
            return mSettingPanel;
        }
    }
    private Transform mSettingPanelTransform;
    public Transform ccSettingPanelTransform
    {
        get
        {
            if (!mSettingPanelTransform)
            {
                mSettingPanelTransform = ccSettingPanel.transform;
            }
            return mSettingPanelTransform;
        }
    }
    private RectTransform mSettingPanel_RectTransform;
    public RectTransform ccSettingPanel_RectTransform
    {
        get { 
            // For Unity component types, == null uses Unity's overloaded equality. If the object
            // has no RectTransform, the field stays null and GetComponent runs again on each
            // access.
            if (mSettingPanel_RectTransform == null)
            {
                mSettingPanel_RectTransform = ccSettingPanel.GetComponent<RectTransform>();
            }
            return mSettingPanel_RectTransform;
        }
    }
     private CanvasRenderer mSettingPanel_CanvasRenderer;
     public CanvasRenderer ccSettingPanel_CanvasRenderer
     {
         get { 
             if (mSettingPanel_CanvasRenderer == null)
             {
                 // This goes through ccSettingPanel, not mSettingPanel directly, so the root
                 // object is cached even if this getter is the first one used.
                 mSettingPanel_CanvasRenderer = ccSettingPanel.GetComponent<CanvasRenderer>();
             }
             return mSettingPanel_CanvasRenderer;
         }
     }
     private Image mSettingPanel_Image;
     public Image ccSettingPanel_Image
     {
         get { 
             if (mSettingPanel_Image == null)
             {
                 mSettingPanel_Image = ccSettingPanel.GetComponent<Image>();
             }
             return mSettingPanel_Image;
         }
     }
    /// <summary>
    /// Cache for the child found by the exact name "MusicBtn". Renaming that child in the hierarchy
    /// breaks every Music getter below.
    /// </summary>
    private GameObject mMusicBtn;
    public GameObject ccMusicBtn
    {
        get
        {
            if (!mMusicBtn)
            {
                // The search starts at this panel's object. If it yields nothing, the field stays
                // unset and the search repeats on each later access.
                mMusicBtn = WJUtils.FindGameObjectByNameInAllChildren(this.gameObject, "MusicBtn");
            }
            return mMusicBtn;
        }
    }
    private Transform mMusicBtnTransform;
    public Transform ccMusicBtnTransform
    {
        get
        {
            // ccMusicBtn is dereferenced here, so a failed name lookup surfaces as an exception at
            // this line rather than in the search itself.
            if (!mMusicBtnTransform)
            {
                mMusicBtnTransform = ccMusicBtn.transform;
            }
            return mMusicBtnTransform;
        }
    }
    private RectTransform mMusicBtn_RectTransform;
    public RectTransform ccMusicBtn_RectTransform
    {
        get { 
            if (mMusicBtn_RectTransform == null)
            {
                mMusicBtn_RectTransform = ccMusicBtn.GetComponent<RectTransform>();
            }
            return mMusicBtn_RectTransform;
        }
    }
     private CanvasRenderer mMusicBtn_CanvasRenderer;
     public CanvasRenderer ccMusicBtn_CanvasRenderer
     {
         get { 
             if (mMusicBtn_CanvasRenderer == null)
             {
                 mMusicBtn_CanvasRenderer = ccMusicBtn.GetComponent<CanvasRenderer>();
             }
             return mMusicBtn_CanvasRenderer;
         }
     }
     private Image mMusicBtn_Image;
     public Image ccMusicBtn_Image
     {
         get { 
             if (mMusicBtn_Image == null)
             {
                 // OnClickMusic and InitSettingPanel swap this Image's sprite to show the
                 // background-music state.
                 mMusicBtn_Image = ccMusicBtn.GetComponent<Image>();
             }
             return mMusicBtn_Image;
         }
     }
     private Button mMusicBtn_Button;
     public Button ccMusicBtn_Button
     {
         get { 
             if (mMusicBtn_Button == null)
             {
                 // The click handler for music is attached to this Button during panel setup. It
                 // stays null until a Button component is present on the found object.
                 mMusicBtn_Button = ccMusicBtn.GetComponent<Button>();
             }
             return mMusicBtn_Button;
         }
     }
    private GameObject mSoundBtn;
    public GameObject ccSoundBtn
    {
        get
        {
            if (!mSoundBtn)
            {
                // This mirrors the music lookup but uses the child name "SoundBtn". Each button
                // keeps its own set of cached fields, so a miss on one does not affect the others.
                mSoundBtn = WJUtils.FindGameObjectByNameInAllChildren(this.gameObject, "SoundBtn");
            }
            return mSoundBtn;
        }
    }
    private Transform mSoundBtnTransform;
    public Transform ccSoundBtnTransform
    {
        get
        {
            if (!mSoundBtnTransform)
            {
                // This depends on ccSoundBtn, so it has the same exception risk as the music
                // Transform getter when "SoundBtn" is absent.
                mSoundBtnTransform = ccSoundBtn.transform;
            }
            return mSoundBtnTransform;
        }
    }
    private RectTransform mSoundBtn_RectTransform;
    public RectTransform ccSoundBtn_RectTransform
    {
        get { 
            if (mSoundBtn_RectTransform == null)
            {
                mSoundBtn_RectTransform = ccSoundBtn.GetComponent<RectTransform>();
            }
            return mSoundBtn_RectTransform;
        }
    }
     private CanvasRenderer mSoundBtn_CanvasRenderer;
     public CanvasRenderer ccSoundBtn_CanvasRenderer
     {
         get { 
             if (mSoundBtn_CanvasRenderer == null)
             {
                 mSoundBtn_CanvasRenderer = ccSoundBtn.GetComponent<CanvasRenderer>();
             }
             return mSoundBtn_CanvasRenderer;
         }
     }
     private Image mSoundBtn_Image;
     public Image ccSoundBtn_Image
     {
         get { 
             if (mSoundBtn_Image == null)
             {
                 mSoundBtn_Image = ccSoundBtn.GetComponent<Image>();
             }
             return mSoundBtn_Image;
         }
     }
     private Button mSoundBtn_Button;
     public Button ccSoundBtn_Button
     {
         get { 
             if (mSoundBtn_Button == null)
             {
                 mSoundBtn_Button = ccSoundBtn.GetComponent<Button>();
             }
             return mSoundBtn_Button;
         }
     }
    private GameObject mShakeBtn;
    public GameObject ccShakeBtn
    {
        get
        {
            if (!mShakeBtn)
            {
                // The child name "ShakeBtn" must match the hierarchy exactly. The vibration toggle
                // uses this object's Image and Button.
                mShakeBtn = WJUtils.FindGameObjectByNameInAllChildren(this.gameObject, "ShakeBtn");
            }
            return mShakeBtn;
        }
    }
    private Transform mShakeBtnTransform;
    public Transform ccShakeBtnTransform
    {
        get
        {
            if (!mShakeBtnTransform)
            {
                mShakeBtnTransform = ccShakeBtn.transform;
            }
            return mShakeBtnTransform;
        }
    }
    private RectTransform mShakeBtn_RectTransform;
    public RectTransform ccShakeBtn_RectTransform
    {
        get { 
            if (mShakeBtn_RectTransform == null)
            {
                mShakeBtn_RectTransform = ccShakeBtn.GetComponent<RectTransform>();
            }
            return mShakeBtn_RectTransform;
        }
    }
     private CanvasRenderer mShakeBtn_CanvasRenderer;
     public CanvasRenderer ccShakeBtn_CanvasRenderer
     {
         get { 
             if (mShakeBtn_CanvasRenderer == null)
             {
                 mShakeBtn_CanvasRenderer = ccShakeBtn.GetComponent<CanvasRenderer>();
             }
             return mShakeBtn_CanvasRenderer;
         }
     }
     private Image mShakeBtn_Image;
     public Image ccShakeBtn_Image
     {
         get { 
             if (mShakeBtn_Image == null)
             {
                 // The shake sprite is set here from Common.IsHaveShockEffect, both at setup and
                 // on every click.
                 mShakeBtn_Image = ccShakeBtn.GetComponent<Image>();
             }
             return mShakeBtn_Image;
         }
     }
     private Button mShakeBtn_Button;
     public Button ccShakeBtn_Button
     {
         get { 
             if (mShakeBtn_Button == null)
             {
                 // This is the last cached lookup. OnClickShake is registered on this Button once,
                 // when the panel wakes.
                 mShakeBtn_Button = ccShakeBtn.GetComponent<Button>();
             }
             return mShakeBtn_Button;
         }
     }
}
