/*
 * Base behaviour for UI panels that slide, fade or hide behind a cover using DOTween. On wake it
 * caches the size source for all off-screen positions, which is the RectTransform of the object
 * named "Canvas", along with its own CanvasGroup and the shared "CutScreen" cover group. Each
 * transition first turns raycast blocking off, so the panel's buttons ignore taps while it moves.
 * It then kills any earlier tween keyed on the group and starts a new one. On completion that
 * tween turns taps back on, runs the callback, or destroys the panel. Exit methods first remove
 * the panel's name from PanelManager's registry, so the name is free again while the panel is
 * still animating away.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

/// <summary>
/// Subclasses add setup by overriding SuperOnAwake and SuperOnStart instead of declaring their own
/// Awake or Start, so this base setup still runs.
/// </summary>
public class EffectWidget : MonoBehaviour {
    /// <summary>
    /// The canvas RectTransform. Its sizeDelta is the screen size used as the distance for every
    /// off-screen start or end point.
    /// </summary>
    protected RectTransform mCanvasRectTransform;
    protected CanvasGroup mCanvasGroup;

    void Awake() {
        SuperOnAwake( );
    }

    void Start() {
        SuperOnStart( );
    }


    /// <summary>
    /// Called from Awake, which Unity runs inside AddComponent when the object is active. That
    /// means these fields are already set when PanelManager.Create goes on to call a transition.
    /// </summary>
    protected virtual void SuperOnAwake() {
        // Requires an active object named "Canvas". If there is none, Find returns null and
        // GetComponent fails here.
        mCanvasRectTransform = GameObject.Find( "Canvas" ).GetComponent<RectTransform>( );
        mCanvasGroup = gameObject.GetComponent<CanvasGroup>( );
        mCutScreen = WJUtils.FindComponent<CanvasGroup>( mCanvasRectTransform.gameObject , "CutScreen" );
        // 为容器对象增加CanvasGroup 组件
        if (mCanvasGroup == null) {
            // All fades and raycast switches go through this group, so a template without one gets
            // it here.
            mCanvasGroup = gameObject.AddComponent<CanvasGroup>( );
        }

        // 初始化位置
        gameObject.transform.localPosition = new Vector2( 0 , 0 );
    }

    protected virtual void SuperOnStart() {

    }

    // ===========过渡特效=============

    /// <summary>
    /// 弹出页放置到面板的上、左上、右侧位置(默认中间)
    /// </summary>
    /// <param name="StartPos">定位，0为中间，1为上，-1为下</param>
    public void PlaceToSide(int StartPos = 0) {
        // Moves the panel by whole canvas heights. On a 1920-high canvas, 1 gives y=1920, just
        // above the view; -1 gives y=-1920, just below it; 0 centres the panel. x is always reset
        // to 0.
        gameObject.transform.localPosition = new Vector2( 0 , StartPos * mCanvasRectTransform.sizeDelta.y );
    }

    /// <summary>
    /// 设置Button是否可点击
    /// </summary>
    /// <param name="isOpen">是否开启click，</param>
    public void SetBlocksRaycasts(bool isOpen) {
        // While false, the panel and its children receive no taps. Every transition holds it false
        // until its tween completes.
        mCanvasGroup.blocksRaycasts = isOpen;
    }



    /// <summary>
    /// 从上界放置，移动到中间
    /// </summary>
    /// <param name="duration"></param>
    /// <param name="ease"></param>
    public void MoveInForUp<T> (float duration = 0.3f , Ease ease = Ease.InOutSine , ED_1Param<T> callback = null , float delay = 0) where T : EffectWidget {
        //放置唤出页面
        PlaceToSide( 1 );

        //禁用按钮
        SetBlocksRaycasts ( false );

        //动画
        mCanvasGroup.DOKill( false );// 清空动画
        // SetId(mCanvasGroup) ties the move to the group. A later DOKill(false) on the group stops
        // it without completing it, so its OnComplete never runs and taps stay off until that
        // later transition restores them.
        gameObject.transform.DOLocalMove( new Vector2( 0 , 0 ) , duration )// 移动
            .SetEase( ease ) // 类型
            .SetUpdate( true ) // 忽略TimeScale
            .SetId( mCanvasGroup )
            .OnComplete( () => { //动画结束后
                SetBlocksRaycasts( true ); //可点击
                if (null != callback) {
                    // (T)this throws if T is neither the panel's actual type nor one of its bases.
                    callback( (T)this );
                }
            } )
            .SetDelay( delay );
    }

    /// <summary>
    /// 从下界放置，移动到中间
    /// </summary>
    /// <param name="duration"></param>
    /// <param name="ease"></param>
    public void MoveInForDown<T> (float duration = 0.3f , Ease ease = Ease.InOutSine , ED_1Param<T> callback = null , float delay = 0f) where T : EffectWidget {
        //放置唤出页面到下界
        PlaceToSide( -1 );

        //禁用按钮
        SetBlocksRaycasts( false );

        //动画
        mCanvasGroup.DOKill( false );// 清空动画
        // Same flow as MoveInForUp, but it starts one canvas height below the centre and rises
        // into view.
        gameObject.transform.DOLocalMove( new Vector2( 0 , 0 ) , duration )// 移动
            .SetEase( ease ) // 类型
            .SetId( mCanvasGroup )
            .OnComplete( () => { //动画结束后
                SetBlocksRaycasts( true ); //可点击
                if (null != callback) {
                    callback( (T)this );
                }
            } )
            .SetDelay( delay );
    }

    /// <summary>
    /// 从左侧市场移动到挡板
    /// </summary>
    /// <param name="duration"></param>
    /// <param name="ease"></param>
    public void MoveInForLeft<T> (float duration = 0.3f , Ease ease = Ease.InOutSine , ED_1Param<T> callback = null , float delay = 0f) where T : EffectWidget {
        //放置弹出页面到最左侧
        gameObject.transform.localPosition = new Vector2( -mCanvasRectTransform.sizeDelta.x , 0 );

        //禁用按钮
        SetBlocksRaycasts( false );

        //动画
        mCanvasGroup.DOKill( false );// 清空动画
        // Starts one canvas width to the left, for example x=-1080 on a 1080-wide canvas, and
        // slides right to the centre.
        gameObject.transform.DOLocalMove( new Vector2( 0 , 0 ) , duration )// 移动
            .SetEase( ease ) // 类型
            .SetId( mCanvasGroup )
            .OnComplete( () => { //动画结束后
                SetBlocksRaycasts( true ); //可点击
                if (null != callback) {
                    callback( (T)this );
                }
            } )
            .SetDelay( delay );
    }

    /// <summary>
    /// 从右侧向中间移动
    /// </summary>
    /// <param name="duration"></param>
    /// <param name="ease"></param>
    public void MoveInForRight<T> (float duration = 0.3f , Ease ease = Ease.InOutSine , float delay = 0f) where T : EffectWidget {
        //放置弹出页面到最右侧
        gameObject.transform.localPosition = new Vector2( mCanvasRectTransform.sizeDelta.x , 0 );

        //禁用按钮
        SetBlocksRaycasts( false );

        //动画
        mCanvasGroup.DOKill( false );// 清空动画
        // This variant takes no callback; completion only turns taps back on.
        gameObject.transform.DOLocalMove( new Vector2( 0 , 0 ) , duration )// 移动
            .SetEase( ease ) // 类型
            .SetId( mCanvasGroup )
            .OnComplete( () => { //动画结束后
                SetBlocksRaycasts( true ); //可点击
            } )
            .SetDelay( delay );
    }

    /// <summary>
    /// 移到到上界，并销毁
    /// </summary>
    /// <param name="duration"></param>
    /// <param name="ease"></param>
    /// <param name="callback"></param>
    public void MoveOutToUpAndDestroy(ED_Void callback = null , float duration = 0.3f , Ease ease = Ease.InOutSine , float delay = 0f) {
        //清理记录
        PanelManager.RemovePanel( transform.name );

        //动画
        SetBlocksRaycasts( false ); // 取消按钮
        mCanvasGroup.DOKill( false );// 清空动画
        // Only y changes, so the panel leaves upward from whatever x it is at. The callback runs
        // before Destroy, while the panel still exists; if a later DOKill stops this tween,
        // neither runs.
        gameObject.transform.DOLocalMove( new Vector2( gameObject.transform.localPosition.x , mCanvasRectTransform.sizeDelta.y ) , duration )// 向上移动
            .SetEase( ease ) // 类型
            .SetId( mCanvasGroup )
            .OnComplete( () => { //动画结束后
                if (null != callback) {
                    callback( );
                }
                //销毁
                Destroy( gameObject );
            } ).SetDelay( delay );
    }

    /// <summary>
    /// 移到到下界
    /// </summary>
    /// <param name="duration"></param>
    /// <param name="ease"></param>
    /// <param name="callback"></param>
    public void MoveOutToDownAndDestroy(ED_Void callback = null , float duration = 0.3f , Ease ease = Ease.InOutSine , float delay = 0f) {
        print( "panelName:" + transform.name );
        //清理记录
        PanelManager.RemovePanel( transform.name );

        //动画
        SetBlocksRaycasts( false ); // 取消按钮
        mCanvasGroup.DOKill( false );// 清空动画
        // Mirror of MoveOutToUpAndDestroy. The target is one canvas height below the centre, with
        // x kept.
        gameObject.transform.DOLocalMove( new Vector2( gameObject.transform.localPosition.x , -mCanvasRectTransform.sizeDelta.y ) , duration )// 向下移动
            .SetEase( ease ) // 类型
            .SetId( mCanvasGroup )
            .OnComplete( () => { //动画结束后
                if (null != callback) {
                    callback( );
                }
                //销毁
                Destroy( gameObject );
            } ).SetDelay( delay );
    }

    /// <summary>
    /// 从挡板，向右侧移除
    /// </summary>
    /// <param name="duration"></param>
    /// <param name="ease"></param>
    public void MoveOutToRight<T> (float duration = 0.3f , Ease ease = Ease.InOutSine , float delay = 0f) where T : EffectWidget {
        SetBlocksRaycasts( false ); // 取消按钮
        mCanvasGroup.DOKill( false );// 清空动画
        // Keeps y and moves one canvas width to the right. The panel is not destroyed and stays
        // registered, and its taps remain off until a later move-in turns them back on.
        gameObject.transform.DOLocalMove( new Vector2( mCanvasRectTransform.sizeDelta.x , gameObject.transform.localPosition.y ) , duration )// 向右移动
            .SetEase( ease ) // 类型
            .SetId( mCanvasGroup )
            .SetDelay( delay );
    }

    /// <summary>
    /// 移到到下界,不销毁
    /// </summary>
    /// <param name="duration"></param>
    /// <param name="ease"></param>
    /// <param name="callback"></param>
    public void MoveOutToDown(ED_Void callback = null , float duration = 0.3f , Ease ease = Ease.InOutSine , float delay = 0f) {
        //动画
        mCanvasGroup.DOKill( false );// 清空动画
        gameObject.transform.DOLocalMove( new Vector2( 0 , -mCanvasRectTransform.sizeDelta.y ) , duration )// 向下移动
            .SetEase( ease ) // 类型
            .SetId( mCanvasGroup )
            .OnComplete( () => { //动画结束后
                if (null != callback) {
                    callback( );
                }
            } )
            .SetDelay( delay );
    }

    /// <summary>
    /// 关闭本界面并销毁
    /// </summary>
    public void DirectDestroy() {
        // Unity's bool test on a GameObject is false once it has been destroyed, so a repeated
        // call does nothing.
        if (gameObject) {
            Destroy( gameObject );
        }
    }

    /// <summary>
    /// 淡入淡出退出并销毁
    /// </summary>
    /// <param name="callback"></param>
    public void FadeOutAndDestroy(ED_Void callback = null , float duration = 0.3f , Ease ease = Ease.Linear) {
        //清理记录
        PanelManager.RemovePanel( transform.name );

        SetBlocksRaycasts( false ); // 取消按钮
        // Forcing full opacity first makes the fade always run the whole duration, even if an
        // earlier fade was stopped half-way.
        mCanvasGroup.alpha = 1;
        mCanvasGroup.DOKill( false );// 清空动画
        // Tweens alpha through a getter and setter. Keying it on the group lets the DOKill above
        // cancel any running move or fade on this panel.
        DOTween.To( () => mCanvasGroup.alpha , ( a ) => {
            mCanvasGroup.alpha = a;
        } , 0 , duration ).SetId( mCanvasGroup )
            .SetEase( ease )
            .OnComplete( () => {
                if (null != callback) {
                    callback( );
                }
                if (gameObject) {
                    Destroy( gameObject );
                }
                mCanvasGroup.gameObject.SetActive( true );
            } );
    }

    /// <summary>
    /// 挡板淡出退出并销毁
    /// </summary>
    /// <param name="callback"></param>
    public void BlankCutScreenDestroy(ED_Void callback = null , float duration = 0.3f , Ease ease = Ease.Linear) {
        //清理记录
        PanelManager.RemovePanel( transform.name );

        SetBlocksRaycasts( false ); // 取消按钮
        // The cover is switched on while transparent, then fades to opaque over the panel. It
        // stays active and opaque after the panel is destroyed. That is the state BlankCutScreenIn
        // expects when the next panel fades it away, so pairing the two gives a fade-to-cover,
        // fade-from-cover swap.
        mCutScreen.alpha = 0;
        mCutScreen.gameObject.SetActive( true );
        mCutScreen.DOKill( false );// 清空动画
        DOTween.To( () => mCutScreen.alpha , ( a ) => {
            mCutScreen.alpha = a;
        } , 1 , duration ).SetId( mCutScreen )
            .SetEase( ease )
            .OnComplete( () => {
                if (null != callback) {
                    callback( );
                }
                if (gameObject) {
                    Destroy( gameObject );
                }
            } );
    }

    // 另一中打开&关闭挡板方式
    private CanvasGroup mCutScreen;
    /// <summary>
    /// Forces the cover opaque and fades it to 0. Only after that does it hide the cover, turn taps
    /// back on and call back, so the new panel cannot be tapped while the cover is still visible.
    /// </summary>
    public void BlankCutScreenIn<T> (float duration = 0.3f , Ease ease = Ease.InOutSine , ED_1Param<T> callback = null , float delay = 0f) where T : EffectWidget {
        //禁用按钮
        SetBlocksRaycasts( false );
        mCutScreen.alpha = 1;
        //动画
        mCutScreen.DOKill( false );// 清空动画
        DOTween.To( () => mCutScreen.alpha , ( a ) => {
            mCutScreen.alpha = a;
        } , 0 , duration ).SetId( mCutScreen )
            .SetEase( ease )
            .SetDelay( delay ).OnComplete( () => {
                mCutScreen.gameObject.SetActive( false );
                SetBlocksRaycasts( true );//可点击
                if (null != callback) {
                    callback( (T)this );
                }
            } );
    }
}
