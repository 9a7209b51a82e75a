using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Code check: a code that is one of GameV's true codes is stored as "thisAPPCode", which picks
/// the AR scene, and the loading scene opens; GameVariable's true code is stored under its
/// verification code, which StartSceneControl.GO reads, and the AR level opens; any other text
/// shows the error text.
/// </summary>
public class YanZhengSceneC : MonoBehaviour
{
    public InputField codeInput;
    public Text errorText;

    string[] trueCodes = new string[] { GameV.zhiyeTrueCode, GameV.shengxiaoTrueCode, GameV.duomiantiTrueCode, GameV.jieriTrueCode, GameV.jiaotongTrueCode, GameV.fiveTrueCode };

    #region 确定验证码
    public void Sure()
    {
        foreach (string code in trueCodes)
        {
            if (codeInput.text == code)
            {
                PlayerPrefs.SetString("thisAPPCode", code);
                Application.LoadLevel(GameV.load_Scene);
                return;
            }
        }
        if (codeInput.text == GameVariable.true_Code)
        {
            PlayerPrefs.SetString(GameVariable.verification_Code, GameVariable.true_Code);
            Application.LoadLevel(GameVariable.ar_Level);
            return;
        }
        errorText.text = "验证码错误，请重新输入";
    }
    #endregion

    #region 返回开始界面
    public void Back()
    {
        Application.LoadLevel(GameV.start_Scene);
    }
    #endregion
}
