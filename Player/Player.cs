/*
 * Drives the game from text commands, one line at a time. The constructor resets Engine with the
 * data path and the assembly holding GameCollion, then registers the scenes. Start loads the first
 * scene, sending it to the code check when needed, and runs one frame. Run turns each line into
 * input for one or more frames. Nearly every command ends in Frame, which steps Engine once and
 * then logs a scene change or a quit. Key and Wait stop early once ended is set; Show prints the
 * live object tree.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Vuforia;

/// <summary>
/// Does Unity's part for the scripts: starts the program at a scene and runs each command (see
/// README) as the user's input in one or more frames.
/// </summary>
public class Player
{
    /// <summary>
    /// Receives every message this class writes, and is also handed to Engine.Reset.
    /// </summary>
    readonly TextWriter log;
    /// <summary>
    /// The last scene name logged; it starts null, so the first Frame after Start always logs the
    /// opening scene.
    /// </summary>
    string scene;

    /// <summary>True once the program has ended (Application.Quit or the quit command).</summary>
    public bool ended { get; private set; }

    /// <summary>PlayerPrefs and pictures, kept between starts; TMPDIR moves it.</summary>
    public static string DefaultDataPath { get { return Path.Combine(Path.GetTempPath(), "magic-doodle"); } }

    public Player(string dataPath, TextWriter log)
    {
        this.log = log;
        // Sets the invariant culture for this thread and for new ones, so numbers print and parse
        // with a dot on any machine. Slider values in Show print as 0.5, never 0,5.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Engine.Reset(dataPath, typeof(GameCollion).Assembly, log);
        Scenes.Register();
    }

    /// <summary>Without a stored code, a start at a scene behind the code check opens the check instead;
    /// ARScene also opens with the code that StartSceneControl.GO checks.</summary>
    public void Start(string firstScene)
    {
        // True only when starting at ARScene with the stored verification code equal to
        // GameVariable.true_Code, the pair that YanZhengSceneC.Sure stores.
        bool goCode = firstScene == GameVariable.ar_Level && PlayerPrefs.GetString(GameVariable.verification_Code) == GameVariable.true_Code;
        // The cards table contains ar_Level, so ARScene counts as behind the check and is
        // redirected unless goCode holds. A start at the loading scene with no "thisAPPCode"
        // stored opens yanzheng_Scene instead.
        if (Scenes.BehindCodeCheck(firstScene) && !PlayerPrefs.HasKey("thisAPPCode") && !goCode) firstScene = GameV.yanzheng_Scene;
        Engine.LoadScene(firstScene);
        // One frame with no input, so the loaded scene is logged before the first command runs.
        Frame(null);
    }

    /// <summary>Runs one command line.</summary>
    public void Run(string line)
    {
        // Empty entries are dropped, so runs of spaces never make empty words.
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Blank lines are ignored, and so is every line once the program has ended.
        if (words.Length == 0 || ended) return;
        // The text after the command word with its inner spaces kept. For "type Canvas/InputField
        // hello world", rest is "Canvas/InputField  hello world"; the type case then cuts the path
        // and trims, leaving "hello world".
        string rest = words.Length > 1 ? line.Trim().Substring(words[0].Length).Trim() : "";
        try
        {
            switch (words[0])
            {
                case "click": Frame(() => Click(rest)); break;
                // The key name must match a KeyCode member exactly, or Enum.Parse throws
                // ArgumentException. Without a seconds word the hold is 0, so the key lasts one
                // frame.
                case "key": Key((KeyCode)Enum.Parse(typeof(KeyCode), words[1]), words.Length > 2 ? Number(words, 2) : 0); break;
                case "tap": Tap(Number(words, 1), Number(words, 2)); break;
                case "drag": Drag(Number(words, 1), Number(words, 2), Number(words, 3), Number(words, 4)); break;
                case "pinch": Pinch(Number(words, 1), Number(words, 2)); break;
                case "gui": Engine.PressGui(rest); Frame(null); break;
                case "slide": Frame(() => At<Slider>(words[1]).value = Number(words, 2)); break;
                case "type": Frame(() => At<InputField>(words[1]).text = rest.Substring(words[1].Length).Trim()); break;
                // Only the word "found" means TRACKED; any other third word sets NOT_FOUND.
                case "target": Frame(() => Target(words[1], words[2] == "found")); break;
                case "pause": Engine.Pause(true); Frame(null); break;
                case "resume": Engine.Pause(false); Frame(null); break;
                case "wait": Wait(Number(words, 1)); break;
                // The frame runs first, so the printed state includes what that frame changed.
                case "show": Frame(null); Show(); break;
                // Ends without a frame; Main's loop and Run's guard stop reading further lines.
                case "quit": ended = true; break;
                default: log.WriteLine("unknown command: " + words[0]); break;
            }
        }
        catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
        {
            // Parse failures, unknown names and missing words all end up here, and nothing after
            // them in the line runs.
            log.WriteLine("bad command: " + line.Trim());
        }
    }

    static float Number(string[] words, int index) { return float.Parse(words[index], CultureInfo.InvariantCulture); }

    void Frame(Action input)
    {
        Engine.Frame(input);
        // Comparing after every frame catches loads made by button handlers as well as by Start.
        if (Application.loadedLevelName != scene)
        {
            scene = Application.loadedLevelName;
            log.WriteLine("-- scene " + scene);
        }
        // Engine.quit can be raised by the scripts; the !ended test writes "-- quit" at most once.
        if (Engine.quit && !ended)
        {
            ended = true;
            log.WriteLine("-- quit");
        }
    }

    /// <summary>The key is down for one frame, then held for the given seconds.</summary>
    void Key(KeyCode key, float seconds)
    {
        // The 1e-4 margin keeps a float clock that lands exactly on the end from adding an extra
        // frame. With 0 seconds, end is already past, so only the first frame runs.
        double end = Time.time + seconds - 1e-4;
        Engine.PressKey(key);
        Frame(null);
        while (Time.time < end && !ended)
        {
            Engine.PressKey(key, false);
            Frame(null);
        }
    }

    void Wait(float seconds)
    {
        double end = Time.time + seconds - 1e-4;
        // The do-while always runs at least one frame, even for wait 0.
        do Frame(null); while (Time.time < end && !ended);
    }

    /// <summary>The object at a path from the scene root (the first of equal names), active or not.</summary>
    static GameObject Find(string path)
    {
        GameObject found = Engine.AtPath(path, false);
        if (found == null) throw new ArgumentException("no object at " + path);
        return found;
    }

    static T At<T>(string path)
    {
        GameObject go = Find(path);
        T found = go.GetComponent<T>();
        // Unlike Find, this needs the object active in the hierarchy as well as the component
        // present.
        if (!go.activeInHierarchy || found == null) throw new InvalidOperationException("no active " + typeof(T).Name + " at " + path);
        return found;
    }

    void Click(string path)
    {
        GameObject go = Find(path);
        // An inactive target is logged and skipped rather than treated as a bad command.
        if (!go.activeInHierarchy) { log.WriteLine("not active: " + path); return; }
        Button button = go.GetComponent<Button>();
        Toggle toggle = go.GetComponent<Toggle>();
        if (button != null)
        {
            // onClick is invoked directly; no pointer events are raised.
            if (button.enabled && button.interactable) button.onClick.Invoke();
            else log.WriteLine("not clickable: " + path);
        }
        else if (toggle != null)
        {
            if (toggle.enabled && toggle.interactable) toggle.isOn = !toggle.isOn;
            else log.WriteLine("not clickable: " + path);
        }
        else
        {
            // GetComponentsInChildren also returns handlers on children; the filter keeps only
            // those on the object itself. If none are left, the click does nothing and logs
            // nothing.
            foreach (IPointerClickHandler handler in go.GetComponentsInChildren<IPointerClickHandler>().Where(h => ((Component)h).gameObject == go))
                handler.OnPointerClick(new PointerEventData(EventSystem.current));
        }
    }

    void Target(string name, bool found)
    {
        // The first live object whose TrackableBehaviour is named as given, such as
        // "ImageTarget_Cube".
        TrackableBehaviour target = Engine.Live().Select(g => g.GetComponent<TrackableBehaviour>()).FirstOrDefault(t => t != null && t.name == name);
        if (target == null) throw new ArgumentException("no image target " + name);
        // Handlers registered on the target, such as DefaultTrackableEventHandler_Color, see the
        // new status and show or hide the model.
        target.SetStatus(found ? TrackableBehaviour.Status.TRACKED : TrackableBehaviour.Status.NOT_FOUND);
    }

    static Touch Finger(int id, float x, float y, TouchPhase phase, float dx = 0, float dy = 0)
    {
        return new Touch { fingerId = id, position = new Vector2(x, y), deltaPosition = new Vector2(dx, dy), phase = phase };
    }

    void Tap(float x, float y)
    {
        Engine.Mouse(new Vector2(x, y), true);
        // A tap takes two frames: Began in the first, Ended in the second, both at the same point.
        Engine.Touches(Finger(0, x, y, TouchPhase.Began));
        Frame(null);
        Engine.Touches(Finger(0, x, y, TouchPhase.Ended));
        Frame(null);
    }

    /// <summary>
    /// The number of Moved frames in a drag or a pinch.
    /// </summary>
    const int Steps = 5;

    void Drag(float x1, float y1, float x2, float y2)
    {
        Engine.Mouse(new Vector2(x1, y1), false);
        Engine.Touches(Finger(0, x1, y1, TouchPhase.Began));
        Frame(null);
        // Drag 0 0 100 50 gives dx 20 and dy 10, so Moved lands at (20,10) through (100,50), then
        // Ended at (100,50): seven frames in all.
        float dx = (x2 - x1) / Steps, dy = (y2 - y1) / Steps;
        for (int i = 1; i <= Steps; i++)
        {
            Engine.Mouse(new Vector2(x1 + dx * i, y1 + dy * i), false);
            Engine.Touches(Finger(0, x1 + dx * i, y1 + dy * i, TouchPhase.Moved, dx, dy));
            Frame(null);
        }
        Engine.Touches(Finger(0, x2, y2, TouchPhase.Ended));
        Frame(null);
    }

    /// <summary>Two fingers either side of the screen's centre, moving from d1 apart to d2.</summary>
    void Pinch(float d1, float d2)
    {
        float x = Screen.width / 2f, y = Screen.height / 2f;
        for (int i = 0; i <= Steps + 1; i++)
        {
            // Math.Min holds d at d2 on the Ended frame, and step is half the change because each
            // finger takes half. Pinch 100 300 gives d = 100, 140, …, 300, 300 with step 20:
            // finger 0 moves −20 and finger 1 moves +20.
            float d = d1 + (d2 - d1) * Math.Min(i, Steps) / Steps, step = (d2 - d1) / Steps / 2;
            // i = 0 is Began, 1 to 5 are Moved and 6 is Ended: seven frames.
            TouchPhase phase = i == 0 ? TouchPhase.Began : i > Steps ? TouchPhase.Ended : TouchPhase.Moved;
            Engine.Touches(Finger(0, x - d / 2, y, phase, -step), Finger(1, x + d / 2, y, phase, step));
            Frame(null);
        }
    }

    /// <summary>The scene and every active object by path with what it shows.</summary>
    void Show()
    {
        log.WriteLine("scene " + Application.loadedLevelName + " (" + Screen.orientation + ")");
        // Each root starts a depth-first walk, with its name as the path.
        foreach (GameObject root in Engine.Live().Where(g => g.transform.parent == null)) Show(root.transform, root.name);
    }

    void Show(Transform transform, string path)
    {
        GameObject go = transform.gameObject;
        // activeSelf is tested, so an inactive object hides its whole subtree from the output.
        if (!go.activeSelf) return;
        // Missing components give null and are filtered out. Scale and rotation are compared by
        // their printed text, so only a difference that shows in that text is listed.
        string parts = string.Join("; ", new[]
        {
            Describe(go.GetComponent<Text>(), c => "Text \"" + c.text + "\""),
            Describe(go.GetComponent<Image>(), c => "Image " + (c.sprite == null ? "-" : c.sprite.name)),
            Describe(go.GetComponent<RawImage>(), c => "RawImage " + (c.texture == null ? "-" : c.texture.name)),
            Describe(go.GetComponent<InputField>(), c => "InputField \"" + c.text + "\""),
            Describe(go.GetComponent<Slider>(), c => "Slider " + c.value.ToString("0.##")),
            Describe(go.GetComponent<Toggle>(), c => "Toggle " + (c.isOn ? "on" : "off")),
            Describe(go.GetComponent<Button>(), c => "Button" + (c.enabled ? "" : " disabled") + (c.interactable ? "" : " not interactable")
                + (EventSystem.current != null && EventSystem.current.currentSelectedGameObject == go ? " selected" : "")),
            Describe(go.GetComponent<AudioSource>(), c => "AudioSource " + (c.clip == null ? "-" : c.clip.name + (c.isPlaying ? " playing" : "")) + " volume " + c.volume.ToString("0.##")),
            Describe(go.GetComponent<Animation>(), c => "Animation " + (c.currentClip ?? "-")),
            go.transform.localScale.ToString() == Vector3.one.ToString() ? null : "scale " + go.transform.localScale,
            go.transform.rotation.ToString() == "(0, 0, 0, 1)" ? null : "rotation " + go.transform.rotation,
        }.Where(p => p != null));
        // An object with nothing to describe prints as its bare path.
        log.WriteLine(parts.Length == 0 ? path : path + ": " + parts);
        for (int i = 0; i < transform.childCount; i++) Show(transform.GetChild(i), path + "/" + transform.GetChild(i).name);
    }

    /// <summary>
    /// The text function runs only when the component exists, so lambdas can read it without null
    /// checks.
    /// </summary>
    static string Describe<T>(T component, Func<T, string> text) where T : class { return component == null ? null : text(component); }
}
