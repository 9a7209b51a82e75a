/*
 * Sets up ShareSDK at startup and opens its share menu for an image file path. Start names the
 * callback GameObject, opens the SDK with an app key, then registers each platform's
 * configuration, so it must run before ShowShareMenu is called. ShowShareMenu builds the share
 * content and passes ShareResultHandler as the result callback. The other handlers follow the same
 * pattern, logging success, failure or cancellation for authorization, user info, friend lists and
 * tokens.
 */
using UnityEngine;
using System.Collections;
using cn.sharesdk.unity3d;

public class ShareDemon : MonoBehaviour
{
    void Start()
    {
        // Results are delivered to the GameObject with this name, and ShareTexture reaches this
        // component through Camera.main, so the script is expected on the Main Camera object.
        ShareSDK.setCallbackObjectName("Main Camera");
        // The SDK is opened before any platform configuration is set.
        ShareSDK.open("YOUR_SHARESDK_APP_KEY");

        //初始化新浪微博
        Hashtable sinaConf = new Hashtable();
        sinaConf.Add("app_key", "YOUR_WEIBO_APP_KEY");
        sinaConf.Add("app_secret", "YOUR_WEIBO_APP_SECRET");
        sinaConf.Add("redirect_uri", "http://www.magic-doodle.example");
        // Each platform gets its own Hashtable of keys, passed together with its PlatformType.
        ShareSDK.setPlatformConfig(PlatformType.SinaWeibo, sinaConf);

        //初始化QQ空间平台
        Hashtable qzoneConf = new Hashtable();
        qzoneConf.Add("app_id", "YOUR_QQ_APP_ID");
        qzoneConf.Add("app_key", "YOUR_QQ_APP_KEY");
        ShareSDK.setPlatformConfig(PlatformType.QZone, qzoneConf);

        //初始化微信平台
        Hashtable wechatConf = new Hashtable();
        wechatConf.Add("app_id", "YOUR_WECHAT_APP_ID");
        ShareSDK.setPlatformConfig(PlatformType.WeChat, wechatConf);
        // Both WeChat entries share the same Hashtable, so they use the same app id.
        ShareSDK.setPlatformConfig(PlatformType.WeChatMoments, wechatConf);

        //初始化手机QQ平台
        Hashtable qqConf = new Hashtable();
        qqConf.Add("app_id", "YOUR_QQ_APP_ID");
        ShareSDK.setPlatformConfig(PlatformType.QQ, qqConf);

        //初始化邮件平台
        ShareSDK.setPlatformConfig(PlatformType.Mail, null);
        //初始化更多选项
        ShareSDK.setPlatformConfig(PlatformType.Print, null);
        // Mail, Print and Copy are registered with a null configuration because they need no keys.
        ShareSDK.setPlatformConfig(PlatformType.Copy, null);
    }

    void Update()
    {
    }

    /// <summary>
    /// 分享
    /// </summary>
    public void ShowShareMenu(string Path)
    {
        //定义分享内容
        Hashtable content = new Hashtable();
        content["content"] = "神笔马良就是我";
        // The image value is a local file path, which ShareTexture supplies from the picture's
        // texPath.
        content["image"] = Path;
        content["title"] = "魔法涂鸦";
        content["description"] = "神笔马良就是我";
        content["url"] = "http://www.magic-doodle.example";
        // Convert.ToString(2) stores the string "2", not the integer.
        content["type"] = System.Convert.ToString(2);
        content["disableSSOWhenAuthorize"] = true;
        content["shareTheme"] = "classic";
        //定义分享菜单上的项目
        PlatformType[] menu = new PlatformType[] { PlatformType.Print, PlatformType.QQ, PlatformType.QZone, PlatformType.SinaWeibo, PlatformType.WeChat, PlatformType.WeChatMoments };

        // ShareResultHandler is wrapped as the callback invoked with each share result.
        ShareResultEvent shareResultHandle = new ShareResultEvent(ShareResultHandler);
        // Only the six platforms in menu are offered, so Mail and Copy are left out even though
        // Start configures them. The 100, 100 pair and the upward arrow are passed as the menu's
        // anchor position and arrow direction.
        ShareSDK.showShareMenu(menu, content, 100, 100, MenuArrowDirection.Up, shareResultHandle);
    }

    // 对授权回调处理
    /// <summary>
    /// 对UserGetInfoResultEvent进行处理
    /// </summary>
    /// <param name="state">返回状态。</param>
    /// <param name="type">平台类型。</param>
    /// <param name="error">错误信息，授权失败返回。</param>
    /// <see cref="cn.sharesdk.unity3d.ResponseState"/>
    void AuthResultHandler(ResponseState state, PlatformType type, Hashtable error)
    {
        // Logs a header, then one line for Success, Fail or Cancel; any other state prints only
        // the header.
        print(" =============== AuthResultHandler");
        //授权成功
        if (state == ResponseState.Success)
        {
            print("success !");
        }
        //授权失败
        else if (state == ResponseState.Fail)
        {
            // Hashtable returns null for a missing key, so an absent error_code or error_msg
            // prints as nothing instead of throwing.
            print("fail! error code = " + error["error_code"] + "; error msg = " + error["error_msg"]);
        }
        //授权取消
        else if (state == ResponseState.Cancel)
        {
            print("cancel !");
        }
    }

