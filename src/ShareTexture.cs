using UnityEngine;
using UnityEngine.EventSystems;

public class ShareTexture : MonoBehaviour,IPointerClickHandler
{
    public ScreenTex nowTex;//当前显示界面的merainfo
    /// <summary>
    /// A click on the panel itself closes it.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)//挂载物体的响应函数
    {
        Return();
    }
    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// 分享当前显示的图片
    /// </summary>
    public void ShareTex()
    {
        //分享
        Camera.main.GetComponent<ShareDemon>().ShowShareMenu(nowTex.texPath);
    }

    public void Return()
    {
        // Shrinks to zero over 0.3 s instead of deactivating, so GameObject.Find("SharePage")
        // keeps finding it.
        iTween.ScaleTo(gameObject, new Vector3(0, 0, 0), 0.3f);
    }

    /// <summary>
    /// 动画显示分享界面
    /// </summary>
    public void Show()
    {
        iTween.ScaleTo(gameObject, new Vector3(1, 1, 1), 0.3f);
    }

    /// <summary>
    /// 在相册永久删除，先调用nowTex的方法，再回到主界面
    /// </summary>
    public void DeleteThisTex()
    {
        // nowTex is destroyed here and stays referenced until ShowSharePage sets a new one.
        nowTex.DeleteThisTex();

        Return();
    }

    // Update is called once per frame
    void Update()
    {
    }
}
