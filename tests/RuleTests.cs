/*
 * Each test opens a Game on a scene, drives it with text commands through Run, and checks the
 * strings Show returns, PlayerPrefs, or the loaded level name.
 */
using System.IO;
using UnityEngine;
using Xunit;
using static Game;

/// <summary>The rules and branches the jobs rest on that the job tests miss.</summary>
public class RuleTests
{
    [Fact]
    public void Escape_QuitsOnlyWhenPressedTwiceWithinTheWindow()
    {
        using var g = new Game("AR_shengxiao");
        foreach (string scene in new[] { "StartScene", "StartSceneControl", "AR_shengxiao", "xiangceScene" })
        {
            g.Open(scene);
            // The one-second wait lets the first press lapse, so the second press only opens a new
            // window and the game must not end yet.
            g.Run("key Escape", "wait 1", "key Escape");
            Assert.False(g.Ended, scene);
            g.Run("key Escape");
            Assert.True(g.Ended, scene);
        }
    }

    [Fact]
    public void Cards_LosingAnotherCardKeepsTheCurrentOne()
    {
        using var g = new Game("AR_shengxiao");
        // Yang was found last, so losing Zhu must leave Yang's name and model shown.
        g.Run("target ImageTarget_Zhu found", "target ImageTarget_Yang found", "target ImageTarget_Zhu lost");
        Assert.Contains("Text \"羊\"", g.Show("Canvas/NameText"));
        Assert.Equal("", g.Show("ImageTargets/ImageTarget_Zhu/Zhu"));
        Assert.Equal("ImageTargets/ImageTarget_Yang/Yang", g.Show("ImageTargets/ImageTarget_Yang/Yang"));
    }

    [Fact]
    public void Album_DropsPicturesWhoseFileIsGone()
    {
        using var g = new Game("AR_shengxiao");
        g.Run("click " + Right + "/btn_Screenshot", "click " + Right + "/btn_Screenshot");
        // Each screenshot path is stored under a numbered PlayerPrefs key, so this removes the
        // second picture's file.
        File.Delete(PlayerPrefs.GetString("2"));
        g.Run("click " + Right + "/btn_Album", "wait 0.1");
        Assert.False(PlayerPrefs.HasKey("2"));
        Assert.Contains("RawImage " + PlayerPrefs.GetString("1"), g.Show("Canvas/Grid/ScreenTex(Clone)"));
    }

    [Fact]
    public void PlayTime_CarriesAcrossScenesAndStarts()
    {
        using var g = new Game("AR_jieri", TenMinutes);
        g.Run("wait 60", "click " + Right + "/btn_Album", "click Canvas/Panel/Top/btn_Back", "wait 1.2");
        Assert.Equal("AR_shengxiao", Application.loadedLevelName);
        // Starting from ten minutes, about 62 seconds pass, leaving 8:58, so only the 8:5 prefix
        // is checked.
        Assert.Contains("Text \"8:5", g.Show("Canvas/MainPanel/Buttom/Text"));
        g.Open("AR_jieri");
        // Opening AR_jieri again restarts the count at 10:00.
        Assert.Contains("Text \"10:00\"", g.Show("Canvas/MainPanel/Buttom/Text"));
    }
}
