// Stand-in for the ShareSDK sharing service (cn.sharesdk.unity3d) and its MiniJSON, written from
// the scripts' calls; not ShareSDK's code. No platform is reached: the menu and the content are
// logged, and the result follows from them.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;
using UnityEngine;

namespace cn.sharesdk.unity3d
{
    public enum PlatformType { SinaWeibo, QZone, WeChat, WeChatMoments, QQ, Mail, Print, Copy }
    public enum ResponseState { Success, Fail, Cancel }
    public enum MenuArrowDirection { Up }

    public delegate void ShareResultEvent(ResponseState state, PlatformType type, Hashtable shareInfo, Hashtable error, bool end);

    public static class ShareSDK
    {
        static string callbackObjectName, appKey;
        static Dictionary<PlatformType, Hashtable> platformConfigs = new Dictionary<PlatformType, Hashtable>();
        /// <summary>The user closes the next share menu without choosing (set by the host or a test).</summary>
        public static bool userCancels;

        internal static void Reset() { callbackObjectName = appKey = null; platformConfigs.Clear(); userCancels = false; }

        public static void setCallbackObjectName(string objectName) { callbackObjectName = objectName; }
        public static void open(string key) { appKey = key; }
        public static void setPlatformConfig(PlatformType type, Hashtable config) { platformConfigs[type] = config; }

        /// <summary>
        /// Logs the menu and the content; the user takes the menu's first platform. Success hands
        /// the content back as shareInfo; an image file that is gone fails.
        /// </summary>
        public static void showShareMenu(PlatformType[] menu, Hashtable content, int x, int y, MenuArrowDirection direction, ShareResultEvent resultHandler)
        {
            Debug.Log("ShareSDK menu: " + string.Join(", ", menu.Where(platformConfigs.ContainsKey)));
            Debug.Log("ShareSDK content: " + MiniJSON.jsonEncode(content));
            PlatformType platform = menu[0];
            string image = content["image"] as string;
            if (userCancels)
            {
                userCancels = false;
                resultHandler(ResponseState.Cancel, platform, null, null, true);
            }
            else if (image != null && !File.Exists(image))
            {
                var error = new Hashtable { { "error_code", 404 }, { "error_msg", "image not found: " + image } };
                resultHandler(ResponseState.Fail, platform, null, error, true);
            }
            else resultHandler(ResponseState.Success, platform, content, null, true);
        }
    }

    public static class MiniJSON
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
        public static string jsonEncode(object json) { return JsonSerializer.Serialize(json, options); }
    }
}
