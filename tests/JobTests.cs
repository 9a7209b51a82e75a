/*
 * Runs the app end to end, one xUnit fact per job. Each test builds a Game with its own data
 * folder, sends Player commands through Run, and checks the printed log, the line Show gives for
 * an object, PlayerPrefs, files on disk and Application.loadedLevelName. PlayerPrefs and
 * Application are static, so the asserts read the state of the program most recently opened. Where
 * no command exists, a test reaches objects directly through Object.FindObjectOfType or
 * GameObject.Find. Disposing the Game at the end of each test deletes its data folder.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

/// <summary>One test a job, driven through Player's commands.</summary>
public class JobTests
{
    /// <summary>
    /// Checks the first-start defaults (TIME 20, SOUND 0.5), cycling the time, saving with Sure,
    /// and dropping changes with Cancel.
    /// </summary>
    [Fact]
    public void StartSettings_DefaultsCycleSaveAndCancel()
    {
        using var g = new Game();
        Assert.Equal(20f, PlayerPrefs.GetFloat("TIME"));
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("SOUND"));
        g.Run("click Canvas/Setting");
        Assert.Contains("Text \"20\"", g.Show(Settings + "/TimeChoose/Text_Time"));
        // Right steps from 20 to 30, then to 10, then back to 20, so the list wraps after 30 to
        // its first entry.
        foreach (string expected in new[] { "30", "10", "20" })
        {
            g.Run("click " + Settings + "/TimeChoose/Right");
            Assert.Contains("Text \"" + expected + "\"", g.Show(Settings + "/TimeChoose/Text_Time"));
        }
        // Left from 20 gives 10. Sure must save both that time and the slider's 0.8, and the
        // camera's volume must follow.
        g.Run("click " + Settings + "/TimeChoose/Left", "slide " + Settings + "/Slider 0.8", "click " + Settings + "/Sure");
        Assert.Equal(10f, PlayerPrefs.GetFloat("TIME"));
        Assert.Equal(0.8f, PlayerPrefs.GetFloat("SOUND"));
        Assert.Contains("volume 0.8", g.Show("Main Camera"));

        // These edits (time from 10 to 20, slider to 0.2) are cancelled, so the panel must close
        // without saving.
        g.Run("click Canvas/Setting", "click " + Settings + "/TimeChoose/Right", "slide " + Settings + "/Slider 0.2", "click " + Settings + "/Cancel");
        Assert.Equal("", g.Show("Canvas/Panel_Help"));
        // A new start with the same data folder shows 10 and 0.8 again, which proves Cancel wrote
        // nothing.
        g.Open("StartScene");
        g.Run("click Canvas/Setting");
        Assert.Contains("Text \"10\"", g.Show(Settings + "/TimeChoose/Text_Time"));
        Assert.Contains("Slider 0.8", g.Show(Settings + "/Slider"));
    }

    [Fact]
    public void StartNavigation_ArShowHelpQuit()
    {
        using var g = new Game();
        // No code is stored yet, because Game starts at StartScene and enters none, so AR opens
        // the code check. Once 07 is accepted, AR after a restart goes straight to LoadingScene.
        Assert.Contains("-- scene YanZhengScene", g.Run("click Canvas/AR"));
        g.Run("type Canvas/InputField 07", "click Canvas/OK");
        g.Open("StartScene");
        Assert.Contains("-- scene LoadingScene", g.Run("click Canvas/AR"));
        g.Open("StartScene");
        Assert.Contains("-- scene ShowingScene", g.Run("click Canvas/Show"));
        g.Open("StartScene");
        Assert.Contains("-- scene HelpScene", g.Run("click Canvas/Help"));
        g.Open("StartScene");
        // Quit must end the run, which Game.Ended reports.
        g.Run("click Canvas/Quit");
        Assert.True(g.Ended);
    }

    [Fact]
    public void OlderStartScreen_IconGoAndPanels()
    {
        using var g = new Game("StartSceneControl");
        // The waits add up, so the icon is checked 1, 2 and 4 seconds after the start.
        foreach (var (seconds, icon) in new[] { (1, "icon_1"), (1, "icon_2"), (2, "icon_1") })
        {
            g.Run("wait " + seconds);
            Assert.Contains("Image " + icon, g.Show("Canvas/Main_Panel/Icon_image"));
        }

        // While the help panel is open, GO is disabled and a click on it is refused. The settings
        // panel likewise disables URL until it is closed.
        g.Run("click Canvas/Main_Panel/Help");
        Assert.Contains("disabled", g.Show("Canvas/Main_Panel/GO"));
        Assert.Contains("not clickable", g.Run("click Canvas/Main_Panel/GO"));
        g.Run("click Canvas/Help_Panel/Close", "click Canvas/Main_Panel/Setting");
        Assert.Contains("disabled", g.Show("Canvas/Main_Panel/URL"));
        g.Run("click Canvas/Setting_Panel/Close");
        Assert.Contains("OpenURL: https://www.baidu.com", g.Run("click Canvas/Main_Panel/URL"));

        // GO leads to the code check the first time. Code 05 opens ARScene, and after a restart GO
        // skips the check.
        Assert.Contains("-- scene YanZhengScene", g.Run("click Canvas/Main_Panel/GO"));
        Assert.Contains("-- scene ARScene", g.Run("type Canvas/InputField 05", "click Canvas/OK"));
        g.Open("StartSceneControl");
        Assert.Contains("-- scene ARScene", g.Run("click Canvas/Main_Panel/GO"));
    }

    [Fact]
    public void HelpPager_WrapsBothWaysAndGoesBack()
    {
        using var g = new Game("HelpScene");
        // Left from the first page wraps to page 3, and only Dot3 is active. The two Rights then
        // go from 3 to 1 to 2.
        g.Run("click Canvas/Left");
        Assert.Contains("Image help_3", g.Show("Canvas/Page"));
        Assert.Equal("Canvas/Dot3", g.Show("Canvas/Dot3"));
        Assert.Equal("", g.Show("Canvas/Dot1"));
        g.Run("click Canvas/Right", "click Canvas/Right");
        Assert.Contains("Image help_2", g.Show("Canvas/Page"));
        Assert.Equal("Canvas/Dot2", g.Show("Canvas/Dot2"));
        Assert.Contains("-- scene StartScene", g.Run("click Canvas/Back"));
    }

    [Fact]
    public void CodeCheck_StoresATrueCodeAndRefusesOthers()
    {
        using var g = new Game();
        g.Open("AR_zhiye");
        Assert.Equal("YanZhengScene", Application.loadedLevelName);
        // An empty code and 10 are both refused. The scene must not change, the error text must
        // show, and nothing may be stored under thisAPPCode.
        foreach (string wrong in new[] { "", "10" })
        {
            string log = g.Run("type Canvas/InputField " + wrong, "click Canvas/OK");
            Assert.DoesNotContain("-- scene", log);
            Assert.Contains("验证码错误", g.Show("Canvas/ErrorText"));
            Assert.False(PlayerPrefs.HasKey("thisAPPCode"));
        }
        // 05 is stored under yanzhengma and opens ARScene, but AR_zhiye still asks for a code
        // afterwards, so that key does not unlock it.
        Assert.Contains("-- scene ARScene", g.Run("type Canvas/InputField 05", "click Canvas/OK"));
        Assert.Equal("05", PlayerPrefs.GetString("yanzhengma"));
        g.Open("ARScene");
        Assert.Equal("ARScene", Application.loadedLevelName);
        g.Open("AR_zhiye");
        Assert.Equal("YanZhengScene", Application.loadedLevelName);
        // 010 is stored under thisAPPCode and leads to LoadingScene.
        Assert.Contains("-- scene LoadingScene", g.Run("type Canvas/InputField 010", "click Canvas/OK"));
        Assert.Equal("010", PlayerPrefs.GetString("thisAPPCode"));
    }

    [Fact]
    public void Loading_PicksTheSceneByCodeAndWaitsForAFullBar()
    {
        using var g = new Game("YanZhengScene");
        // Code 015 leads to LoadingScene, and after 0.5 s the bar reads 0.5. After 0.6 s more (1.1
        // s in all) the scene switches to five, so the switch waits for a full bar.
        g.Run("type Canvas/InputField 015", "click Canvas/OK", "wait 0.5");
        Assert.Equal("LoadingScene", Application.loadedLevelName);
        Assert.Contains("Slider 0.5", g.Show("Canvas/Slider"));
        Assert.Contains("-- scene five", g.Run("wait 0.6"));
        // Each code picks its scene after the same 1.1 s of loading: 010 gives AR_shengxiao and 09
        // gives AR_test.
        foreach (var (code, scene) in new[] { ("010", "AR_shengxiao"), ("09", "AR_test") })
        {
            g.Open("YanZhengScene");
            Assert.Contains("-- scene " + scene, g.Run("type Canvas/InputField " + code, "click Canvas/OK", "wait 1.1"));
        }
    }

    [Fact]
    public void Cards_FoundLostNamesAndLock()
    {
        using var g = new Game("AR_shengxiao");
        // When a card is found, its model shows with the Chinese name. ENG switches the name to
        // English. When the card is lost, the name is cleared and the model is hidden.
        g.Run("target ImageTarget_Zhu found");
        Assert.Contains("Text \"猪\"", g.Show("Canvas/NameText"));
        Assert.Equal("ImageTargets/ImageTarget_Zhu/Zhu", g.Show("ImageTargets/ImageTarget_Zhu/Zhu"));
        g.Run("click " + Right + "/btn_ENG");
        Assert.Contains("Text \"Pig\"", g.Show("Canvas/NameText"));
        g.Run("target ImageTarget_Zhu lost");
        Assert.Contains("Text \"\"", g.Show("Canvas/NameText"));
        Assert.Equal("", g.Show("ImageTargets/ImageTarget_Zhu/Zhu"));

        // After one Lock press the button shows unlock, and a lost card keeps its model and name.
        // A second press shows lock, and the next loss hides the model again.
        g.Run("target ImageTarget_Hou found", "click " + Right + "/btn_Lock");
        Assert.Contains("Image unlock", g.Show(Right + "/btn_Lock"));
        g.Run("target ImageTarget_Hou lost");
        Assert.Contains("Text \"Monkey\"", g.Show("Canvas/NameText"));
        Assert.Equal("ImageTargets/ImageTarget_Hou/Hou", g.Show("ImageTargets/ImageTarget_Hou/Hou"));
        g.Run("click " + Right + "/btn_Lock", "target ImageTarget_Hou lost");
        Assert.Contains("Image lock", g.Show(Right + "/btn_Lock"));
        Assert.Equal("", g.Show("ImageTargets/ImageTarget_Hou/Hou"));
    }

    [Fact]
    public void CardAudio_ClipsByLanguageWithoutRestart()
    {
        using var g = new Game("AR_shengxiao");
        // Right after the language switch, Audio still gives the Chinese clip. Only after a 2 s
        // wait does it give the English one. SKL, BK and CH each pick their own clip directly.
        g.Run("target ImageTarget_Ma found", "click " + Right + "/btn_Audio");
        Assert.Contains("ImageTarget_Ma_CH playing", g.Show("Directional light"));
        g.Run("click " + Right + "/btn_Language", "click " + Right + "/btn_Audio");
        Assert.Contains("ImageTarget_Ma_CH playing", g.Show("Directional light"));
        g.Run("wait 2", "click " + Right + "/btn_Audio");
        Assert.Contains("ImageTarget_Ma_ENG playing", g.Show("Directional light"));
        g.Run("click " + Right + "/btn_SKL");
        Assert.Contains("ImageTarget_Ma_SKL playing", g.Show("Directional light"));
        g.Run("click " + Right + "/btn_BK");
        Assert.Contains("ImageTarget_Ma_BK playing", g.Show("Directional light"));
        g.Run("click " + Right + "/btn_CH");
        Assert.Contains("ImageTarget_Ma_CH playing", g.Show("Directional light"));
    }

    [Fact]
    public void Screenshot_SavesAPngListedInTheAlbum()
    {
        using var g = new Game("AR_shengxiao");
        // During the shot, Logo is inactive while MainPanel stays active. The file's path is
        // stored under the key named by ScreenShotNumber, inside the data folder.
        g.Run("click " + Right + "/btn_Screenshot");
        Assert.Equal("", g.Show("Canvas/Logo"));
        Assert.Equal("Canvas/MainPanel", g.Show("Canvas/MainPanel"));
        string path = PlayerPrefs.GetString(PlayerPrefs.GetInt("ScreenShotNumber").ToString());
        Assert.StartsWith(g.Data, path);
        // 137, 80, 78, 71 are the first four bytes of the PNG signature.
        Assert.Equal(new byte[] { 137, 80, 78, 71 }, File.ReadAllBytes(path).Take(4));
        // The album fills its grid after a short wait, and a ScreenTex clone shows the saved file.
        g.Run("click " + Right + "/btn_Album", "wait 0.1");
        Assert.Contains("RawImage " + path, g.Show("Canvas/Grid/ScreenTex(Clone)"));
    }

    [Fact]
    public void Recording_HoldThenStopOpensTheShareDialog()
    {
        using var g = new Game("AR_shengxiao");
        // A recording stops by itself: nothing has stopped at 19 s, and the share dialog has
        // opened by 20.1 s.
        Assert.Contains("ShareREC: recording", g.Run("click " + Right + "/btn_REC"));
        Assert.DoesNotContain("ShareREC: stopped", g.Run("wait 19"));
        Assert.Contains("ShareREC share dialog: 魔法涂鸦", g.Run("wait 1.1"));
        Assert.Contains("Image rec_start", g.Show(Right + "/btn_REC"));

        // A stop pressed 1 s after the start is ignored and the button stays rec_stop. One pressed
        // at 5 s stops the recording and opens the dialog.
        g.Run("click " + Right + "/btn_REC");
        Assert.Contains("Image rec_stop", g.Show(Right + "/btn_REC"));
        Assert.DoesNotContain("ShareREC: stopped", g.Run("wait 1", "click " + Right + "/btn_REC"));
        Assert.Contains("Image rec_stop", g.Show(Right + "/btn_REC"));
        Assert.Contains("ShareREC share dialog", g.Run("wait 4", "click " + Right + "/btn_REC"));
        Assert.Contains("Image rec_start", g.Show(Right + "/btn_REC"));
        // A new recording must again run past 19 s, so the earlier stops left no short timer
        // behind.
        g.Run("click " + Right + "/btn_REC");
        Assert.DoesNotContain("ShareREC: stopped", g.Run("wait 19"));
    }

    [Fact]
    public void ArPanel_CameraFocusBackAndQuit()
    {
        using var g = new Game("AR_shengxiao");
        // PickOrPop toggles the panel's Out and In animations. Camera switches to the front
        // camera, then to the back one.
        g.Run("click " + Right + "/btn_PickOrPop");
        Assert.Contains("Animation Out", g.Show(Right));
        g.Run("click " + Right + "/btn_PickOrPop");
        Assert.Contains("Animation In", g.Show(Right));
        Assert.Contains("Camera: CAMERA_FRONT started", g.Run("click " + Right + "/btn_Camera"));
        Assert.Contains("Camera: CAMERA_BACK started", g.Run("click " + Right + "/btn_Camera"));
        // With no card found, a screen tap asks for triggered autofocus, and continuous focus
        // returns within a second. With a card found, a tap logs no focus change.
        Assert.Contains("FOCUS_MODE_TRIGGERAUTO", g.Run("tap 100 100"));
        Assert.Contains("FOCUS_MODE_CONTINUOUSAUTO", g.Run("wait 1"));
        Assert.DoesNotContain("focus", g.Run("target ImageTarget_Zhu found", "tap 100 100"));
        Assert.Contains("-- scene StartScene", g.Run("click " + Right + "/btn_Back"));
        g.Open("AR_shengxiao");
        g.Run("click " + Right + "/btn_Quit");
        Assert.True(g.Ended);
    }

    [Fact]
    public void PlayTime_CountdownTimeOverAndQuit()
    {
        // TIME 10 gives a 600 s countdown. After 95 s, 505 s are left, shown as 8:25.
        using var g = new Game("AR_zhiye", TenMinutes);
        g.Run("wait 95");
        Assert.Contains("Text \"8:25\"", g.Show("Canvas/MainPanel/Buttom/Text"));
        // At 599 s the loop waits in 0.2 s steps until TimeOver shows. The app must still be
        // running then, and must have ended within 1.1 s more.
        g.Run("wait 504");
        while (g.Show("Canvas/TimeOver") == "") g.Run("wait 0.2");
        Assert.False(g.Ended);
        g.Run("wait 1.1");
        Assert.True(g.Ended);
    }

    [Fact]
    public void PlayTime_OverOutsideTheListedScenesGoesToJiaotong()
    {
        using var g = new Game("AR_test", TenMinutes);
        // AR_test is outside the scenes where time-over quits, so the end of the 600 s opens
        // AR_jiaotong instead.
        Assert.Contains("-- scene AR_jiaotong", g.Run("wait 600.5"));
    }

    [Fact]
    public void Touch_DragRotatesTapAnimatesPinchScales()
    {
        using var g = new Game("AR_shengxiao");
        // A one-finger drag rotates the found card. A tap on the model plays ST, DE follows after
        // a second, and another tap plays ST1.
        g.Run("target ImageTarget_Niu found", "drag 100 100 200 100");
        Assert.Contains("rotation", g.Show("ImageTargets/ImageTarget_Niu"));
        g.Run("tap 600 300");
        Assert.Contains("Animation ST", g.Show("ImageTargets/ImageTarget_Niu"));
        g.Run("wait 1");
        Assert.Contains("Animation DE", g.Show("ImageTargets/ImageTarget_Niu"));
        g.Run("tap 600 300");
        Assert.Contains("Animation ST1", g.Show("ImageTargets/ImageTarget_Niu"));
        // Thirty outward pinches must stop the scale at 5, and twenty inward ones must stop it at
        // 2.
        for (int i = 0; i < 30; i++) g.Run("pinch 100 400");
        Assert.Contains("scale (5, 5, 5)", g.Show("ImageTargets/ImageTarget_Niu"));
        for (int i = 0; i < 20; i++) g.Run("pinch 400 100");
        Assert.Contains("scale (2, 2, 2)", g.Show("ImageTargets/ImageTarget_Niu"));
    }

    [Fact]
    public void Remote_FocusMovesWrapsAndSubmits()
    {
        using var g = new Game("AR_shengxiao");
        // With a card found, UpArrow scales it to 1.05 and LeftArrow rotates it.
        g.Run("target ImageTarget_Zhu found", "key UpArrow", "key LeftArrow");
        Assert.Contains("scale (1.05", g.Show("ImageTargets/ImageTarget_Zhu"));
        Assert.Contains("rotation", g.Show("ImageTargets/ImageTarget_Zhu"));
        // Holding Menu for 0.25 s moves the arrows to the panel. DownArrow selects btn_Language,
        // REC is not interactable, and OK switches the language through the stub's Submit. Two
        // UpArrows from there land on btn_Quit.
        g.Run("key Menu 0.25", "key DownArrow");
        Assert.Contains("selected", g.Show(Right + "/btn_Language"));
        Assert.Contains("not interactable", g.Show(Right + "/btn_REC"));
        g.Run("key JoystickButton0");
        Assert.Contains("Image language_ENG", g.Show(Right + "/btn_Language"));
        g.Run("key UpArrow", "key UpArrow");
        Assert.Contains("selected", g.Show(Right + "/btn_Quit"));

        g.Open("HelpScene");
        // In HelpScene, DownArrow then OK turns to page 2. In YanZhengScene, UpArrow selects Back.
        g.Run("key DownArrow", "key JoystickButton0");
        Assert.Contains("Image help_2", g.Show("Canvas/Page"));
        g.Open("YanZhengScene");
        g.Run("key UpArrow");
        Assert.Contains("selected", g.Show("Canvas/Back"));

        g.Open("StartScene");
        // UpArrow then OK held for 0.2 s opens settings. Two Downs reach the slider, and
        // RightArrow raises it from 0.5 to 0.55, a step of 0.05. Down then OK saves the value and
        // closes the panel.
        g.Run("key UpArrow", "key JoystickButton0 0.2");
        Assert.Equal("Canvas/Panel_Help", g.Show("Canvas/Panel_Help"));
        g.Run("key DownArrow", "key DownArrow", "key RightArrow");
        Assert.Contains("Slider 0.55", g.Show(Settings + "/Slider"));
        g.Run("key DownArrow", "key JoystickButton0");
        Assert.Equal("", g.Show("Canvas/Panel_Help"));
        Assert.Equal(0.55f, PlayerPrefs.GetFloat("SOUND"), 3);
        // The data folder still holds code 010, entered when this test started at AR_shengxiao, so
        // this path ends in LoadingScene without the code check.
        g.Run("key JoystickButton0", "key UpArrow", "key JoystickButton0", "key DownArrow", "wait 0.5");
        Assert.Contains("-- scene LoadingScene", g.Run("key JoystickButton0"));
    }

    [Fact]
    public void Video_PlayPauseRestartFullScreenAndPortrait()
    {
        using var g = new Game("five");
        // Each tap on the video toggles play and pause. The third tap plays on from 1 s, and 10 s
        // more reach the end of the 10 s video. A tap after the end starts again from 0.
        Assert.Contains("playing on texture from 0", g.Run("tap 1000 100", "wait 1"));
        Assert.Contains("paused", g.Run("tap 1000 100", "wait 1"));
        Assert.Contains("reached the end", g.Run("tap 1000 100", "wait 10"));
        Assert.Contains("playing on texture from 0", g.Run("tap 1000 100", "wait 1"));
        // Two taps with no wait between them count as a double tap, since the InputController stub
        // raises DoubleTapped for a second tap within 0.5 s. The double tap must set Portrait.
        Assert.Contains("Screen orientation: Portrait", g.Run("tap 1000 100", "tap 1000 100"));
        // The Screen stub logs only a change, so Portrait logged again means the orientation left
        // Portrait across the pause and came back on resume.
        Assert.Contains("Screen orientation: Portrait", g.Run("pause", "resume"));
        // The video sample's menu setting for full-screen playback, which Player has no command for.
        ((Vuforia.VideoPlaybackUIEventHandler)Object.FindObjectOfType(typeof(Vuforia.VideoPlaybackUIEventHandler))).mFullScreenMode = true;
        // With full-screen mode on, a tap plays full screen from 0. A tap at 100, 600, off the
        // video, logs nothing about it.
        Assert.Contains("playing full screen from 0", g.Run("tap 1000 100", "wait 1"));
        Assert.DoesNotContain("Video", g.Run("tap 100 600", "wait 1"));
    }

    [Fact]
    public void Album_SelectDeleteCancelOpenShareAndBack()
    {
        using var g = new Game("AR_shengxiao");
        // The two screenshots are stored under keys 1 and 2.
        g.Run("click " + Right + "/btn_Screenshot", "click " + Right + "/btn_Screenshot", "click " + Right + "/btn_Album", "wait 0.1");
        string[] paths = { PlayerPrefs.GetString("1"), PlayerPrefs.GetString("2") };
        const string Top = "Canvas/Panel/Top/", Item = "Canvas/Grid/ScreenTex(Clone)";
        // Cancel must clear the checked toggle, so after Select again the toggle is off.
        g.Run("click " + Top + "btn_Select", "click " + Item + "/Toggle", "click " + Top + "btn_Cancel", "click " + Top + "btn_Select");
        Assert.Contains("Toggle off", g.Show(Item + "/Toggle"));
        // Deleting through the first ScreenTex clone removes paths[1] and key 2, so that clone
        // holds the newer shot and the older one stays.
        g.Run("click " + Item + "/Toggle", "click " + Top + "btn_Delete", "wait 0.1");
        Assert.False(File.Exists(paths[1]));
        Assert.False(PlayerPrefs.HasKey("2"));
        Assert.Contains("RawImage " + paths[0], g.Show(Item));

        // Clicking the item opens SharePage on that image, and Share sends its path in the JSON.
        // Return shrinks the page to scale 0 within 0.3 s. Delete on the page removes the file and
        // its grid item.
        g.Run("click " + Item, "wait 0.3");
        Assert.Equal("Canvas/SharePage: RawImage " + paths[0], g.Show("Canvas/SharePage"));
        Assert.Contains("\"image\":\"" + paths[0] + "\"", g.Run("click Canvas/SharePage/Share"));
        g.Run("click Canvas/SharePage/Return", "wait 0.3");
        Assert.Contains("scale (0, 0, 0)", g.Show("Canvas/SharePage"));
        g.Run("click " + Item, "wait 0.3", "click Canvas/SharePage/Delete", "wait 0.3");
        Assert.False(File.Exists(paths[0]));
        Assert.Equal("", g.Show(Item));
        Assert.Contains("-- scene LoadingScene", g.Run("click " + Top + "btn_Back"));
    }

    [Fact]
    public void Share_MenuContentAndResults()
    {
        using var g = new Game("AR_shengxiao");
        g.Run("click " + Right + "/btn_Screenshot", "click " + Right + "/btn_Album", "wait 0.1", "click Canvas/Grid/ScreenTex(Clone)");
        string log = g.Run("click Canvas/SharePage/Share");
        // The ShareSDK menu must list these platforms in this order, and the content must carry
        // the app title.
        Assert.Contains("ShareSDK menu: Print, QQ, QZone, SinaWeibo, WeChat, WeChatMoments", log);
        Assert.Contains("\"title\":\"魔法涂鸦\"", log);
        Assert.Contains("share result :", log);
        // userCancels makes the share end in cancel. A deleted image makes it fail with the 404
        // message.
        cn.sharesdk.unity3d.ShareSDK.userCancels = true;
        Assert.Contains("cancel !", g.Run("click Canvas/SharePage/Share"));
        File.Delete(PlayerPrefs.GetString("1"));
        Assert.Contains("fail! error code = 404; error msg = image not found", g.Run("click Canvas/SharePage/Share"));
    }

    [Fact]
    public void ScreenshotDemo_ScreenAndSaveButtons()
    {
        using var g = new Game("AR_test");
        // Two presses of the Screen GUI button save two files, and the second is stored under key
        // 2 as MyApp/MyScreenshot2_2.png. Save then writes MyImage.png in the data folder under
        // key 3.
        g.Run("gui Screen", "gui Screen");
        Assert.EndsWith(Path.Combine("MyApp", "MyScreenshot2_2.png"), PlayerPrefs.GetString("2"));
        Assert.True(File.Exists(PlayerPrefs.GetString("2")));
        Assert.Contains("ScreenshotManager: saved " + Path.Combine(g.Data, "MyImage.png"), g.Run("gui Save", "wait 0.1"));
        Assert.Equal(Path.Combine(g.Data, "MyImage.png"), PlayerPrefs.GetString("3"));
    }

    [Fact]
    public void TurningAndVisibility()
    {
        using var g = new Game("AR_shengxiao");
        g.Run("target ImageTarget_Zhu found");
        // InScreen.isOnVisible follows the card: true while it is found and false after it is
        // lost.
        var seen = (InScreen)Object.FindObjectOfType(typeof(InScreen));
        Assert.True(seen.isOnVisible);
        g.Run("target ImageTarget_Zhu lost");
        Assert.False(seen.isOnVisible);

        g.Open("ShowingScene");
        // Each model's rotation line differs between two consecutive Show calls, so the models
        // keep turning.
        foreach (string model in new[] { "Model_1", "Model_2" })
        {
            string turned = g.Show(model);
            Assert.Contains("rotation", turned);
            Assert.NotEqual(turned, g.Show(model));
        }
    }

    [Fact]
    public void UguiRaycast_HitAndMiss()
    {
        using var g = new Game("xiangceScene");
        var canvas = GameObject.Find("Canvas").GetComponent<UnityEngine.UI.Canvas>();
        var tools = new UGUIRayCast.IPointerOverUI();
        // IsPointerOverUIObjectS casts at a given canvas point: 50, 690 hits btn_Back and 600, 300
        // hits nothing. IsPointerOverUIObjectA instead answers for the latest tap.
        Assert.Equal("btn_Back", tools.IsPointerOverUIObjectS(canvas, new Vector2(50, 690)).name);
        Assert.Null(tools.IsPointerOverUIObjectS(canvas, new Vector2(600, 300)));
        g.Run("tap 50 690");
        Assert.True(tools.IsPointerOverUIObjectA());
        g.Run("tap 600 300");
        Assert.False(tools.IsPointerOverUIObjectA());
    }

    [Fact]
    public void DayOfWeek_ChineseNamesAndUnknown()
    {
        // English weekday names map to Chinese ones. Anything else, including lower case and null,
        // gives 星期天, the same result as Sunday.
        Assert.Equal("星期一", ToolsScript.GetDayOfWeek("Monday"));
        Assert.Equal("星期六", ToolsScript.GetDayOfWeek("Saturday"));
        Assert.Equal("星期天", ToolsScript.GetDayOfWeek("Sunday"));
        Assert.Equal("星期天", ToolsScript.GetDayOfWeek("monday"));
        Assert.Equal("星期天", ToolsScript.GetDayOfWeek(null));
    }
}
