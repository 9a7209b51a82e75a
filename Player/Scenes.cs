/*
 * Builds each scene the scripts load as a function that Engine calls under the scene's name.
 * Register first stores the named audio clips, the timer prefab and the ScreenTex resource, then
 * registers the builders. Each builder creates objects with Obj, adds the game's own components
 * and sets their fields. Btn wires each button's onClick to script methods, so a click runs the
 * scripts' handlers. The cards table drives the AR scenes and BehindCodeCheck, and the fixed rects
 * give models, the video and the album's Back button places on screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Vuforia;

/// <summary>
/// The scenes the scripts load, each built as its scene file would load: only the objects the
/// scripts look up or are wired to, with blank placeholder sprites, clips and textures.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Scene name to cards. Each card becomes ImageTarget_&lt;card&gt; with a hidden child model
    /// named after the card. Some names recur across scenes: Cube appears in ar_lifangti, ar_test
    /// and ar_Level.
    /// </summary>
    static readonly Dictionary<string, string[]> cards = new Dictionary<string, string[]>
    {
        [GameV.ar_shengxiao] = new[] { "Zhu", "Yang", "She", "Tu", "Shu", "Niu", "Ma", "Long", "Ji", "Hu", "Gou", "Hou" },
        [GameV.ar_jieri] = new[] { "Chunjie", "Yuanxiaojie", "Muqinjie", "Ertongjie", "Fuqinjie", "Zhongqiujiu", "Jiaoshijie", "Guoqingjie", "Wanshengjie", "Shengdanjie" },
        [GameV.ar_lifangti] = new[] { "Yuanzhui", "Wulengzhu", "Shiermianti", "Yuan", "Yuanzhu", "Ershimianti", "Bamianti", "Cube", "Wumianti", "Sanjiaoti" },
        [GameV.ar_zhiye] = new[] { "Feixingyuan", "Chushi", "Huajia", "Jingcha", "Jiaoshi", "Kexuejia", "Nongmin", "Siji", "Xiaofangyuan", "Yisheng" },
        [GameV.ar_jiaotong] = new[] { "Xiaofangche", "Reqiqiu", "Motuoche", "Lunchuan", "Jiuhuche", "Huojian", "Gongjiaoche", "Feiji", "Dongche", "Chuzuche" },
        [GameV.ar_test] = new[] { "Zhu", "Cube", "Feiji" },
        [GameV.five_Scene] = new[] { "Long" },
        [GameVariable.ar_Level] = new[] { "Cube", "Yuan" },
    };

    /// <summary>Where a card's model lies on the screen.</summary>
    public static readonly Rect ModelRect = new Rect(440, 160, 400, 400);
    /// <summary>Where the video of the `five` scene lies on the screen.</summary>
    public static readonly Rect VideoRect = new Rect(900, 60, 320, 180);
    /// <summary>Where the album's Back button lies on the screen.</summary>
    public static readonly Rect BackRect = new Rect(0, 660, 120, 60);

    /// <summary>
    /// Built once in Register and given to the GameCollion of every AR scene, so all AR scenes
    /// share this one object.
    /// </summary>
    static GameObject jishi;

    public static void Register()
    {
        Clip("OtherButton");
        Clip("FiveButton");
        // Distinct registers each card's four clips once. For Cube that is ImageTarget_Cube_CH,
        // _ENG, _SKL and _BK, even though three scenes use it.
        foreach (string card in cards.Values.SelectMany(c => c).Distinct())
            foreach (string suffix in new[] { "_CH", "_ENG", "_SKL", "_BK" }) Clip("ImageTarget_" + card + suffix);

        jishi = Engine.Prefab("Jishiqi");
        jishi.AddComponent<TimeScript>();
        // A RawImage with ScreenTex and a child Toggle, stored as the resource named "ScreenTex".
        GameObject screenTex = Engine.Prefab("ScreenTex");
        screenTex.AddComponent<RawImage>();
        screenTex.AddComponent<ScreenTex>();
        Obj("Toggle", screenTex.transform).AddComponent<Toggle>();
        Engine.RegisterResource("ScreenTex", screenTex);

        Engine.RegisterScene(GameV.start_Scene, StartScene);
        Engine.RegisterScene("StartSceneControl", StartSceneControlScene);
        Engine.RegisterScene(GameV.help_Scene, HelpScene);
        Engine.RegisterScene(GameV.yanzheng_Scene, YanZhengScene);
        Engine.RegisterScene(GameV.load_Scene, LoadingScene);
        Engine.RegisterScene(GameV.xiangce_Scene, AlbumScene);
        Engine.RegisterScene(GameV.show_Scene, ShowingScene);
        // The C# foreach variable is fresh on each pass, so each lambda builds its own scene
        // rather than the last key.
        foreach (string scene in cards.Keys) Engine.RegisterScene(scene, () => ArScene(scene));
    }

    /// <summary>The AR scenes, LoadingScene and the album lie behind the code check of YanZhengScene.</summary>
    public static bool BehindCodeCheck(string scene)
    {
        // The keys of cards include GameVariable.ar_Level, so ARScene is behind the check as well;
        // Player.Start lets it through when the verification code is stored.
        return cards.ContainsKey(scene) || scene == GameV.load_Scene || scene == GameV.xiangce_Scene;
    }

    static void Clip(string name) { Engine.RegisterResource(name, new AudioClip(name, 2f)); }

    /// <summary>
    /// With no parent the object is a scene root. Passing active false lets panels start hidden.
    /// </summary>
    static GameObject Obj(string name, Transform parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Listeners run in the order given; the album's btn_Select calls ui.Select before
    /// album.ShowAllTexToggle.
    /// </summary>
    static Button Btn(string name, Transform parent, params Action[] onClick)
    {
        GameObject go = Obj(name, parent);
        go.AddComponent<Image>();
        Button button = go.AddComponent<Button>();
        foreach (Action call in onClick) button.onClick.AddListener(call);
        return button;
    }

    static Sprite[] Sprites(params string[] names) { return names.Select(n => new Sprite(n)).ToArray(); }

    static GameObject MainCamera()
    {
        GameObject camera = Obj("Main Camera");
        // MainCamera is the tag that Unity's Camera.main looks for.
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        return camera;
    }

    static Transform UICanvas()
    {
        GameObject canvas = Obj("Canvas");
        canvas.AddComponent<Canvas>();
        return canvas.transform;
    }

    static void EventSystemObject() { Obj("EventSystem").AddComponent<EventSystem>(); }

    static void StartScene()
    {
        MainCamera();
        Transform canvas = UICanvas();
        StartSceneC start = canvas.gameObject.AddComponent<StartSceneC>();
        UseWithJidinghe_StartScene remote = canvas.gameObject.AddComponent<UseWithJidinghe_StartScene>();
        // The remote buttons list the main menu in this order: AR, Show, Help, Quit, Setting.
        remote.startSceneButtons = new[]
        {
            Btn("AR", canvas, start.OpenArScene), Btn("Show", canvas, start.OpenShow), Btn("Help", canvas, start.HelpSceneOpen),
            Btn("Quit", canvas, start.Quit), Btn("Setting", canvas, start.OpenHelp),
        };
        // Panel_Help starts inactive, so the time and sound controls beneath it can't be clicked
        // until something activates the panel.
        Transform background = Obj("bcakground", Obj("Panel_Help", canvas, false).transform).transform;
        Transform timeChoose = Obj("TimeChoose", background).transform;
        Obj("Text_Time", timeChoose).AddComponent<Text>();
        Button left = Btn("Left", timeChoose, start.Left), right = Btn("Right", timeChoose, start.Right);
        remote.soundSlider = Obj("Slider", background).AddComponent<Slider>();
        // Sound has no listener. Cancel, made next, is wired but not among the settingButtons.
        remote.settingButtons = new[] { left, right, Btn("Sound", background), Btn("Sure", background, start.Sure) };
        Btn("Cancel", background, start.Canlke);
        // These are the Images that Btn added to Left and Right.
        remote.left = left.GetComponent<Image>();
        remote.right = right.GetComponent<Image>();
        EventSystemObject();
    }

    static void StartSceneControlScene()
    {
        Transform canvas = UICanvas();
        StartSceneControl control = canvas.gameObject.AddComponent<StartSceneControl>();
        control.iconTexture = Sprites("icon_1", "icon_2", "icon_3");
        Transform main = Obj("Main_Panel", canvas).transform;
        Obj("Icon_image", main).AddComponent<Image>();
        Btn("GO", main, control.GO);
        Btn("URL", main, control.openURL);
        Btn("Help", main, control.openHelpPanle);
        Btn("Setting", main, control.openSettingPanle);
        // Both panels start inactive, and each has its own Close; the paths
        // Canvas/Help_Panel/Close and Canvas/Setting_Panel/Close tell them apart.
        Btn("Close", Obj("Help_Panel", canvas, false).transform, control.closeHelpPanle);
        Btn("Close", Obj("Setting_Panel", canvas, false).transform, control.closeSettingPanle);
    }

    static void HelpScene()
    {
        Obj("Directional Light").AddComponent<AudioSource>();
        Transform canvas = UICanvas();
        HelpScripts help = canvas.gameObject.AddComponent<HelpScripts>();
        help.helpSprites = Sprites("help_1", "help_2", "help_3");
        help.image = Obj("Page", canvas).AddComponent<Image>();
        // The first page shows help_1, and only Dot1 starts active to match it.
        help.image.sprite = help.helpSprites[0];
        help.dianSprites = new[] { Obj("Dot1", canvas), Obj("Dot2", canvas, false), Obj("Dot3", canvas, false) };
        UseWithJidinghe_HelpScene remote = canvas.gameObject.AddComponent<UseWithJidinghe_HelpScene>();
        remote.helpButtons = new[] { Btn("Left", canvas, help.leftButton), Btn("Right", canvas, help.RightButton), Btn("Back", canvas, help.Back) };
        EventSystemObject();
    }

    static void YanZhengScene()
    {
        Transform canvas = UICanvas();
        YanZhengSceneC check = canvas.gameObject.AddComponent<YanZhengSceneC>();
        check.codeInput = Obj("InputField", canvas).AddComponent<InputField>();
        check.errorText = Obj("ErrorText", canvas).AddComponent<Text>();
        UseWithJidinghe_YanZhengScene remote = canvas.gameObject.AddComponent<UseWithJidinghe_YanZhengScene>();
        remote.yanzhengButtons = new[] { Btn("OK", canvas, check.Sure), Btn("Back", canvas, check.Back) };
        EventSystemObject();
    }

    static void LoadingScene()
    {
        Transform canvas = UICanvas();
        canvas.gameObject.AddComponent<Loading2>().slider = Obj("Slider", canvas).AddComponent<Slider>();
    }

    static void ArScene(string scene)
    {
        // The camera tagged MainCamera is ARCamera's child, not a root, so its path is
        // ARCamera/Camera.
        GameObject arCamera = Obj("ARCamera");
        arCamera.AddComponent<AudioSource>();
        GameObject camera = Obj("Camera", arCamera.transform);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        arCamera.AddComponent<TouchScript>();
        Obj("Directional light").AddComponent<AudioSource>();

        GameCollion game = Obj("GameCollion").AddComponent<GameCollion>();
        game.jishi = jishi;
        game.beginorstopImages = Sprites("rec_start", "rec_stop");
        game.language = Sprites("language_CH", "language_ENG");
        game.lock_unlock = Sprites("lock", "unlock");

        Transform canvas = UICanvas();
        Obj("NameText", canvas).AddComponent<Text>();
        Obj("TimeOver", canvas, false).AddComponent<Image>();
        Obj("Logo", canvas, false).AddComponent<Image>();
        Transform main = Obj("MainPanel", canvas).transform;
        Transform right = Obj("Right", main).transform;
        // The side panel's slide animation has two 0.5-second clips, In and Out.
        Animation slide = right.gameObject.AddComponent<Animation>();
        slide.AddClip("In", 0.5f);
        slide.AddClip("Out", 0.5f);
        Button[] buttons =
        {
            Btn("btn_REC", right, game.BeginShareREC_or_Stop), Btn("btn_Language", right, game.ChangeLung), Btn("btn_Lock", right, game.Lock),
            Btn("btn_PickOrPop", right, game.PickOrPop), Btn("btn_Audio", right, game.ShowAudio), Btn("btn_CH", right, game.ShowCH),
            Btn("btn_ENG", right, game.ShowENG), Btn("btn_SKL", right, game.PlayShunKouLiu), Btn("btn_BK", right, game.PlayBaiKe),
            Btn("btn_Screenshot", right, game.SaveScreen), Btn("btn_Album", right, game.ToPhotoMaker), Btn("btn_Camera", right, game.ChangeCamera),
            Btn("btn_Stop", right, game.Stop), Btn("btn_Back", right, game.BackStartScene), Btn("btn_Quit", right, game.Quit),
        };
        // Indices 0 to 2 are REC, Language and Lock; each starts on the first sprite of its pair:
        // rec_start, language_CH and lock.
        buttons[0].GetComponent<Image>().sprite = game.beginorstopImages[0];
        buttons[1].GetComponent<Image>().sprite = game.language[0];
        buttons[2].GetComponent<Image>().sprite = game.lock_unlock[0];
        Obj("Text", Obj("Buttom", main).transform).AddComponent<Text>();
        canvas.gameObject.AddComponent<UseWithJidinghe_ArScene>().arButtons = buttons;
        EventSystemObject();

        Transform targets = Obj("ImageTargets").transform;
        // For ar_Level this makes ImageTargets/ImageTarget_Cube/Cube and
        // ImageTargets/ImageTarget_Yuan/Yuan. Each model is tagged Model and starts inactive until
        // its target's status shows it.
        foreach (string card in cards[scene])
        {
            GameObject target = Obj("ImageTarget_" + card, targets);
            target.AddComponent<TrackableBehaviour>();
            target.AddComponent<DefaultTrackableEventHandler_Color>();
            target.AddComponent<ModelName>();
            Animation animation = target.AddComponent<Animation>();
            animation.AddClip("ST", 1);
            animation.AddClip("DE", 1);
            animation.AddClip("ST1", 1);
            GameObject model = Obj(card, target.transform, false);
            model.tag = "Model";
            // Every model gets the same rect, x 440–840 and y 160–560, so a tap at 640 360 lies on
            // whichever model is shown.
            model.AddComponent<Collider>().screenRect = ModelRect;
            model.AddComponent<InScreen>();
        }
        if (scene == GameV.five_Scene)
        {
            GameObject video = Obj("VideoTarget");
            video.AddComponent<VideoPlaybackBehaviour>();
            // The video lies at x 900–1220 and y 60–240, clear of the model rect.
            video.AddComponent<Collider>().screenRect = VideoRect;
            Obj("VideoPlaybackUI").AddComponent<VideoPlaybackUIEventHandler>();
            Obj("PlayVideo").AddComponent<PlayVideo>();
            Obj("InputController").AddComponent<InputController>();
        }
        if (scene == GameV.ar_test)
        {
            // Only ar_test gets this object, with a 64×64 texture named "blank".
            Obj("ScreenShootDemon").AddComponent<ScreenShootDemon>().texture = new Texture2D(64, 64) { name = "blank" };
        }
    }

    static void AlbumScene()
    {
        GameObject camera = MainCamera();
        camera.AddComponent<ShareDemon>();
        Transform canvas = UICanvas();
        canvas.gameObject.AddComponent<GraphicRaycaster>();
        ShowMyAlbum album = canvas.gameObject.AddComponent<ShowMyAlbum>();
        UIControl ui = canvas.gameObject.AddComponent<UIControl>();
        canvas.gameObject.AddComponent<UGUIRayCast>();
        Transform panel = Obj("Panel", canvas).transform;
        Obj("Observe", panel);
        Transform top = Obj("Top", panel).transform;
        Btn("btn_Select", top, ui.Select, album.ShowAllTexToggle);
        // Delete and Cancel start at scale zero, so Show lists them with "scale"; Select and Back
        // keep their normal size.
        Btn("btn_Delete", top, album.DeleteAllMyToggle).transform.localScale = Vector3.zero;
        Btn("btn_Cancel", top, ui.Cancel, album.ConcealAllMyToggle).transform.localScale = Vector3.zero;
        // The Back button's Image lies at x 0–120 and y 660–720, so a tap at 60 690 falls inside
        // it.
        Btn("btn_Back", top, ui.Back).GetComponent<Image>().screenRect = BackRect;
        Obj("Grid", canvas);
        GameObject sharePage = Obj("SharePage", canvas);
        // The share page also starts at scale zero, with its Share, Delete and Return buttons
        // beneath it.
        sharePage.transform.localScale = Vector3.zero;
        sharePage.AddComponent<RawImage>();
        ShareTexture share = sharePage.AddComponent<ShareTexture>();
        Btn("Share", sharePage.transform, share.ShareTex);
        Btn("Delete", sharePage.transform, share.DeleteThisTex);
        Btn("Return", sharePage.transform, share.Return);
        EventSystemObject();
    }

    static void ShowingScene()
    {
        MainCamera();
        // Only a camera and two models with their own rotation scripts; this scene has no canvas
        // and no EventSystem.
        Obj("Model_1").AddComponent<TransformRotate>();
        Obj("Model_2").AddComponent<ro>();
    }
}
