/*
 * Sets the Chinese and English display names of a tracked target from its GameObject name when the
 * object starts. GameCollion's Update reads chname or engname from nowModel's component every
 * frame to fill its name label. Names must match exactly: an object whose name is not in the
 * chain, including a clone with a (Clone) suffix, keeps whatever values the fields already had.
 */
using UnityEngine;

public class ModelName : MonoBehaviour
{
    /// <summary>
    /// Shown when GameCollion.isCH is true. engname is shown otherwise.
    /// </summary>
    public string chname;
    public string engname;

    // Use this for initialization
    void Start()
    {
        // The twelve animal targets come first. Matching happens once, in Start, so renaming the
        // object later does not change the text. The strings assigned here also overwrite any
        // values set in the inspector.
        if (gameObject.name == "ImageTarget_Zhu")
        {
            // When such an object is nowModel, GameCollion loads its voice clips as the full
            // object name plus a suffix, for example ImageTarget_Zhu_CH. A renamed target
            // therefore also needs renamed clips.
            chname = "猪";
            engname = "Pig";
        }
        else if(gameObject.name == "ImageTarget_Yang")
        {
            chname = "羊";
            engname = "Goat";
        }
        else if(gameObject.name == "ImageTarget_She")
        {
            chname = "蛇";
            engname = "Snake";
        }
        else if(gameObject.name == "ImageTarget_Tu")
        {
            chname = "兔子";
            engname = "Rabbit";
        }
        else if (gameObject.name == "ImageTarget_Shu")
        {
            chname = "老鼠";
            engname = "Mouse";
        }
        else if (gameObject.name == "ImageTarget_Niu")
        {
            chname = "牛";
            engname = "Cow";
        }
        else if (gameObject.name == "ImageTarget_Ma")
        {
            chname = "马";
            engname = "Horse";
        }
        else if (gameObject.name == "ImageTarget_Long")
        {
            chname = "龙";
            engname = "Dragon";
        }
        else if (gameObject.name == "ImageTarget_Ji")
        {
            chname = "鸡";
            engname = "Chicken";
        }
        else if (gameObject.name == "ImageTarget_Hu")
        {
            chname = "老虎";
            engname = "Tiger";
        }
        else if (gameObject.name == "ImageTarget_Gou")
        {
            chname = "狗";
            engname = "Dog";
        }
        else if (gameObject.name == "ImageTarget_Hou")
        {
            chname = "猴子";
            engname = "Monkey";
        }
        else if (gameObject.name == "ImageTarget_Chunjie")
        {
            // The ten festival targets. The displayed text comes only from these assignments, so
            // changing a label means editing the branch, not renaming the object.
            chname = "春节";
            engname = "Spring Festival";
        }
        else if (gameObject.name == "ImageTarget_Yuanxiaojie")
        {
            chname = "元宵节";
            engname = "Lantern Festival";
        }
        else if (gameObject.name == "ImageTarget_Muqinjie")
        {
            chname = "母亲节";
            engname = "Mother's Day";
        }
        else if (gameObject.name == "ImageTarget_Ertongjie")
        {
            chname = "儿童节";
            engname = "Children's Day";
        }
        else if (gameObject.name == "ImageTarget_Fuqinjie")
        {
            chname = "父亲节";
            engname = "Father's Day";
        }
        else if (gameObject.name == "ImageTarget_Zhongqiujiu")
        {
            chname = "中秋节";
            engname = "Mid-Autumn Festival";
        }
        else if (gameObject.name == "ImageTarget_Jiaoshijie")
        {
            chname = "教师节";
            engname = "Teacher's Day";
        }
        else if (gameObject.name == "ImageTarget_Guoqingjie")
        {
            chname = "国庆节";
            engname = "National Day";
        }
        else if (gameObject.name == "ImageTarget_Wanshengjie")
        {
            chname = "万圣节";
            engname = "Hallowmas";
        }
        else if (gameObject.name == "ImageTarget_Shengdanjie")
        {
            chname = "圣诞节";
            engname = "Christmas";
        }
        else if (gameObject.name == "ImageTarget_Yuanzhui")
        {
            // Ten geometric-solid targets. The object name is only a lookup key: for example,
            // ImageTarget_Wumianti is shown as 正十二面体 / Regular dodecahedron, and ImageTarget_Yuan
            // as 球体 / Globe.
            chname = "圆锥体";
            engname = "Cone";
        }
        else if (gameObject.name == "ImageTarget_Wulengzhu")
        {
            chname = "五棱柱";
            engname = "Pentagonal prism";
        }
        else if (gameObject.name == "ImageTarget_Shiermianti")
        {
            chname = "菱形十二面体";
            engname = "Rhombic dodecahedron";
        }
        else if (gameObject.name == "ImageTarget_Yuan")
        {
            chname = "球体";
            engname = "Globe";
        }
        else if (gameObject.name == "ImageTarget_Yuanzhu")
        {
            chname = "圆柱体";
            engname = "Cylinder";
        }
        else if (gameObject.name == "ImageTarget_Ershimianti")
        {
            chname = "正二十面体";
            engname = "Icosahedron";
        }
        else if (gameObject.name == "ImageTarget_Bamianti")
        {
            chname = "正八面体";
            engname = "Octahedron";
        }
        else if (gameObject.name == "ImageTarget_Cube")
        {
            chname = "正方体";
            engname = "Cube";
        }
        else if (gameObject.name == "ImageTarget_Wumianti")
        {
            chname = "正十二面体";
            engname = "Regular dodecahedron";
        }
        else if (gameObject.name == "ImageTarget_Sanjiaoti")
        {
            chname = "正四面体";
            engname = "Triangular pyramid";
        }
        else if (gameObject.name == "ImageTarget_Feixingyuan")
        {
            // The ten occupation targets.
            chname = "飞行员";
            engname = "Aviator";
        }
        else if (gameObject.name == "ImageTarget_Chushi")
        {
            chname = "厨师";
            engname = "Chef";
        }
        else if (gameObject.name == "ImageTarget_Huajia")
        {
            chname = "艺术家";
            engname = "Artist";
        }
        else if (gameObject.name == "ImageTarget_Jingcha")
        {
            chname = "警察";
            engname = "Police";
        }
        else if (gameObject.name == "ImageTarget_Jiaoshi")
        {
            chname = "教师";
            engname = "Teacher";
        }
        else if (gameObject.name == "ImageTarget_Kexuejia")
        {
            chname = "科学家";
            engname = "Scientist";
        }
        else if (gameObject.name == "ImageTarget_Nongmin")
        {
            chname = "农民";
            engname = "Farmer";
        }
        else if (gameObject.name == "ImageTarget_Siji")
        {
            chname = "司机";
            engname = "Driver";
        }
        else if (gameObject.name == "ImageTarget_Xiaofangyuan")
        {
            chname = "消防员";
            engname = "Fireman";
        }
        else if (gameObject.name == "ImageTarget_Yisheng")
        {
            chname = "医生";
            engname = "Doctor";
        }
        else if (gameObject.name == "ImageTarget_Xiaofangche")
        {
            // The ten vehicle targets close the chain.
            chname = "消防车";
            engname = "Fire engine";
        }
        else if (gameObject.name == "ImageTarget_Reqiqiu")
        {
            chname = "热气球";
            engname = "Fire balloon";
        }
        else if (gameObject.name == "ImageTarget_Motuoche")
        {
            chname = "摩托车";
            engname = "Motorcycle";
        }
        else if (gameObject.name == "ImageTarget_Lunchuan")
        {
            chname = "轮船";
            engname = "Ship";
        }
        else if (gameObject.name == "ImageTarget_Jiuhuche")
        {
            chname = "救护车";
            engname = "Ambulance";
        }
        else if (gameObject.name == "ImageTarget_Huojian")
        {
            chname = "火箭";
            engname = "Rocket";
        }
        else if (gameObject.name == "ImageTarget_Gongjiaoche")
        {
            chname = "公交车";
            engname = "Bus";
        }

        else if (gameObject.name == "ImageTarget_Feiji")
        {
            chname = "飞机";
            engname = "Plane";
        }
        else if (gameObject.name == "ImageTarget_Dongche")
        {
            chname = "动车";
            engname = "Motor car";
        }
        else if (gameObject.name == "ImageTarget_Chuzuche")
        {
            chname = "出租车";
            // This is the last branch, so a name that falls past it leaves both fields unchanged.
            engname = "Texi";
        }
    }

   
}
