/*
 * Serves as the base for scene scripts. Unity's Awake, Start and OnDestroy forward to virtual
 * hooks that subclasses override. Each frame, a release of the Escape key, which is the Android
 * back button, is passed on to WJUtils. On destroy, all tweens are killed and all sound effects
 * stop.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;
using TMPro;
/// <summary>
/// 需要所有类共用的数据
/// </summary>
public class PBase : MonoBehaviour
{
    protected Common.AdsPosition mAdPos = Common.AdsPosition.Bottom;

    void Awake()
    {
        SuperAwake();
    }

    // Use this for initialization
    void Start()
    {
        SuperStart();
    }

    void OnDestroy()
    {
        SuperDestroy();
    }

    protected virtual void SuperAwake()
    {
    }

    protected virtual void SuperStart()
    {
    }

    protected virtual void SuperDestroy()
    {
        // KillAll(false) stops every tween in the app without jumping it to its end values.
        DOTween.KillAll(false);
        WJSound2D.StopAllEffect();
    }


    void LateUpdate()
    {
        if (Input.GetKeyUp(KeyCode.Escape))//检测安卓返回键
        {
            WJUtils.CallAction_Void(16, string.Empty);
        }
    }

    protected void OnBannerShow()
    {
        if (!WJUtils.IsAdsVisible())
        {
            ShowAds();
        }
    }

    /// <summary>
    /// 显示广告
    /// </summary>
    protected void ShowAds()
    {
        Common.ShowAds(mAdPos);
    }

    /// <summary>
    /// 隐藏广告
    /// </summary>
    protected void HideAds()
    {
        WJUtils.HideAds();
    }
}
