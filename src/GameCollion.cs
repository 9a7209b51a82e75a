/*
 * Drives the AR scanning screen: it resets and restarts the back camera, looks up the canvas
 * buttons and audio sources, and then, every frame, shows the current model's name, retries a
 * failed camera start, counts down to an automatic quit from TimeScript.timer, keeps the screen in
 * landscape and handles a double press of Escape. UI buttons call its public methods to play the
 * model's voice clips, save a screenshot, record and share video, switch cameras and toggle the
 * language, lock and side-panel icons. The static gc and the public nowModel are its hooks for
 * outside code, and every clip loader needs nowModel to be non-null.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Vuforia;
using cn.sharerec;

public class GameCollion : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it refers to the most recently awakened instance.
    /// </summary>
    public static GameCollion gc;
    /// <summary>
    /// The loaded audio clip names start with this object's name, and its ModelName component
    /// supplies the on-screen name. Null clears the name text.
    /// </summary>
    public GameObject nowModel;
    private AudioSource audioSource;
    private Transform canvas;
    private Transform mainPanel;
    private Animation button_Animation;
    private Image button_REC;
    private Image button_Language;
    private Image button_Lock;
    private Transform timeOver;
    private Text timeText;
    public GameObject jishi;
    /// <summary>
    /// False for about four seconds after recording starts. While it is false, pressing the record
    /// button does not stop the recording.
    /// </summary>
    private bool isRecCanStop = true;

    #region 变焦相关
    private Transform arCamera;
    /// <summary>
    /// 摄像头方向
    /// </summary>
    private CameraDevice.CameraDirection cameraDirection;

    #endregion
    private AudioSource[] audioSources;
    private AudioSource audioSourcesForButton;
    private AudioClip otherButton;


    private DefaultTrackableEventHandler_Color[] colors;

    /// <summary>
    /// Picks which ModelName field Update shows. Only ShowCH and ShowENG set it.
    /// </summary>
    bool isCH = true;
    /// <summary>
    /// Makes the time-over handling in Update run just once.
    /// </summary>
    bool firstTime = true;
    private Text nameText;
    private Transform Logo;
    private float recTimer = 0;
    /// <summary>
    /// Result of the last CameraDevice.Start call. While it is false, Update re-inits the back
    /// camera every frame.
    /// </summary>
    bool isCameraInitAndStart=false;
    bool OnceClick = false;
    /// <summary>
    /// Two blocks of Update share this field: the recording hold counts it up past 4 seconds, and
    /// the click block counts it down to zero and then sets it to 0.5.
    /// </summary>
    float timer = 0;
    /// <summary>
    /// The whole-seconds part of TimeScript.timer, shown after the colon.
    /// </summary>
    int miao = 0;
    float time4s = 0;
   
    #region 声明各种图片
    public Sprite[] beginorstopImages; //开始和结束录屏的图标
    public Sprite[] language; //中英文切换的图标
    #endregion

    /// <summary>
    /// Only Lock changes this, and the lock sprite is switched along with it.
    /// </summary>
    public bool islock = false; //标记位，确定物体是否被锁住，默认为false
    public Sprite[] lock_unlock; //0为锁住的图片，1是未锁住的图片
    /// <summary>
    /// True while the right-hand button panel is in. PickOrPop plays Out or In depending on it.
    /// </summary>
    public bool isIn=true;
    /// <summary>
    /// The first Escape press sets this, and it clears after about 0.7 s, so only a second press
    /// inside that window quits.
    /// </summary>
    bool canQuit = false;
    float QuitTimer=0;
    // Use this for initialization
    void Start()
    {
        // The screen stays awake while the camera is in use.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // Awake stopped and deinitialized the camera, so it is opened again here on the back side.
        // A false result is retried in Update.
        CameraDevice.Instance.Init(CameraDevice.CameraDirection.CAMERA_BACK);
        isCameraInitAndStart = CameraDevice.Instance.Start();
        // Instantiate gives copies the (Clone) suffix, so this check keeps a second copy from
        // being made when one already exists.
        if (GameObject.Find("Jishiqi(Clone)") == null)
        {
            Instantiate(jishi);
        }
        nameText = GameObject.Find("NameText").GetComponent<Text>();
        // The model's voice clips play on this source, while button clicks use the ARCamera
        // source.
        audioSource = GameObject.Find("Directional light").GetComponent<AudioSource>();
        audioSourcesForButton = GameObject.Find("ARCamera").GetComponent<AudioSource>();
        otherButton = (AudioClip)Resources.Load("OtherButton");
        canvas = GameObject.Find("Canvas").transform;
        timeOver = canvas.Find("TimeOver");
        mainPanel = canvas.Find("MainPanel");
        print(mainPanel.gameObject.name);
        button_Animation = canvas.Find("MainPanel/Right").GetComponent<Animation>();
        button_REC = mainPanel.Find("Right/btn_REC").GetComponent<Image>();
        button_Language = mainPanel.Find("Right/btn_Language").GetComponent<Image>();
        button_Lock = mainPanel.Find("Right/btn_Lock").GetComponent<Image>();
        timeText = mainPanel.Find("Buttom/Text").GetComponent<Text>();
        Logo = canvas.Find("Logo");
        arCamera = GameObject.Find("ARCamera").transform;//取得AR相机对象
        // Each AudioSource found at Start takes the saved volume from the settings key. Sources
        // created later are not changed here.
        audioSources = (AudioSource[])FindObjectsOfType(typeof(AudioSource));//获得所有音效
        foreach (var item in audioSources)//修改所有音效大小为设置界面上的数值
        {
            item.volume = PlayerPrefs.GetFloat(GameV.soundKey);
        }
    }

    public void ShowENG()
    { //在确定物体是哪个被识别出来的前提下，播放不同语言的音频
        // Stopping first makes the new clip replace any voice still playing. The clip is
        // nowModel.name plus _ENG, and a missing resource leaves the clip null.
        audioSource.Stop();
        audioSource.clip = Resources.Load(nowModel.name + "_ENG") as AudioClip;
        audioSource.Play();
        isCH = false;
    }

    public void ShowCH()
    {
        audioSource.Stop();
        audioSource.clip = Resources.Load(nowModel.name + "_CH") as AudioClip;
        audioSource.Play();
        isCH = true;
    }

    /// <summary>
    /// Runs before Start, so gc is set and the camera is released before Start opens it again.
    /// </summary>
    private void Awake()
    {
        #region 设置帧率并重置摄像头
        Application.targetFrameRate = 45;
        gc = this;
        CameraDevice.Instance.Stop();
        CameraDevice.Instance.Deinit();

        #endregion

    }

    // Update is called once per frame
    void Update()
    {
        #region 记录视频时间相关
        // Recording hold: timer climbs while isRecCanStop is false. Once it passes 4 s, the stop
        // button works again and timer resets to 0.
        if (!isRecCanStop)
        {
            if (timer <= 4f)
            {
                timer += Time.deltaTime;
            }
            else
            {
                isRecCanStop = true;
                timer = 0;
            }
        }
        #endregion
        
        #region 按返回退出应用
        // The first Escape press arms canQuit, and a second press before the window closes quits
        // the app.
        if (Input.GetKeyDown(KeyCode.Escape)) {
            if (canQuit)
            {
                Application.Quit();
            }
            else
            {
                canQuit = true;
            }
        }
        if (canQuit)
        {
            // QuitTimer counts up to just over 0.7 s. Then the window closes, and the next press
            // only arms it again.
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
        
        #region 显示当前扫描到的物体
        // Runs every frame, so the label follows nowModel and isCH without any other call.
        // nowModel must carry a ModelName component.
        if (nowModel != null)
        {
            if (isCH)
            {
                nameText.text = nowModel.GetComponent<ModelName>().chname;
            }
            else
            {
                nameText.text = nowModel.GetComponent<ModelName>().engname;
            }
        }
        else
        {
            nameText.text = null;
        }
        #endregion
        
        #region 如果摄像头失败就重启摄像头
        // Retries each frame until CameraDevice.Start returns true.
        if (isCameraInitAndStart == false)
        {
            CameraDevice.Instance.Init(CameraDevice.CameraDirection.CAMERA_BACK);
            isCameraInitAndStart = CameraDevice.Instance.Start();
        }
        #endregion

        #region 计算显示出关闭倒计时相关
        time4s += Time.deltaTime;

        // The cast binds before %, so this is whole seconds modulo 60, e.g. 95.4 → 95 → 35.
        miao = (int)TimeScript.timer % 60;//计算秒数
        if (miao == 60)
        {
            miao = 0;
        }
        // F0 rounds rather than truncates, so when more than 30 seconds are past the minute, one
        // is subtracted first to get the floor. Example: timer 95 gives remainder 35 > 30, then
        // 95/60 − 1 ≈ 0.58 formats as "1", shown as 1:35. Timer 75 gives remainder 15, then 1.25
        // formats as "1", shown as 1:15. The clamp keeps the minutes from going below zero.
        if (TimeScript.timer % 60 > 30)
        {
            timeText.text = Mathf.Clamp(TimeScript.timer / 60 - 1, 0, 10000).ToString("F0") + ":" + miao.ToString("00");
        }
        else
        {
            timeText.text = Mathf.Clamp(TimeScript.timer / 60, 0, 10000).ToString("F0") + ":" + miao.ToString("00");
        }

        // firstTime keeps the panel and the quit coroutine from being started again on later
        // frames once the time has run out.
        if (TimeScript.timer <= 0 && firstTime)
        {
            timeOver.gameObject.SetActive(true);
            StartCoroutine(QuitAfterTimeOver());
            firstTime = false;
        }
        #endregion
        
        #region 当手机屏幕自动旋转时的处理
        // Forces landscape-left back on every frame where the device reports another orientation.
        if(Screen.orientation != ScreenOrientation.LandscapeLeft)
        {
            Screen.orientation = ScreenOrientation.LandscapeLeft;
        }
        #endregion
        
        #region 手指触摸屏幕
        // A tap asks the camera to focus only while no object tagged Model exists in the scene.
        if (Input.GetMouseButtonDown(0))
        {
            if(GameObject.FindGameObjectsWithTag("Model").Length == 0)
            {
                StartCoroutine(TriggerAutoFocusAndEnableContinuousFocusIfSet());
            }
        }
        #endregion
        
        #region 点击屏幕
        // Counts timer down while OnceClick is false. At zero, OnceClick becomes true and timer is
        // set to 0.5.
        if (!OnceClick)
        {
            timer -= Time.deltaTime;
            if(timer <= 0)
            {
                OnceClick = true;
                timer = 0.5f;
            }
        }
        #endregion
    }


    #region 倒计时结束后退出应用
    /// <summary>
    /// Waits one second so the time-over panel is visible before the app exits.
    /// </summary>
    IEnumerator QuitAfterTimeOver()
    {
        yield return new WaitForSeconds(1);
        Application.Quit();
    }
    #endregion


    #region 手机点击屏幕实现变焦
    /// <summary>
    /// Runs one autofocus trigger, then after one second switches back to continuous autofocus so
    /// the camera keeps refocusing.
    /// </summary>
    IEnumerator TriggerAutoFocusAndEnableContinuousFocusIfSet()
    {
        CameraDevice.Instance.SetFocusMode(CameraDevice.FocusMode.FOCUS_MODE_TRIGGERAUTO);
        yield return new WaitForSeconds(1f);
        CameraDevice.Instance.SetFocusMode(CameraDevice.FocusMode.FOCUS_MODE_CONTINUOUSAUTO);

    }
    #endregion
    

    #region 保存截图到相册
    /// <summary>
    /// 保存截图到相册
    /// </summary>
    public void SaveScreen()
    {
        // The logo is shown and the button panel hidden while ScreenshotManager.Save is started.
        // WaitForScreenshot undoes both at the end of the frame.
        Logo.gameObject.SetActive(true);
        audioSourcesForButton.PlayOneShot(otherButton);
        mainPanel.gameObject.SetActive(false);

        //保存图片到本地
        StartCoroutine(ScreenshotManager.Save("MyScreenshot", "魔法涂鸦", true));


        StartCoroutine(WaitForScreenshot());
    }
    #region 等待截图完成
    /// <summary>
    /// 等待截图完成
    /// </summary>
    public IEnumerator WaitForScreenshot()
    {
        yield return new WaitForEndOfFrame();
        Logo.gameObject.SetActive(false);
        mainPanel.gameObject.SetActive(true);
    }
    #endregion
    #endregion

    #region 进入相册界面
    public void ToPhotoMaker()
    {
        audioSourcesForButton.PlayOneShot(otherButton);
        Application.LoadLevel(GameV.xiangce_Scene);
    }
    #endregion

    #region 进入录屏界面
    /// <summary>
    /// 开始录像相关代码
    /// </summary>
    public void BeginShareREC_or_Stop()
    {
        // The button's sprite name serves as the recording state: beginorstopImages[0] means idle
        // and [1] means recording.
        if (button_REC.sprite.name == beginorstopImages[0].name)
        {
            // Starts the 4-second hold in Update, during which a second press cannot stop the
            // recording.
            isRecCanStop = false;
            button_REC.sprite = beginorstopImages[1];
            ShareREC.StartRecorder();
            // Started by name so that Stop can cancel it with StopCoroutine("RECmaxTime"). The
            // string form only stops coroutines that were started by name.
            StartCoroutine("RECmaxTime");
        }
        else
        {
            // While the 4-second hold is active the icon stays on "stop" and the recording goes on.
            if (isRecCanStop)
            { 
                button_REC.sprite = beginorstopImages[0];
                Stop();
            }
        }
    }

    /// <summary>
    /// Caps each recording at 20 seconds by calling Stop, unless Stop cancels this coroutine first.
    /// </summary>
    IEnumerator RECmaxTime()
    {
        yield return new WaitForSeconds(20);
        Stop();
    }

    public void Stop()
    {
        // Any stop ends this recording's 20-second limit and shows the record icon again. The
        // handler is set before stopping so that the share dialog opens when the recorder reports
        // it has stopped.
        StopCoroutine("RECmaxTime");
        button_REC.sprite = beginorstopImages[0];
        ShareREC.OnRecorderStoppedHandler = new ShareREC.OnRecorderStopped(this.ShowShare);//录制停止后通知我调用ShowShare显示分享按钮
        ShareREC.StopRecorder();
    }
    /// <summary>
    /// ShareREC calls this once recording has stopped, through the handler registered in Stop.
    /// </summary>
    private void ShowShare()
    {
        ShareREC.SetText("魔法涂鸦");
        ShareREC.ShowShare();
    }
    #endregion

    #region 左右2D动画按钮
    /// <summary>
    /// 左右2D动画按钮
    /// </summary>
    public void PickOrPop()
    {
        audioSourcesForButton.PlayOneShot(otherButton);
        // isIn records which animation played last, so each press plays the other one.
        if (isIn)
        {
            button_Animation.Play("Out");
            isIn = false;
        }
        else
        {
            isIn = true;
            button_Animation.Play("In");

        }
    }
    #endregion


    #region 改变摄像头方向
    /// <summary>
    /// 改变摄像头方向
    /// </summary>
    public void ChangeCamera()
    {
        // Back and default both count as the back camera, so either switches to the front one, and
        // any other direction switches to the back one. The camera is stopped and deinitialized
        // before Init with the new direction, then started.
        cameraDirection = CameraDevice.Instance.GetCameraDirection();//获取摄像头的方向
        if (cameraDirection == CameraDevice.CameraDirection.CAMERA_BACK || cameraDirection == CameraDevice.CameraDirection.CAMERA_DEFAULT)//如果当前是后置相机
        {
            CameraDevice.Instance.Stop();//关闭，重新打开
            CameraDevice.Instance.Deinit();
            CameraDevice.Instance.Init(CameraDevice.CameraDirection.CAMERA_FRONT);
            CameraDevice.Instance.Start();
            Debug.Log("houdaoqian" + Camera.main.transform.rotation);
        }
        else
        {
            CameraDevice.Instance.Stop();//关闭，重新打开
            CameraDevice.Instance.Deinit();
            CameraDevice.Instance.Init(CameraDevice.CameraDirection.CAMERA_BACK);
            CameraDevice.Instance.Start();
            Debug.Log("qiandaohou" + Camera.main.transform.rotation);
        }
    }
    #endregion

    #region 改变界面语言选择
    /// <summary>
    /// 改变界面语言选择
    /// </summary>
	public void ChangeLung()
    {
        audioSourcesForButton.PlayOneShot(otherButton);
        // Only the icon changes here. ShowAudio reads this icon's sprite name to pick the clip
        // language, with language[0] meaning Chinese.
        if (button_Language.sprite.name == language[0].name)
        {
            button_Language.sprite = language[1];
        }
        else
        {
            button_Language.sprite = language[0];
        }

    }
    #endregion

    #region 播放模型的实际语音
    /// <summary>
    /// 播放模型的实际语音
    /// </summary>
    public void ShowAudio()
    {
        audioSourcesForButton.PlayOneShot(otherButton);
        // A press while a clip is already playing only plays the click sound and does not restart
        // the voice.
        if (!audioSource.isPlaying)
        {
            if (button_Language.sprite.name == language[0].name)
            {
                audioSource.Stop();
                audioSource.clip = Resources.Load(nowModel.name + "_CH") as AudioClip;
                audioSource.Play();
            }
            else
            {
                audioSource.Stop();
                audioSource.clip = Resources.Load(nowModel.name + "_ENG") as AudioClip;
                audioSource.Play();
            }
        }
    }
    #endregion

    #region 播放顺口溜
    /// <summary>
    /// Like ShowCH, this needs nowModel and loads its name plus _SKL. PlayBaiKe does the same with
    /// _BK.
    /// </summary>
    public void PlayShunKouLiu()
    {
        audioSource.Stop();
        audioSource.clip = Resources.Load(nowModel.name + "_SKL") as AudioClip;
        audioSource.Play();
    }
    #endregion
    #region 播放百科
    public void PlayBaiKe()
    {
        audioSource.Stop();
        audioSource.clip = Resources.Load(nowModel.name + "_BK") as AudioClip;
        audioSource.Play();
    }
    #endregion

    #region 锁定物体

    public void Quit()
    {
        Application.Quit();
    }

    public void BackStartScene()
    {
        audioSourcesForButton.PlayOneShot(otherButton);
        Application.LoadLevel(GameV.start_Scene);

    }

    /// <summary>
    /// Turning the lock on shows lock_unlock[1], and turning it off shows lock_unlock[0].
    /// </summary>
    public void Lock()
    {
        if (islock == false)
        {
            islock = true;
            button_Lock.sprite = lock_unlock[1];
        }
        else
        {
            islock = false;
            button_Lock.sprite = lock_unlock[0];
        }

    }
    #endregion
    #region 防止第一次识别卡顿的现象
    /// <summary>
    /// Opens the back camera, then DestroyModels removes every object tagged Model two seconds
    /// later.
    /// </summary>
    void PreventFirstRecognitionLag()
    {
        CameraDevice.Instance.Init(CameraDevice.CameraDirection.CAMERA_BACK);
        CameraDevice.Instance.Start();
        StartCoroutine(DestroyModels());

    }

    IEnumerator DestroyModels()
    {
        yield return new WaitForSeconds(2);
        // Only objects that exist after the two-second wait are found, so ones created later are
        // kept.
        GameObject[] models = GameObject.FindGameObjectsWithTag("Model");
        foreach (GameObject item in models)
        {
            Destroy(item);
        }
    }
    #endregion
}
