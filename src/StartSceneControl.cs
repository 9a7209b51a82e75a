/*
 * Runs the start menu. Start looks up the help, main and setting panels and the icon image by
 * child name, then collects every Button under the main panel. Update handles Escape-to-quit and
 * swaps the icon sprite once per second. The public methods open and close panels; while a panel
 * is open, every main panel button is disabled, and closing the panel enables them again.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text;

public class StartSceneControl : MonoBehaviour
{
    private Transform helpPanel;
    private Transform mainPanel;
    private Transform settingPanel;
    private Button[] btnInMainPanel;
    private Image image;
    public Sprite[] iconTexture;
    private int num = 0;
    private bool canQuit = false;
    private float QuitTimer = 0;
    private float timer = 1f;

    // Use this for initialization
    void Start()
    {
        helpPanel = transform.Find("Help_Panel");
        mainPanel = transform.Find("Main_Panel");

        image = mainPanel.Find("Icon_image").GetComponent<Image>();

        settingPanel = transform.Find("Setting_Panel");

        btnInMainPanel = mainPanel.GetComponentsInChildren<Button>();
    }

    // Update is called once per frame
    void Update()
    {
        // Quitting takes two Escape presses. The first press only arms canQuit, and the second
        // press quits while it is still armed.
        if (Input.GetKeyDown(KeyCode.Escape))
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
        if (canQuit)
        {
            // While armed, QuitTimer adds up frame time. Once it passes 0.7 seconds the arm is
            // dropped and the timer reset, so both presses must fall within about 0.7 s.
            if (QuitTimer <= 0.7f)
            {
                QuitTimer += Time.deltaTime;
            }
            else
            {
                canQuit = false;
                QuitTimer = 0;
            }
        }

        // Slideshow: each time a second runs out, iconTexture[num] is shown and num advances,
        // wrapping to 0 after the last sprite. With 3 sprites the order is 0, 1, 2, 0, and the
        // first swap comes 1 second after start because timer begins at 1.
        timer -= Time.deltaTime;
        if (timer <= 0)
        {
            image.sprite = iconTexture[num];
            num++;
            if (num == iconTexture.Length)
            {
                num = 0;
            }
            timer = 1f;
        }
    }

    public void GO()
    {
       
        // A stored verification string equal to GameVariable.true_Code leads to the AR level; any
        // other stored value leads to the scanner level.
        if (PlayerPrefs.GetString(GameVariable.verification_Code)==GameVariable.true_Code)
        {
            Application.LoadLevel(GameVariable.ar_Level);
        }
        else
        {
            Application.LoadLevel(GameVariable.scanner_Level);
        }
    }

    public void openURL()
    {
        Application.OpenURL("https://www.baidu.com");
    }

    //打开帮助转入锁定
    public void openHelpPanle()
    {
        helpPanel.gameObject.SetActive(true);
        // Disabling the Buttons makes the help panel modal, because clicks on the main panel do
        // nothing until closeHelpPanle enables them again.
        foreach (Button btn in btnInMainPanel)
        {
            btn.enabled = false;
        }
    }

    //关闭关于页面
    public void closeHelpPanle()
    {
        helpPanel.gameObject.SetActive(false);
        foreach (Button btn in btnInMainPanel)
        {
            btn.enabled = true;
        }
    }

    public void openSettingPanle()
    {
        settingPanel.gameObject.SetActive(true);
        foreach (Button btn in btnInMainPanel)
        {
            btn.enabled = false;
        }
    }

    public void closeSettingPanle()
    {
        settingPanel.gameObject.SetActive(false);
        foreach (Button btn in btnInMainPanel)
        {
            btn.enabled = true;
        }
    }
}
