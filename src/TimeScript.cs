using UnityEngine;

public class TimeScript : MonoBehaviour
{
    /// <summary>
    /// This is static, so the remaining play time in seconds carries across scene loads.
    /// </summary>
    public static float timer;
    private bool firstTime = true;
	// Use this for initialization
    void Awake()
    {
        if (timer == 0)
        {
            // TIME is stored in minutes, so 5 gives 300 seconds. It is only read while timer is
            // zero.
            timer = PlayerPrefs.GetFloat("TIME") * 60;
        }

        DontDestroyOnLoad(gameObject);//保证当前Object在场景切换时，不被销毁
     }

	// Update is called once per frame
    void Update()
    {
        // Once time is up, any scene other than the five AR scenes is replaced by AR_jiaotong.
        if (timer <= 0 && Application.loadedLevelName != "AR_jiaotong" && Application.loadedLevelName != "AR_jieri" && Application.loadedLevelName != "AR_lifangti" && Application.loadedLevelName != "AR_shengxiao" && Application.loadedLevelName != "AR_zhiye")
        {
            Debug.Log("&&&&&&&&&");
            Application.LoadLevel("AR_jiaotong");
        }

        if (timer > 0)
        {
            timer -= Time.deltaTime;
        }
	}
}
