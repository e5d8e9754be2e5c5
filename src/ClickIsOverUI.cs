/*
 * Tells whether a screen point lands on a UI element, so that a click there can be kept from
 * reaching the game world. One overload asks every raycaster known to the current EventSystem, and
 * the other asks only the GraphicRaycaster on a given Canvas. Both return true when the hit list
 * is not empty.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;
/// <summary>
/// UI IgnoreBlock 插件
/// 实现选中UI时取消UI下面的物体选中。
/// 用于判断屏幕点击坐标是否被UI阻挡。
/// 使用方式:概率选项：ClickIsOverUI.Instance.IsPointerOverUIObject(Input.mousePosition);注意：屏幕坐标非世界坐标
/// </summary>
public class ClickIsOverUI
{
    /// <summary>
    /// The class holds no state, so this shared instance gives the same answers as any other
    /// instance would.
    /// </summary>
    public static ClickIsOverUI Instance = new ClickIsOverUI();
    public bool IsPointerOverUIObject(Vector2 screenPosition)
    {
        PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
        eventDataCurrentPosition.position = screenPosition;
        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
        return results.Count > 0;
    }

    public bool IsPointerOverUIObject(Canvas canvas, Vector2 screenPosition)
    {
        //实例化点击事件  
        PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
        //将点击位置的屏幕坐标赋值给点击事件  
        eventDataCurrentPosition.position = screenPosition;

        // The canvas must carry a GraphicRaycaster, because GetComponent returns null without one
        // and the Raycast call below needs it.
        GraphicRaycaster uiRaycaster = canvas.gameObject.GetComponent<GraphicRaycaster>();

        //用于存储射线投射到UGUI上返回的结果集  
        List<RaycastResult> results = new List<RaycastResult>();

        //射线投射  
        uiRaycaster.Raycast(eventDataCurrentPosition, results);

        return results.Count > 0;
    }
}
