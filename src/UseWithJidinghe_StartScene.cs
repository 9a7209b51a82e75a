/*
 * Handles remote navigation on the start screen. nowisSetting chooses which list Up and Down act
 * on: startSceneButtons, or settingButtons plus soundSlider. Confirm on the last start button
 * moves into settings, and confirm in settings moves back. Each frame the left and right images
 * are tinted from whether settingButtons[0] and [1] are interactable. While in settings at index
 * 2, soundSlider is enabled and selected, and Left and Right change its value.
 */
using UnityEngine;
using UnityEngine.UI;

public class UseWithJidinghe_StartScene : MonoBehaviour {

    public Button[] startSceneButtons;//开始场景按钮
    public Button[] settingButtons;//设置按钮
    public Slider soundSlider;//声音调节滑条

    /// <summary>
    /// Up, Down, confirm and the slider keys all branch on this.
    /// </summary>
    private bool nowisSetting=false;//当前是不是在设置界面

    private int numforStartScene = 0;//0-3开始场景按钮
    /// <summary>
    /// Index into settingButtons, where 2 means the slider rather than a button.
    /// </summary>
    private int numforSetting = 0;//2-3是设置界面按钮、滑条
    public Image left;
    public Image right;

	// Use this for initialization
	void Start () {
        // Index 0 of both lists starts interactable, so the left image is grey from the first
        // frame.
        startSceneButtons[numforStartScene].interactable = true;
        startSceneButtons[numforStartScene].Select();

        settingButtons[numforSetting].interactable = true;
        settingButtons[numforSetting].Select();
	}
	
	// Update is called once per frame
	void Update () {
        // An interactable button gives a grey image (0.33); a disabled one gives white.
        if (settingButtons[0].interactable)
        {
            left.color = new Color(0.33f,0.33f,0.33f,1f);
        }
        else
        {
            left.color = new Color(1f, 1f, 1f, 1f);
        }

        if (settingButtons[1].interactable)
        {
            right.color = new Color(0.33f, 0.33f, 0.33f, 1f);
        }
        else
        {
            right.color = new Color(1f, 1f, 1f, 1f);
        }

        // Setting index 2 stands for the sound slider, which is re-selected every frame while it
        // has focus in the settings. The moves into index 2 below never enable settingButtons[2].
        if (nowisSetting && numforSetting==2)
        {
            soundSlider.interactable = true;
            soundSlider.Select();
        }
        else
        {
            soundSlider.interactable = false;
        }

        //按键控制开始场景界面按钮
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            if (!nowisSetting)
            {
                if (numforStartScene == 0)
                {
                    startSceneButtons[0].interactable = false;
                    startSceneButtons[startSceneButtons.Length - 1].interactable = true;
                    numforStartScene = startSceneButtons.Length - 1;
                    startSceneButtons[numforStartScene].Select();
                }
                else
                {
                    startSceneButtons[numforStartScene].interactable = false;
                    numforStartScene--;
                    startSceneButtons[numforStartScene].interactable = true;
                    startSceneButtons[numforStartScene].Select();
                }
            }

            else if (numforSetting == 0)
            {
                settingButtons[0].interactable = false;
                settingButtons[settingButtons.Length - 1].interactable = true;
                numforSetting = settingButtons.Length - 1;
                settingButtons[numforSetting].Select();
            }
            else if (numforSetting == 3)
            {
                // Moving up from 3 disables it and lands on 2 without enabling a button, because
                // the slider block grabs focus on the next frame.
                settingButtons[numforSetting].interactable=false;
                numforSetting--;
            }
            else if (numforSetting == 2)
            {
                // Moving up from the slider enables and selects button 1; nothing needs disabling
                // because no button was active at index 2.
                numforSetting--;
                settingButtons[numforSetting].interactable = true;
                settingButtons[numforSetting].Select();
            }
            else
            {
                settingButtons[numforSetting].interactable = false;
                numforSetting--;
                settingButtons[numforSetting].interactable = true;
                settingButtons[numforSetting].Select();
            }
        }
        if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            if (!nowisSetting)
            {
                if (numforStartScene == startSceneButtons.Length - 1)
                {
                    startSceneButtons[numforStartScene].interactable = false;
                    startSceneButtons[0].interactable = true;
                    numforStartScene = 0;
                    startSceneButtons[numforStartScene].Select();
                }
                else
                {
                    startSceneButtons[numforStartScene].interactable = false;
                    numforStartScene++;
                    startSceneButtons[numforStartScene].interactable = true;
                    startSceneButtons[numforStartScene].Select();
                }
            }
            else if (numforSetting == settingButtons.Length - 1)
            {
                settingButtons[numforSetting].interactable = false;
                settingButtons[0].interactable = true;
                numforSetting = 0;
                settingButtons[numforSetting].Select();
            }
            else if (numforSetting == 1)
            {
                // Mirrors the Up case: leaving 1 downward disables it and lands on the slider
                // index.
                settingButtons[numforSetting].interactable = false;
                numforSetting++;
            }
            else if (numforSetting == 2)
            {
                // Moving down from the slider enables and selects button 3.
                numforSetting++;
                settingButtons[numforSetting].interactable = true;
                settingButtons[numforSetting].Select();
            }
            else
            {
                settingButtons[numforSetting].interactable = false;
                numforSetting++;
                settingButtons[numforSetting].interactable = true;
                settingButtons[numforSetting].Select();
            }
        }

        //在设置选项-声音中控制声音大小
        if(Input.GetKeyDown(KeyCode.RightArrow)&&nowisSetting&&numforSetting==2)
        {
            // Each press moves the value by 0.05, for example 0.5 to 0.55.
            soundSlider.value += 0.05f;
        }
        if (Input.GetKeyDown(KeyCode.LeftArrow) && nowisSetting && numforSetting == 2)
        {
            soundSlider.value -= 0.05f;
        }

        //在场景和设置之间切换
        if (Input.GetKeyDown(KeyCode.JoystickButton0))
        {
            // This runs once per press of confirm. Confirming the last start button enters the
            // settings and disables that button.
            if (!nowisSetting)
            {
                startSceneButtons[numforStartScene].Select();
                if (numforStartScene == startSceneButtons.Length - 1)
                {
                    startSceneButtons[numforStartScene].interactable = false;
                    nowisSetting = true;
                }
            }
            else
            {
                settingButtons[numforSetting].Select();

                // Up and Down never change numforStartScene while in settings, and settings are
                // only entered from the last start button. So this test holds on every confirm in
                // settings, re-enabling that start button and leaving settings.
                if (numforStartScene == startSceneButtons.Length - 1 )
                {
                    startSceneButtons[numforStartScene].interactable = true;
                    nowisSetting = false;
                }
                if (numforStartScene == startSceneButtons.Length - 2)
                {
                    startSceneButtons[numforStartScene].interactable = true;
                    nowisSetting = false;
                }
            }
        }
    }
}
