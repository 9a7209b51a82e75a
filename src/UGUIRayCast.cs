/*
 * Provides UI raycast helpers in the nested IPointerOverUI class. One tests a single canvas's
 * GraphicRaycaster at a given screen point; the other tests every raycaster in the current
 * EventSystem at the mouse position. Start locates the Observe child and stores its world x and y.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections.Generic;

public class UGUIRayCast : MonoBehaviour {
    //调整显示区域
    public Transform Observe;//观察一个位置
    private Vector2 observePos;
    private Canvas canvas;
	// Use this for initialization
	void Start () {
        canvas = GetComponent<Canvas>();
        //得到要观察的物体位置，物体应该在聊天区域的中心
        Observe = transform.Find("Panel/Observe");
        observePos = new Vector2(Observe.position.x, Observe.position.y);
    }
	
	// Update is called once per frame
	void Update ()
	{
    }

    /// <summary>
    /// UGUI界面检测封装，可以使用单个或多个界面射线发射
    /// </summary>
    public class IPointerOverUI
    {
        /// <summary>
        /// 返回指定画布上的射线命中物体变换
        /// </summary>
        /// <returns>The pointer over U.</returns>
        public Transform IsPointerOverUIObjectS(Canvas canvas,Vector2 screenPosition)
        {
            //创建一个点击事件
            PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
            //设定这个点击事件的位置为指定位置（当前选中的物品位置，Input.mousePosition可以获取触屏时候的手指位置）
            eventDataCurrentPosition.position = screenPosition;
            //得到指定画布的GraphicRaycaster组件
            GraphicRaycaster uiRaycaster = canvas.gameObject.GetComponent<GraphicRaycaster>();
            //射线命中对象
            List<RaycastResult> result = new List<RaycastResult>();
            // Only this canvas's GraphicRaycaster is queried, so UI on other canvases is ignored.
            uiRaycaster.Raycast(eventDataCurrentPosition, result);

            if (result.Count>0)
            {
                // The first entry of the result list is returned, and the method returns null when
                // nothing is hit.
                return result[0].gameObject.transform;
            }
            return null;
        }
        /// <summary>
        /// 检查鼠标是否悬停在一个UI元素上
        /// </summary>
        /// <returns><c>true</c>, if over U was ised, <c>false</c> otherwise.</returns>
        public bool IsPointerOverUIObjectA()
        {
            //创建一个点击事件
            PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);

            eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            List<RaycastResult> results = new List<RaycastResult>();
            // RaycastAll queries every raycaster registered with the current EventSystem, so a hit
            // on any canvas makes this true.
            EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
            return results.Count > 0;
        }
    }
}
