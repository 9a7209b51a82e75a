/*
 * Draws two IMGUI buttons. One saves a screen capture through ScreenshotManager under an
 * increasing name. The other writes the assigned texture to a PNG file and hands that file to
 * ScreenshotManager.
 */
using UnityEngine;
using System.Collections;

public class ScreenShootDemon : MonoBehaviour {
	public Texture2D texture;//保存文件的纹理
	int number;//文件序列号
	// Use this for initialization
	void Start () {
        Debug.Log(Application.persistentDataPath);
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnGUI(){
		if(GUILayout.Button("Screen",GUILayout.Width(100),GUILayout.Height(100))){
			// Pre-increment makes the first name MyScreenshot1, and number starts again at zero in
			// each new instance.
			StartCoroutine(ScreenshotManager.Save("MyScreenshot"+(++number).ToString(), "MyApp", true)); 
		}
		if(GUILayout.Button("Save",GUILayout.Width(100),GUILayout.Height(100))){
			StartCoroutine(SaveAssetImage());
		}
	}
	IEnumerator SaveAssetImage () {
        byte[] bytes = texture.EncodeToPNG();
        string path = Application.persistentDataPath + "/MyImage.png";
        System.IO.File.WriteAllBytes(path, bytes);
        yield return new WaitForEndOfFrame();
        StartCoroutine(ScreenshotManager.SaveExisting(path, true));
    }
}
