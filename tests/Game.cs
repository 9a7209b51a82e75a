using System;
using System.IO;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The program as a user runs it, through Player's commands, with a fresh data folder. The app is
/// first opened at StartScene, which writes the first-start settings; for the AR scenes and the
/// album the card code is entered there; then the app is opened at the given scene.
/// </summary>
sealed class Game : IDisposable
{
    public const string Settings = "Canvas/Panel_Help/bcakground";
    public const string Right = "Canvas/MainPanel/Right";
    public readonly string Data = Path.Combine(Path.GetTempPath(), "doodle-tests", Guid.NewGuid().ToString("N"));
    readonly StringWriter log = new StringWriter();
    Player player;

    public Game(string scene = "StartScene", params string[] atStart)
    {
        Open("StartScene");
        Run(atStart);
        if (Scenes.BehindCodeCheck(scene)) Run("click Canvas/AR", "type Canvas/InputField 010", "click Canvas/OK");
        if (scene != "StartScene") Open(scene);
    }

    /// <summary>The settings commands that save TIME 10.</summary>
    public static readonly string[] TenMinutes = { "click Canvas/Setting", "click " + Settings + "/TimeChoose/Left", "click " + Settings + "/Sure" };

    /// <summary>A new start of the program at a scene, keeping the data folder.</summary>
    public void Open(string scene)
    {
        player = new Player(Data, log);
        player.Start(scene);
    }

    public bool Ended { get { return player.ended; } }

    /// <summary>Runs the commands and returns what they printed.</summary>
    public string Run(params string[] commands)
    {
        int from = log.ToString().Length;
        foreach (string command in commands) player.Run(command);
        return log.ToString().Substring(from);
    }

    /// <summary>The line that `show` prints for the object at path ("" when it is not active).</summary>
    public string Show(string path)
    {
        return Run("show").Split('\n').Select(l => l.TrimEnd('\r'))
            .FirstOrDefault(l => l == path || l.StartsWith(path + ": ")) ?? "";
    }

    public void Dispose() { Directory.Delete(Data, true); }
}
