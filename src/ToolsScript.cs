/*
 * Converts an English weekday name to its Chinese form through a static helper.
 */
using UnityEngine;
using System.Collections.Generic;

public class ToolsScript : MonoBehaviour {
	private static Dictionary<string,int> ak = new Dictionary<string,int>();

	/// <summary>
	/// 转为中文的星期
	/// </summary>
    public static string GetDayOfWeek(string Day)
    {
        // Matching is exact and case-sensitive. Any other input, including null or "monday", falls
        // to default and gets the same result as "Sunday".
        switch (Day)
        {
            case "Monday":
                return "星期一";
            case "Tuesday":
                return "星期二";
            case "Wednesday":
                return "星期三";
            case "Thursday":
                return "星期四";
            case "Friday":
                return "星期五";
            case "Saturday":
                return "星期六";
            case "Sunday":
                return "星期天";
            default:
                return "星期天";
        }
    }
	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
