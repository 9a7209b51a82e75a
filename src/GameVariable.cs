using UnityEngine;

/// <summary>
/// Static verification and scene names; these values can be changed at runtime because they are
/// static fields and not constants.
/// </summary>
public class GameVariable : MonoBehaviour {
    #region 验证码和验证码正确的字符串声明，用来判断是否秀出特殊模型
    /// <summary>
    /// 验证码
    /// </summary>
    public static string verification_Code ="yanzhengma";
    /// <summary>
    /// 开启特殊模型的关键词 05代表多面体
    /// </summary>
    public static string true_Code = "05";
    #endregion


    #region 场景声明，用来场景跳转的
    /// <summary>
    /// 开场景
    /// </summary>
    public static string start_Level = "StartScene";
    /// <summary>
    /// 验证码输入界面
    /// </summary>
    public static string scanner_Level = "YanZhengScene";
    /// <summary>
    /// AR扫描界面
    /// </summary>
    public static string ar_Level = "ARScene";
    /// <summary>
    /// 相册界面
    /// </summary>
    public static string photo_Level = "xiangceScene";
    #endregion


}
