/*
 * Loads the AR scene chosen by the saved thisAPPCode in the background and animates a slider,
 * activating the scene only once the slider reaches 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Loading2 : MonoBehaviour {
    #region 异步加载场景相关变量
    /// <summary>
    /// 异步加载场景
    /// </summary>
    private AsyncOperation async;
    #endregion

    /// <summary>
    /// 进度条图片
    /// </summary>
    public Slider slider;

    // Use this for initialization
    void Start () {
        StartCoroutine(loadScene());
    }
	
	// Update is called once per frame
	void Update ()
    {
        #region 异步加载的进度条
        // Unity holds progress at 0.9 while activation is off. The slider follows progress up to
        // 0.9, then fills the rest at one unit per second before activation is allowed.
        if (async != null && !async.isDone)//如果不为空而且未完成
        {
            if (slider.value <= 0.9f)
            {
                if (slider.value <= async.progress)
                {
                    slider.value += Time.deltaTime;
                }
            }
            else if (slider.value < 1)
            {
                slider.value += Time.deltaTime;
            }
            else
            {
                async.allowSceneActivation = true;//场景激活
            }
        }
        #endregion
    }

    IEnumerator loadScene()
    {
        // The five code and the shengxiao code pick their own scenes. Any other code, including a
        // missing one read as an empty string, loads ar_test.
        string code=PlayerPrefs.GetString("thisAPPCode");
        if(code == GameV.fiveTrueCode)
        {
            async = Application.LoadLevelAsync(GameV.five_Scene);
        }
        else if (code == GameV.shengxiaoTrueCode)
        {
            async = Application.LoadLevelAsync(GameV.ar_shengxiao);
        }
        else
        {
            async = Application.LoadLevelAsync(GameV.ar_test);
        }
        async.allowSceneActivation = false;//不激活场景，等加载完毕后激活
        yield return async;
    }
}
