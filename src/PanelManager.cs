/*
 * Static factory and name registry for EffectWidget panels. Create instantiates a template under a
 * parent, attaches the requested widget type, runs the setup callback, optionally starts an
 * entrance transition, and records the panel under its trimmed name. The widgets' exit methods
 * call RemovePanel, and FindPanel looks live panels up by that name.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PanelManager : MonoBehaviour {
    // 障眼法结束后的封面类型
    public enum CloseType {
        None,
        CutScreen,
        MoveInForUp,
        MoveInForDown,
        MoveOutToDownAndDestroy,
        MoveOutToUpAndDestroy,

    }

    /// <summary>
    /// Keyed by trimmed object name, so only one live panel per name can be registered.
    /// </summary>
    public static Dictionary<string , EffectWidget> panelDic = new Dictionary<string , EffectWidget>( );
    // 调用改函数的某个类
    // created : 呼唤结束后的回调
    // type : 障眼法结束后的封面
    // duration : 障眼法执行的时间
    // ease : 障眼法执行的类型
    // callback : 障眼法执行结束后的回调
    // delay : 动画执行延迟
    public static T Create<T>(string path , GameObject parent , ED_1Param<T> callback = null , CloseType type = CloseType.None , float duration = 0.3f , DG.Tweening.Ease ease = DG.Tweening.Ease.InOutSine , ED_1Param<T> tweencallback = null , float delay = 0f) where T : EffectWidget {
        T panelBase;
        GameObject panel = Common.InstantiateDump( path , parent );
        panelBase = panel.AddComponent<T>( );
        if (null != callback) {
            callback( panelBase );
        }

        switch (type) {
            case CloseType.None:
                break;
            case CloseType.CutScreen:
                // The cover entrance waits the delay argument, as the slide-ins do.
                panelBase.BlankCutScreenIn<T>( duration , ease , tweencallback , delay );
                break;
            case CloseType.MoveInForUp:
                panelBase.MoveInForUp<T>( duration , ease , tweencallback , delay );
                break;
            case CloseType.MoveInForDown:
                panelBase.MoveInForDown<T>( duration , ease , tweencallback , delay );
                break;
        }

        //重命名panelBase的Name
        panelBase.name = panelBase.name.Split('(' )[ 0 ];
        // Add throws if the name is already registered, so a previous panel with this name must
        // have left through an exit method first.
        panelDic.Add( panelBase.name , panelBase );
        return panelBase;

    }

    // 移除对象
    public static void RemovePanel(string name) {
        panelDic.Remove( name );
    }

    // 寻找对象
    public static EffectWidget FindPanel(string panelName) {
        EffectWidget ret;
        // Returns null when no panel with that name is registered.
        panelDic.TryGetValue( panelName , out ret );
        return ret;
    }

    // 训话某场景
    public static void LoadScene(string sceneName) {
        SceneManager.LoadScene( sceneName );
    }

}
