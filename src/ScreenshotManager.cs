using System.Collections;
using System.IO;
using UnityEngine;

/// <summary>
/// Saves pictures into the album: each one gets the next ScreenShotNumber, kept in PlayerPrefs, and
/// its file path is stored under that number as a string, the key ShowMyAlbum reads.
/// </summary>
public static class ScreenshotManager
{
    public static int ScreenShotNumber
    {
        get { return PlayerPrefs.GetInt("ScreenShotNumber"); }
        private set { PlayerPrefs.SetInt("ScreenShotNumber", value); }
    }

    #region 截屏保存
    /// <summary>
    /// Captures the screen to its own PNG file in the album folder under persistentDataPath; with
    /// callEndOfFrame the capture waits until the frame has been drawn.
    /// </summary>
    public static IEnumerator Save(string fileName, string albumName, bool callEndOfFrame)
    {
        if (callEndOfFrame)
        {
            yield return new WaitForEndOfFrame();
        }
        Texture2D texture = new Texture2D(Screen.width, Screen.height);
        texture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);

        string folder = Path.Combine(Application.persistentDataPath, albumName);
        Directory.CreateDirectory(folder);
        // The number that this picture will get keeps every file name new.
        string path = Path.Combine(folder, fileName + "_" + (ScreenShotNumber + 1) + ".png");
        File.WriteAllBytes(path, texture.EncodeToPNG());
        AddToAlbum(path);
    }
    #endregion

    #region 保存已有图片
    /// <summary>
    /// Puts a picture that is already on disk into the album; with callback its path is logged once
    /// it is there.
    /// </summary>
    public static IEnumerator SaveExisting(string filePath, bool callback)
    {
        yield return null;
        AddToAlbum(filePath);
        if (callback)
        {
            Debug.Log("ScreenshotManager: saved " + filePath);
        }
    }
    #endregion

    private static void AddToAlbum(string path)
    {
        ScreenShotNumber++;
        PlayerPrefs.SetString(ScreenShotNumber.ToString(), path);
    }
}
