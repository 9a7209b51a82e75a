/*
 * Builds the album screen by loading saved picture files into ScreenTex items under the Grid
 * object and keeping them in ScreenTexList. It drives selection mode through each item's toggle.
 * Pressing Escape twice within about 0.7 seconds quits the application. Awake must find Grid
 * before Start launches LoadTexture.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShowMyAlbum : MonoBehaviour
{
    private GameObject grid;//布局管理

    //调整显示区域
    public Transform Observe;//观察一个位置
    private Vector2 observePos;
    private Canvas canvas;

    /// <summary>
    /// ScreenTex.DeleteThisTex removes its own entry from this list, so the list shrinks during
    /// deletion.
    /// </summary>
    public List<ScreenTex> ScreenTexList = new List<ScreenTex>();//储存显示出来的图片对象

    private AudioSource audioSource;
    private AudioClip otherButton;

    //实现点击两次返回键退出程序
    private bool canQuit;
    private float QuitTimer;

    void Awake()
    {
        grid = GameObject.Find("Grid");
    }

    // Use this for initialization
    void Start()
    {
        audioSource = GameObject.Find("Main Camera").GetComponent<AudioSource>();
        otherButton = Resources.Load("OtherButton") as AudioClip;

        canvas = GetComponent<Canvas>();
        //得到要观察的物体位置，物体应该在聊天区域的中心
        Observe = transform.Find("Panel/Observe");
        observePos = new Vector2(Observe.position.x, Observe.position.y);

        StartCoroutine(LoadTexture());
    }

    // Update is called once per frame
    void Update()
    {
        // Example: Escape at t=0 sets canQuit, and a second press at t=0.5 quits. If roughly 0.7
        // seconds pass first, the flag and timer reset.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (canQuit)
                Application.Quit();
            else
                canQuit = true;
        }
        if (canQuit)
        {
            //0.7秒时间判断
            if (QuitTimer <= 0.7)
            {
                QuitTimer += Time.deltaTime;
            }
            else
            {
                canQuit = false;
                QuitTimer = 0f;
            }
        }
    }
    /// <summary>
    /// 显示所有的texttoggle
    /// </summary>
    public void ShowAllTexToggle()
    {
        foreach (var item in ScreenTexList)
        {
            //依次显示toggle
            item.ShowMyToggle();
        }
    }
    /// <summary>
    /// 隐藏所有的toggle
    /// </summary>
    public void ConcealAllMyToggle()
    {
        foreach (var item in ScreenTexList)
        {
            // isOn is cleared first so that no hidden toggle stays checked; otherwise a later
            // DeleteAllMyToggle could remove pictures selected earlier.
            item.isOn = false;//注意顺序关系，先传false取消显示，再隐藏自己
            item.ConcealMyToggle();//使toggle失效，隐藏
        }
    }
    /// <summary>
    /// 删除所有被勾选的texttoggle
    /// </summary>
    public void DeleteAllMyToggle()
    {
        audioSource.PlayOneShot(otherButton);
        // Walking from the end keeps indexes valid, because each deletion removes an element and
        // shifts later ones down; a forward loop would skip the item after each removed one.
        for (var i = ScreenTexList.Count - 1; i >= 0; i--)//从链表后开始删除，避免错乱
        {
            //只删除被勾选的toggle
            if (ScreenTexList[i].isOn)
            {
                ScreenTexList[i].DeleteThisTex();
            }
        }
    }

    IEnumerator LoadTexture()
    {
        if (grid != null)
        {
            // Keys run from ScreenShotNumber down to 1, so the highest-numbered picture is added
            // to the grid first, and keys that are not set are skipped.
            for (int i = ScreenshotManager.ScreenShotNumber; i > 0; i--)
            {
                if (PlayerPrefs.HasKey(i.ToString()))
                {
                    string path = PlayerPrefs.GetString(i.ToString());

                    //判断文件是否存在，不存在就删除保存的信息继续寻找
                    if (!System.IO.File.Exists(path))
                    {
                        PlayerPrefs.DeleteKey(i.ToString());
                        continue;//继续寻找下一个图片
                    }

                    WWW www = new WWW("file://" + path);
                    yield return www;

                    GameObject picture = Instantiate(Resources.Load("ScreenTex")) as GameObject;

                    ScreenTexList.Add(picture.GetComponent<ScreenTex>());//添加到链表中储存
                    ScreenTex screenTex = picture.GetComponent<ScreenTex>();
                    // These values are set before this instance's Start runs, and Start rereads
                    // the same key.
                    screenTex.texPath = path;
                    screenTex.prefbsKey = i;

                    Debug.Log("jakljdlkjkajdlkjaklsjd........" + path);
                    picture.GetComponent<RawImage>().texture = www.texture;
                    www.Dispose();
                    // SetParent keeps world position by default, so local position and scale are
                    // reset afterwards to let the grid lay the item out.
                    picture.transform.SetParent(grid.transform);
                    picture.transform.localPosition = Vector3.zero;
                    picture.transform.localScale = Vector3.one;
                }
            }
        }
    }
}
