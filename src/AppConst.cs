using System.Collections.Generic;
using UnityEngine;

public class AppConst
{
#if SERVER_TEST
    public static bool UpdateMode = true;
    public static bool UseLocalResourceURL = false;
#else
    public static bool UpdateMode = true;
    public static bool UseLocalResourceURL = false;
#endif
    public static string OSSResourceURL = "https://resources.example/";

    public static bool DownLoadPrefab = true;
    public static bool DownLoadMap = true;

    public const string AppName = "yyj";

    public const string AssetDir = "StreamingAssets";

    public const string MD5FileName = "md5file.txt";

    public const string ChanelFile = "yyj_chanel.txt";

    public static bool IsShowLogo = false;
    public static bool LogoShowOver = false;

    public static string[] SceneIgnoreList = { "denglujiemian" };

    public static bool IsGuestMode = false;

    public static bool IsNetwork = false;
    public static bool IsOpenSDKLogin = false;

    public static string Chanel = null;

    public static string WebUrl
    {
        get
        {
            if (UseLocalResourceURL)
            {
                // 本地服务器资源地址
                return "http://192.168.3.179:80/";
            }
            return OSSResourceURL + "base_mangtu/resources";
        }
    }


    public static List<string> netIPGrid = new List<string>();
    public static string Platform
    {
        get
        {
            string path=string.Empty;
#if UNITY_IOS
            path = "iPhone/";
#elif UNITY_ANDROID
            path = "android/";
#elif UNITY_STANDALONE_WIN
            path = "Windows/";
#elif UNITY_STANDALONE_OSX
            path = "iPhone/";
#else
            path = "android/";
#endif
            return path;
        }
    }
}
