/*
 * Switches the album's top bar between select mode and normal mode and plays a button sound for
 * each action. Back returns to the scene named in GameV.load_Scene. The buttons are found by path
 * in Start.
 */
using UnityEngine;
using UnityEngine.UI;//系统脚本的声明
//负责可编辑聊天界面的响应
public class UIControl : MonoBehaviour
{
    private Transform btn_Select;
    private Transform btn_Delete;
    private Transform btn_Cancel;

    private AudioSource audioSource;
    private AudioClip otherButton;

    // Use this for initialization
    void Start()
    {
        //初始化各个功能按钮
        btn_Select = transform.Find("Panel/Top/btn_Select");
        btn_Delete = transform.Find("Panel/Top/btn_Delete");
        btn_Cancel = transform.Find("Panel/Top/btn_Cancel");

        audioSource = GameObject.Find("Main Camera").GetComponent<AudioSource>();
        otherButton = Resources.Load("OtherButton") as AudioClip;
    }

    public void DaGou()
    {
        audioSource.PlayOneShot(otherButton);
    }

    /// <summary>
    /// 返回聊天界面
    /// </summary>
    public void Back()
    {
        audioSource.PlayOneShot(otherButton);

        Application.LoadLevel(GameV.load_Scene);
    }

    /// <summary>
    /// 按下选择键
    /// </summary>
    public void Select()
    {
        audioSource.PlayOneShot(otherButton);

        // Buttons are hidden by scaling them to zero, not by deactivating them. Select shows
        // Delete and Cancel and hides Select, and Cancel reverses this.
        btn_Delete.localScale = Vector3.one;
        btn_Cancel.localScale = Vector3.one;
        btn_Select.localScale = Vector3.zero;
    }

    /// <summary>
    /// 取消选择
    /// </summary>
    public void Cancel()
    {
        audioSource.PlayOneShot(otherButton);

        btn_Delete.localScale = Vector3.zero;
        btn_Cancel.localScale = Vector3.zero;
        btn_Select.localScale = Vector3.one;
    }
}
