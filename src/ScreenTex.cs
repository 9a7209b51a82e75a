/*
 * Represents one album picture. It keeps its file path under a numeric PlayerPrefs key, shows an
 * optional selection toggle, and opens the share page with its own image when clicked. The album
 * sets texPath and prefbsKey right after instantiation, and Start then reloads texPath from that
 * key. Deleting removes the key, the file if it exists, and the GameObject; DeleteThisTex also
 * drops this entry from the album's list.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ScreenTex : MonoBehaviour, IPointerClickHandler
{
    public string texPath;
    public Toggle toggle;
    public int prefbsKey;

    private AudioSource audioSource;
    private AudioClip otherButton;
    public void OnPointerClick(PointerEventData eventData)//挂载物体的响应函数
    {
        ShowSharePage();
    }
    // Use this for initialization
    void Start()
    {
        //初始化toggle
        toggle = transform.Find("Toggle").GetComponent<Toggle>();

        // Overwrites any path set before Start with the value stored under the numeric key, so
        // prefbsKey 3 reads PlayerPrefs entry "3".
        texPath = PlayerPrefs.GetString(prefbsKey.ToString());

        audioSource = GameObject.Find("Main Camera").GetComponent<AudioSource>();
        otherButton = Resources.Load("OtherButton") as AudioClip;

        //把toggle隐藏起来
        toggle.gameObject.SetActive(false);
    }

    /// <summary>
    /// Exposes the toggle's checked state, which the album reads to decide which pictures to
    /// delete.
    /// </summary>
    public bool isOn
    {
        get
        {
            return toggle.isOn;
        }
        set
        {
            toggle.isOn = value;
        }
    }
    
    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// 在相册中删除，同时删除文件
    /// </summary>
    public void DeleteThisTexForToggle()
    {
        //删除保存的texpath信息
        PlayerPrefs.DeleteKey(prefbsKey.ToString());

        //删除图片文件
        if (System.IO.File.Exists(texPath))
            System.IO.File.Delete(texPath);

        //自我销毁
        Destroy(gameObject);
    }

    /// <summary>
    /// 点击相册中的删除
    /// </summary>
    public void DeleteThisTex()
    {
        //删除保存的texpath信息
        PlayerPrefs.DeleteKey(prefbsKey.ToString());

        //清除管理列表中的自己
        GameObject.Find("Canvas").GetComponent<ShowMyAlbum>().ScreenTexList.Remove(this);

        //删除图片文件
        if (System.IO.File.Exists(texPath))
            System.IO.File.Delete(texPath);

        //自我销毁
        Destroy(gameObject);
    }

    /// <summary>
    /// 显示自己的toggle按钮
    /// </summary>
    public void ShowMyToggle()
    {
        audioSource.PlayOneShot(otherButton);

        toggle.gameObject.SetActive(true);
    }

    /// <summary>
    /// 隐藏自己的toggle按钮
    /// </summary>
    public void ConcealMyToggle()
    {
        audioSource.PlayOneShot(otherButton);

        toggle.gameObject.SetActive(false);
    }

    private void ShowSharePage()
    {
        audioSource.PlayOneShot(otherButton);

        GameObject go = GameObject.Find("SharePage");
        go.GetComponent<RawImage>().texture = gameObject.GetComponent<RawImage>().texture;//设置界面上的材质
        // Hands this instance to the share page so that its share and delete actions act on this
        // picture.
        go.GetComponent<ShareTexture>().nowTex = this;//设置界面上的分享图片对象
        // The page is shown by scaling it to full size over 0.3 seconds, not by activating it.
        iTween.ScaleTo(go, new Vector3(1, 1, 1), 0.3f);//动画显示分享界面
    }
}