    // 对获取用户信息回调的处理
    /// <summary>
    /// 对获取用户资料事件进行处理。
    /// </summary>
    /// <param name="state">返回状态。</param>
    /// <param name="type">获取用户平台类型</param>
    /// <param name="user">返回的用户资料。其属性请参考附录中的“获取用户资料”</param>
    /// <param name="error">错误信息，当state发生错误时，会返回该参数</param>
    /// <see cref="cn.sharesdk.unity3d.ResponseState"/>
    void GetUserInfoResultHandler(ResponseState state, PlatformType type, Hashtable user, Hashtable error)
    {
        print(" =============== GetUserInfoResultHandler");
        //获取用户信息成功
        if (state == ResponseState.Success)
        {
            print("get user result :");
            // MiniJSON.jsonEncode turns the user Hashtable into a JSON string for the log.
            print(MiniJSON.jsonEncode(user));
        }
        //获取用户信息失败
        else if (state == ResponseState.Fail)
        {
            print("fail! error code = " + error["error_code"] + "; error msg = " + error["error_msg"]);
        }
        //获取用户信息取消
        else if (state == ResponseState.Cancel)
        {
            print("cancel !");
        }
    }

    // 对分享内容回调的处理
    /// <summary>
    /// 对分享内容回调的处理。
    /// </summary>
    /// <param name="state">返回状态。</param>
    /// <param name="type">分享使用的平台。</param>
    /// <param name="shareInfo">用于分享的数据，其长度与属性请参考附录“分享参数表”</param>
    /// <param name="error">错误信息，其长度与属性请参考附录“错误代码对照表”</param>
    /// <param name="end">分享已经完成。当为否时，表示分享未完成，是分享过程累积的回调。</param>
    void ShareResultHandler(ResponseState state, PlatformType type, Hashtable shareInfo, Hashtable error, bool end)
    {
        // Called through the ShareResultEvent built in ShowShareMenu. The end flag is not
        // inspected, so every call with Success logs shareInfo.
        print(" =============== ShareResultHandler");
        //分享成功
        if (state == ResponseState.Success)
        {
            print("share result :");
            print(MiniJSON.jsonEncode(shareInfo));
        }
        //分享失败
        else if (state == ResponseState.Fail)
        {
            print("fail! error code = " + error["error_code"] + "; error msg = " + error["error_msg"]);
        }
        //分享取消
        else if (state == ResponseState.Cancel)
        {
            print("cancel !");
        }
    }

    // 对获取朋友列表回调处理
    /// <summary>
    /// 对获取朋友列表事件进行处理。
    /// </summary>
    /// <param name="state">返回状态。</param>
    /// <param name="type">平台类型。</param>
    /// <param name="friends">朋友列表，数据其属性请参考附录“朋友资料”</param>
    /// <param name="error">错误信息，当state发生错误时，会返回该参数</param>
    /// <see cref="cn.sharesdk.unity3d.ResponseState"/>
    void GetFriendsResultHandler(ResponseState state, PlatformType type, ArrayList friends, Hashtable error)
    {
        print(" =============== GetFriendsResultHandler");
        //分享成功
        if (state == ResponseState.Success)
        {
            print("share result :");
            // The friends ArrayList is encoded to JSON, although the log labels it as a share
            // result.
            print(MiniJSON.jsonEncode(friends));
        }
        //分享失败
        else if (state == ResponseState.Fail)
        {
            print("fail! error code = " + error["error_code"] + "; error msg = " + error["error_msg"]);
        }
        //分享取消
        else if (state == ResponseState.Cancel)
        {
            print("cancel !");
        }
    }

    /// <summary>
    /// 对获取接权信息事件进行处理。
    /// </summary>
    /// <param name="state">返回状态。</param>
    /// <param name="type">平台类型。</param>
    /// <param name="credential">授权凭证。目前Token等授权信息包含该属性。</param>
    /// <see cref="cn.sharesdk.unity3d.ResponseState"/>
    void GetTokenResultHandler(ResponseState state, PlatformType type, Hashtable credential, Hashtable error)
    {
        print(" =============== GetTokenResultHandler");
        //授权成功
        if (state == ResponseState.Success)
        {
            print("share result :");
            // Only whether a credential arrived is logged, not its contents.
            print(credential != null ? "credential received" : "no credential");
        }
        //授权失败
        else if (state == ResponseState.Fail)
        {
            print("fail! error code = " + error["error_code"] + "; error msg = " + error["error_msg"]);
        }
        //授权取消
        else if (state == ResponseState.Cancel)
        {
            print("cancel !");
        }
    }
}
