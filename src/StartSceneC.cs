/*
 * Runs the start screen: it seeds default settings on first launch, fills the settings panel from
 * PlayerPrefs, applies the volume slider live to every audio source found at Start, and opens the
 * other scenes. The pause time is picked by cycling a text among 10, 20 and 30, and only Sure
 * saves it, together with the volume. Canlke puts both controls back to the saved values, and
 * Escape must be pressed twice within about 0.7 s to quit.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartSceneC : MonoBehaviour {

    private Transform canvas;
    private Transform helpPanel;
    private Text timeText;
    private Slider soundSlider;
    private AudioSource[] audioSources;
    AudioSource audioSourcesForButton;
    AudioClip fiveButton;
    AudioClip otherButton;

    /// <summary>
    /// The only pause times offered. Left, Right and Sure all compare against their text forms,
    /// such as "10".
    /// </summary>
    float[] timeChoose = new float[] { 10,20,30 };

    bool canQuit = false;
    float QuitTimer = 0;

    #region Unity生命周期方法
    /// <summary>
    /// Runs before this script's Start, so the 20 s pause time and 0.5 volume defaults exist before
    /// Start reads them. They stay saved for later scenes, such as the one where GameCollion reads
    /// the volume.
    /// </summary>
    void Awake()
    {
        #region  声明第一次启动游戏时的使用的默认值
        if (!PlayerPrefs.HasKey(GameV.timekey))
        {
            PlayerPrefs.SetFloat(GameV.timekey, 20);//第一次启动游戏时，给时间一个默认值（20秒）
        }
        if (!PlayerPrefs.HasKey(GameV.soundKey))
        {
            PlayerPrefs.SetFloat(GameV.soundKey, 0.5f);//第一次启动游戏时，给音效一个默认值（0.5）
        }

        #endregion
    }
    // Use this for initialization
    void Start()
    {

        #region  获得场景中的重要物体
        canvas = GameObject.Find("Canvas").transform;
        helpPanel = canvas.transform.Find("Panel_Help");
        timeText = helpPanel.Find("bcakground/TimeChoose/Text_Time").GetComponent<Text>();
        soundSlider = helpPanel.Find("bcakground/Slider").GetComponent<Slider>();

        #endregion

        #region 声音相关
        //自己的
        fiveButton = (AudioClip)Resources.Load("FiveButton");
        //其他按钮的按钮
        otherButton = (AudioClip)Resources.Load("OtherButton");

        //获得所有播放声音的Audio
        audioSources = (AudioSource[])FindObjectsOfType(typeof(AudioSource));
        //将保存过的音效value赋值给滑动器模型
        soundSlider.value = PlayerPrefs.GetFloat(GameV.soundKey);
        //将保存过的时间赋值给默认时间文本
        timeText.text = PlayerPrefs.GetFloat(GameV.timekey).ToString();
        //通过名字获得具体物体的Audio
        foreach (AudioSource source in audioSources)
        {
            // The click sound plays on the AudioSource of the object named Main Camera. If no
            // source matches, the field stays null.
            if (source.gameObject.name == "Main Camera")
            {
                audioSourcesForButton = source;
            }
        }
        #endregion
    }
    #endregion

    #region 退出游戏
    public void Quit() { Application.Quit(); }
    #endregion

    #region  每一帧Update

    void Update()
    {
        #region 按返回键退出游戏
        if (Input.GetKeyDown(KeyCode.Escape))//短时间内按下返回键两次才退出
        {
            if (canQuit)
            {
                Application.Quit();
            }
            else
            {
                canQuit = true;
            }
        }
        #region 按返回计时
        if (canQuit)
        {
            if (QuitTimer <= 0.7)
            {
                QuitTimer += Time.deltaTime;
            }
            else
            {
                canQuit = false;
                QuitTimer = 0;
            }
        }
        #endregion

        #endregion

        #region 控制在启动界面音效的实时改变
        // Applied from the slider every frame, so moving it changes the sound at once even though
        // nothing is saved until Sure.
        foreach (AudioSource source in audioSources)
        {
            source.volume = soundSlider.value;
        }
        #endregion
    }
    #endregion

    #region 停顿时间修改相关（左右键和确定以及取消修改时间）
    #region 左键修改时间
    public void Left()
    {
        audioSourcesForButton.PlayOneShot(otherButton);
        // Left steps down with wrap: 10 → 30, 20 → 10, 30 → 20. Text that matches none of the
        // three is left as it is.
        if (timeText.text == timeChoose[0].ToString())
        {
            timeText.text = timeChoose[2].ToString();
        }
        else if(timeText.text == timeChoose[1].ToString())
        {
            timeText.text = timeChoose[0].ToString();
        }
        else if(timeText.text == timeChoose[2].ToString())
        {
            timeText.text = timeChoose[1].ToString();
        }
    }
    #endregion
    #region 右键修改时间
    public void Right()
    {
        audioSourcesForButton.PlayOneShot(otherButton);
        // Right steps up with wrap: 10 → 20 → 30 → 10.
        if(timeText.text== timeChoose[0].ToString())
        {
            timeText.text = timeChoose[1].ToString();
        }
        else if(timeText.text == timeChoose[1].ToString())
        {
            timeText.text = timeChoose[2].ToString();
        }
        else if(timeText.text == timeChoose[2].ToString())
        {
            timeText.text = timeChoose[0].ToString();
        }
    }
    #endregion

    #region 确定修改时间
    public void Sure()
    {
        audioSourcesForButton.PlayOneShot(otherButton);
        helpPanel.gameObject.SetActive(false);
        // 10 + "" is the string "10", so this matches the texts produced by timeChoose. If none
        // matches, the saved time stays as it was, and the volume is saved in either case.
        if(this.timeText.text == 10 + "")
        {
            PlayerPrefs.SetFloat(GameV.timekey,10);
        }
        else if(this.timeText.text == 20 + "")
        {
            PlayerPrefs.SetFloat(GameV.timekey, 20);
        }
        else if (this.timeText.text == 30 + "")
        {
            PlayerPrefs.SetFloat(GameV.timekey, 30);
        }
        PlayerPrefs.SetFloat(GameV.soundKey, soundSlider.value);
    }
    #endregion
    #region 取消修改时间
    public void Canlke()
    {
        audioSourcesForButton.PlayOneShot(otherButton);
        helpPanel.gameObject.SetActive(false);
        // Restores both controls from PlayerPrefs, undoing unsaved changes. The live volume in
        // Update follows the restored slider value on the next frame.
        soundSlider.value =PlayerPrefs.GetFloat(GameV.soundKey);
        timeText.text = PlayerPrefs.GetFloat(GameV.timekey) + "";
    }
    #endregion
    #endregion

    #region 打开设置界面
    public void OpenHelp()
    {
        audioSourcesForButton.PlayOneShot(otherButton);
        helpPanel.gameObject.SetActive(true);
    }
    #endregion
    #region 打开模型展示界面
    public void OpenShow()
    {
        audioSourcesForButton.PlayOneShot(otherButton);
        Application.LoadLevel(GameV.show_Scene);
    }
    #endregion
    #region 打开AR界面
    /// <summary>
    /// 打开AR界面
    /// </summary>
    public void OpenArScene()
    {
        // Without a stored thisAPPCode the verification scene opens. With one, the loading scene
        // picks the AR scene from it. Unlike the other buttons, this one plays no click.
        if (PlayerPrefs.HasKey("thisAPPCode") == false)
        {
            //如果存储的APP代号为空则打开验证界面
            Application.LoadLevel(GameV.yanzheng_Scene);
        }
        else
        {
            //AR不为空则打开具体的AR扫描
            Application.LoadLevel(GameV.load_Scene);
        }
    }
    #endregion

    #region 打开帮助界面
    /// <summary>
    /// 打开帮助界面
    /// </summary>
    public void HelpSceneOpen ()
    {
        audioSourcesForButton.PlayOneShot(fiveButton);
        Application.LoadLevel(GameV.help_Scene);
    }
    #endregion
}
