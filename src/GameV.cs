/*
 * Holds the constant scene names passed to Application.LoadLevel, the PlayerPrefs keys for the
 * recognition pause time and the sound volume, and the codes compared with the stored thisAPPCode.
 */
using UnityEngine;

public class GameV : MonoBehaviour {

    #region 一般的关卡
    //开始场景
    public const string start_Scene = "StartScene";
    //帮助界面
    public const string help_Scene = "HelpScene";
    //模型展示界面
    public const string show_Scene = "ShowingScene";
    //AR立方体场景
    public const string ar_lifangti = "AR_lifangti";
    //AR职业场景
    public const string ar_zhiye = "AR_zhiye";
    //AR生肖场景
    public const string ar_shengxiao = "AR_shengxiao";
    //AR节日场景
    public const string ar_jieri = "AR_jieri";
    //AR交通场景
    public const string ar_jiaotong = "AR_jiaotong";
    //加载场景
    public const string load_Scene = "LoadingScene";
    //相册场景
    public const string xiangce_Scene = "xiangceScene";

    #endregion

    #region 保存在本地的Key
    //识别物体停顿的时间
    public const string timekey = "TIME";
    //音效的大小
    public const string soundKey = "SOUND";

    #endregion
    #region 声明场景
    //民族场景
    public const string five_Scene = "five";
    //验证场景
    public const string yanzheng_Scene = "YanZhengScene";
    //test场景
    public const string ar_test = "AR_test";
    #endregion
    #region 声明验证码正确的值
    /// <summary>
    /// Loading2 compares the stored thisAPPCode with these strings. Of this group only
    /// shengxiaoTrueCode is checked there, and a code that matches nothing loads ar_test.
    /// </summary>
    public const string zhiyeTrueCode = "09";
    public const string shengxiaoTrueCode = "010";
    public const string duomiantiTrueCode = "08";
    public const string jieriTrueCode = "07";
    public const string jiaotongTrueCode = "06";
    #endregion


    /// <summary>
    /// Makes Loading2 load five_Scene.
    /// </summary>
    public const string fiveTrueCode = "015";

    public const string zhiyekey = "zhiye";
    public const string shengxiaokey = "shengxiao";
    public const string lifangtikey = "duomianti";
    public const string jierikey = "jieri";
    public const string jiaotongkey = "jiaotong";
    /// <summary>
    /// Because this field is static, its value lasts across scene loads for the life of the
    /// process. 100 serves as the no-target value.
    /// </summary>
    public static int nowLoadingScene = 100;//用来跳转的标记位,默认为一个不存在的值
}
