/*
 * Counts down a static timer that is loaded once from PlayerPrefs; the object survives scene
 * loads. When time runs out, any scene outside the five listed AR levels is replaced with
 * GameV.ar_jiaotong.
 */
using UnityEngine;

public class TimeScript : MonoBehaviour
{
    public static float timer;
    private bool firstTime = true;
	// Use this for initialization
    void Awake()
    {
        // Because timer is static, it is read only while it is zero, so later instances keep the
        // running count. A stored value of 2 gives 120.
        if (timer == 0)
        {
            timer = PlayerPrefs.GetFloat(GameV.timekey) * 60;
        }

        DontDestroyOnLoad(gameObject);//保证当前Object在场景切换时，不被销毁
     }

	// Update is called once per frame
    void Update()
    {
        // This is checked every frame after expiry, so leaving the listed levels loads ar_jiaotong
        // again.
        if (timer <= 0 && Application.loadedLevelName != GameV.ar_jiaotong && Application.loadedLevelName != GameV.ar_jieri && Application.loadedLevelName != GameV.ar_lifangti && Application.loadedLevelName != GameV.ar_shengxiao && Application.loadedLevelName != GameV.ar_zhiye)
        {
            Debug.Log("&&&&&&&&&");
            Application.LoadLevel(GameV.ar_jiaotong);
        }

        if (timer > 0)
        {
            timer -= Time.deltaTime;
        }
	}
}
