using System.Collections;
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using System;
using System.Net.Sockets;
using System.Text;
using System.Security.Cryptography;
using Util.SingleInstance;
using Game;

public class UpdateAssets : MonoBehaviour
{
    private static UpdateAssets instance;
    
    private GameObject updatePanel;

    private bool IsRetry;
    private bool RetryComplete;
    private Coroutine _RetryCoroutine;
    private WWW www;
    private int size;
    private int downloaded;
    private int totalSize;
    private int bytes;
    private string versionMd5;
    private bool bShowRebotUI = false;



    public static event Action UpdateComplete;

    #region 第一步,提取首包资源

    public static void Init()
    {
        GameObject.Find("Launch").AddComponent<UpdateAssets>();
    }

    public static UpdateAssets Instance
    {
        get { return instance; }
    }

    public bool ShowUpdatePanel
    {
        get
        {
            if (updatePanel == null)
            {
                Transform canvas = GameObject.Find("UpdateCanvas").transform;
                updatePanel = UITools.RecursionSearch(canvas, "ui_update_panel").gameObject;
            }
            return updatePanel.activeSelf;
        }
        set
        {
            if (updatePanel == null)
            {
                Transform canvas = GameObject.Find("UpdateCanvas").transform;
                updatePanel = UITools.RecursionSearch(canvas, "ui_update_panel").gameObject;
            }
            updatePanel.SetActive(value);
        }
    }


    void Awake()
    {
        instance = this;
    }

    public void DispatchUpdateComplete()
    {
        if (UpdateComplete != null) { UpdateComplete(); }
    }

    // 检测是否需要解压文件(解压解出来提取AB包的MD5文件和更新文件)
    public void CheckExtractResource(System.Action callback)
    {
        bool isExists = Directory.Exists(DataPath) && File.Exists(DataPath + AppConst.MD5FileName);
        StartCoroutine(CheckNeedExtract(isExists, (isForceUpdate, isForceExtract) => {
            if (isExists || isForceUpdate)
            {
                if (!isForceExtract)
                {
                    // 已存在数据或者正在强制更新
                    StartCoroutine(OnUpdateResource(callback));
                    return;
                }
            }
            // 强制解压
            StartCoroutine(OnExtractResource(callback));
        }));
    }

    //再到执行解压还是更新
    IEnumerator CheckNeedExtract(bool dataPathIsExists, Action<bool, bool> action)
    {
        string infile = AppContentPath(true) + AppConst.MD5FileName;
        string datafile = DataPath +"version_code.txt";

        WWW www1 = new WWW(infile);
        yield return www1;

        bool isForceUpdate = www1.error != null;
        bool isForceExtract = false;

        if (!isForceUpdate)
        {
            if (dataPathIsExists)
            {
                if (!File.Exists(datafile))
                {
                    Debug.Log("数据目录不存在version_code.txt,需要强制解压资源!!!");
                    isForceExtract = true;
                }
                else
                {
                    WWW www = new WWW("file:///" + datafile);
                    yield return www;
                    if (www.text!= Application.version)
                    {
                        Debug.Log("数据目录和包内目录的version_code.txt不一致,需要强制解压资源!!!");
                        isForceExtract = true;
                    }
                }
            }
        }
        Debug.Log(string.Format("强制解压:{0},强制更新:{1}",isForceExtract,isForceUpdate));
        action(isForceUpdate,isForceExtract);
    }

    //执行解压操作
    IEnumerator OnExtractResource(System.Action callback)
    {
        string dataPath = DataPath;  //数据目录
        string resPath = AppContentPath(false); //游戏包资源目录

        if (Directory.Exists(dataPath)) {
            Directory.Delete(dataPath,true);
        }
        Directory.CreateDirectory(dataPath);
        yield return new WaitForEndOfFrame();

        string infileMd5 = resPath + AppConst.MD5FileName;
        string outfileMd5 = dataPath + AppConst.MD5FileName;
        if (File.Exists(outfileMd5)) File.Delete(outfileMd5);

        if (Application.platform == RuntimePlatform.Android)
        {
            WWW www = new WWW(infileMd5);
            yield return www;

            if (www.isDone)
            {
                File.WriteAllBytes(outfileMd5, www.bytes);
            }
            yield return 0;
        }
        else
        {
            File.Copy(infileMd5, outfileMd5,true);
        }


        //记录首包的MD5信息(便于后面更新比较)
        string versionCodePath = dataPath + "version_code.txt";
        if (File.Exists(versionCodePath))
        {
            File.Delete(versionCodePath);
        }

        File.WriteAllBytes(versionCodePath,Encoding.Default.GetBytes(Application.version));
        yield return new WaitForEndOfFrame();

        string[] files = File.ReadAllLines(outfileMd5);
        int progress = 0;
        foreach (var file in files)
        {
            string[] fs = file.Split('|');
            string infile = resPath + fs[0];
            string outfile = dataPath + fs[0];

            Debug.Log("正在解包文件:>" + outfile);

            string dir = Path.GetDirectoryName(outfile);
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }

            if (Application.platform == RuntimePlatform.Android)
            {
                WWW www = new WWW(infile);
                yield return www;

                if (www.isDone)
                {
                    File.WriteAllBytes(outfile, www.bytes);
                }
                yield return 0;
            }
            else
            {
                if (File.Exists(outfile))
                {
                    File.Delete(outfile);
                }
                if (File.Exists(infile))
                {
                    File.Copy(infile, outfile, true);
                }
            }

            yield return new WaitForEndOfFrame();

            progress++;
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.LoadingUI_Progress, Mathf.Clamp(progress/(float)files.Length,0f,1f), string.Format(SingleInstance<StringMananger>.instance.GetString("113")+"..{0}",fs[0]));
        }
        //稍等片刻不然加载可能会有问题
        yield return new WaitForSeconds(0.1f);
        SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.LoadingUI_Progress, 1f, SingleInstance<StringMananger>.instance.GetString("100"));

        StartCoroutine(OnUpdateResource(callback));
    }

    //03更新操作
    IEnumerator OnUpdateResource(System.Action callback)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable) {
            yield return new WaitForSeconds(0.5f);
            ShowRetryBegin(callback);
            yield break;
        }
        string dataPath = DataPath; 

        //资源服务器地址

        string platform = string.Empty;
#if UNITY_IOS
        platform = "iPhone/";
#elif UNITY_ANDROID
            platform = "android/";
#elif UNITY_STANDALONE_WIN
            platform = "PC/";
#else
        platform = "android/";
#endif
        string url = AppConst.WebUrl +"/"+platform+"StreamingAssets/";
        SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.LoadingUI_Progress, 0.1f, SingleInstance<StringMananger>.instance.GetString("101") + ".");

        string versionUrl = url + "version.txt";

        //首先下载服务器上的version.txt文件
        Debug.Log("开始下载版本文件---->>>" + versionUrl);




        www = new WWW(versionUrl);
        bool isOpen = true; //版本一致时跳过更新
        while (!www.isDone)
        {
            yield return null;
        }
        SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.LoadingUI_Progress, 0.17f, SingleInstance<StringMananger>.instance.GetString("101") + "..");
        yield return www;
        SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.LoadingUI_Progress, 0.23f, SingleInstance<StringMananger>.instance.GetString("101") + "...");
        if (www.error != null)
        {
            //在求取Version时发生错误,服务器找不到version.txt,跳过Version检测
            Debug.Log("资源服务器不存在此文件:"+ www.error);
            Debug.Log("远端不存在Version文件,跳过Version检测");
            isOpen = false;
        }
        else
        {
            versionMd5 = www.text;
            //检查本地version是否存在
            if (File.Exists(dataPath + "version.txt"))
            {
                //检查是否匹配
                using (var fs = new FileStream(dataPath + "version.txt", FileMode.Open))
                {
                    int len = (int)fs.Length;
                    byte[] data = new byte[len];
                    fs.Read(data, 0, data.Length);
                    string str = Encoding.UTF8.GetString(data);
                    Debug.Log(string.Format("LocalVersion:{0},RemoteVersion{1}", str, www.text));
                    if (str != www.text)
                    {
                        isOpen = false;//继续检查版本是否更新
                    }
                }
            }
            else
            {
                if (!Directory.Exists(dataPath))
                {
                    Directory.CreateDirectory(dataPath);
                }
                Debug.Log("本地不存在Version文件,跳过Version检测");
                isOpen = false;
            }
        }
        //接下来检测MD5值 (检测上次是否有下载过?)
        SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.LoadingUI_Progress, 0.4f, SingleInstance<StringMananger>.instance.GetString("101") + "." );
        if (!isOpen)
        {
            string message = string.Empty;
            string random = DateTime.Now.ToString("yyyymmddhhmmss");
            string listUrl = url + "md5file.txt";
            Debug.Log("LoadUpdate---->>>" + listUrl);
            www = new WWW(listUrl);
            while (!www.isDone)
            {
                SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.LoadingUI_Progress, 0.4f + www.progress * 0.4f, SingleInstance<StringMananger>.instance.GetString("101") + "..");
                yield return new WaitForEndOfFrame();
            }
            yield return www;
            if (www.error != null)
            {
                Debug.Log("更新失败,检查服务器版本文件或者URL路径");
                ShowRetryBegin(callback);
                yield break;
            }

            Debug.Log("版本文件下载完成");
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.LoadingUI_Progress, 0.999999f, SingleInstance<StringMananger>.instance.GetString("101") + "..");
            yield return new WaitForSeconds(0.1f);
            //Downloading completed
            File.WriteAllBytes(dataPath + AppConst.MD5FileName, www.bytes);

            if (!Directory.Exists(dataPath))
            {
                Directory.CreateDirectory(dataPath);
            }
            //比较MD5值,如果变化则下载更新
            string filesText = www.text;
            string[] files = filesText.Split('\n');
            Dictionary<string, List<string>> updateURL = new Dictionary<string, List<string>>();


            totalSize = 0;
            int equalsProgress = 0;
            for (int i = 0; i < files.Length; i++)
            {
                if (string.IsNullOrEmpty(files[i]))
                {
                    continue;
                }
                string[] keyValue = files[i].Split('|');
                string f = keyValue[0];
                string localfile = (dataPath + f).Trim();
                if (!Path.GetFullPath(localfile).StartsWith(Path.GetFullPath(dataPath), StringComparison.Ordinal))
                {
                    Debug.Log("文件路径不在数据目录内:" + f);
                    continue;
                }
                string path = Path.GetDirectoryName(localfile);
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                string fileUrl = url + f + "?v=" + random;
                bool canUpdate = !File.Exists(localfile);
                if (!canUpdate)
                {
                    //文件存在,检查md5
                    string remoteMd5 = keyValue[1].Trim();
                    string localMd5 = MD5File(localfile);
                    canUpdate = !remoteMd5.Equals(localMd5);
                    if (canUpdate)
                        File.Delete(localfile);
                }
                if (canUpdate)
                {
                    int nFind = localfile.LastIndexOf("Assembly-CSharp.dll");
                    if (nFind != -1)
                    {
                        bShowRebotUI = true;
                    }

                    //本地缺少文件 或者Md5不一致
                    updateURL.Add((localfile), new List<string>() { fileUrl, keyValue[2], keyValue[1].Trim() });
                    totalSize += int.Parse(keyValue[2]);
                }
                equalsProgress++;
                string point = string.Empty;
                switch (equalsProgress % 3)
                {
                    case 0: point = "."; break;
                    case 1: point = ".."; break;
                    case 2: point = "..."; break;
                }
                yield return new WaitForEndOfFrame();
                SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.LoadingUI_Progress, equalsProgress / (float)files.Length, SingleInstance<StringMananger>.instance.GetString("102") + string.Format(" {0:P}{1}", equalsProgress / (float)files.Length, point));
            }
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.LoadingUI_Progress, 0.999999f, SingleInstance<StringMananger>.instance.GetString("103") + " 100%...");

            if (totalSize == 0)
            {
                
                callback();
            }
            else
            {
                int downloaded = 0;
                UIUpdatePanel.instance.ShowTips(SingleInstance<StringMananger>.instance.GetString("105")+UITools.ConverBytes(totalSize),SingleInstance<StringMananger>.instance.GetString("106"),SingleInstance<StringMananger>.instance.GetString("107"),()=> {
                    StartCoroutine(DownloadData(dataPath, updateURL, message, callback));
                },()=> {
                    if (Application.isEditor)
                    {

                    }
                    else
                    {
                        Application.Quit();
                    }
                },SingleInstance<StringMananger>.instance.GetString("104"));
                yield return new WaitForEndOfFrame();
                
            }
        }
        else
        {
            callback();
        }
    }

    void ShowRetryBegin(System.Action callback)
    {

        UIUpdatePanel.instance.ShowTips(SingleInstance<StringMananger>.instance.GetString("111"),SingleInstance<StringMananger>.instance.GetString("112"),SingleInstance<StringMananger>.instance.GetString("107"),()=> {
            StartCoroutine(OnUpdateResource(callback));
        },()=> {
            if (Application.isEditor)
            {

            }
            else
            {
                Application.Quit();
            }
        }, "提示");
    }

    IEnumerator DownloadData(string dataPath,Dictionary<string, List<string>> updateURL,string message,System.Action callback)
    {
        downloaded = 0;
        foreach (var _url in updateURL)
        {
            string localfile = _url.Key;
            string fileUrl = _url.Value[0];
            size = int.Parse(_url.Value[1]);
            message = "downloading>>" + fileUrl;
            www = new WWW(fileUrl);
            bytes = 0;
            string speed = string.Empty;
            while (!www.isDone)
            {
                speed = string.Format(SingleInstance<StringMananger>.instance.GetString("109") + ":{0:F2}/s", UITools.ConverBytes(www.bytesDownloaded-bytes));
                bytes = www.bytesDownloaded;
                SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Loading_Download, speed);
                string format = SingleInstance<StringMananger>.instance.GetString("110") + ":{0}/{1}";
                SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.LoadingUI_Progress, (www.progress*size+downloaded) / totalSize, string.Format(format,UITools.ConverBytes((int)(www.progress*size)+downloaded),UITools.ConverBytes(totalSize)));
                yield return new WaitForSeconds(1f);
            }
            yield return www;
            string expectedMd5 = _url.Value[2];
            while (www.error != null || !IsExpectedMd5(www.bytes, expectedMd5))
            {
                if (www.error != null)
                {
                    Debug.Log("该地址下载失败:" + fileUrl);
                }
                else
                {
                    Debug.Log("文件MD5校验失败:" + fileUrl);
                    IsRetry = false;
                }
                _RetryCoroutine = StartCoroutine(CheckRetry(fileUrl));
                while (!RetryComplete)
                {
                    yield return null;
                }
                RetryComplete = false;
            }
            File.WriteAllBytes(localfile, www.bytes);
            int nFind = localfile.IndexOf("Assembly-CSharp.dll");
            if (nFind != -1 && Application.platform == RuntimePlatform.Android)
            {
                AndroidJavaClass helper = new AndroidJavaClass("com.fenrilor.tools.helper");
                AndroidJavaObject Instance = helper.CallStatic<AndroidJavaObject>("getInstance", gameObject.name);
                string packageName = helper.CallStatic<string>("GetPackageName");
                string outfileMd5 = "/data/data/"+ packageName + "/files/Assembly-CSharp.dll";
                File.Delete(outfileMd5);
                File.WriteAllBytes(outfileMd5, www.bytes);
            }
            downloaded += size;
            Debug.Log(message);
        }
        yield return new WaitForSeconds(0.3f);
        SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.LoadingUI_Progress, 1f, SingleInstance<StringMananger>.instance.GetString("108"));
        //存储新版本号
        using (var fs = new FileStream(dataPath + "version.txt", FileMode.Create))
        {
            try
            {
                byte[] bytes = Encoding.UTF8.GetBytes(versionMd5);
                fs.Write(bytes, 0, bytes.Length);
            }
            catch (Exception)
            {
                Debug.Log("存储Version失败");
            }
        }
        if (bShowRebotUI)
        {
            ShowRebotGameTips();
        }
        else {
            callback();
            

        }
    }
    #endregion

    #region 工具函数
    public static string DataPath
    {
        get
        {
            string game = AppConst.AppName.ToLower();
            if (Application.isMobilePlatform)
            {
                return Application.persistentDataPath + "/" + game + "/";
            }
            else
            {
                return "d:/" + game + "/";
            }
        }
    }

    public static string AppContentPath(bool isWWW)
    {
        if (isWWW)
            return Application.streamingAssetsPath + "/";
        else
            return Application.streamingAssetsPath + "/";
    }

    
    public static string MD5File(string file)
    {
        try
        {
            FileStream fs = new FileStream(file, FileMode.Open);
            System.Security.Cryptography.MD5 md5 = new MD5CryptoServiceProvider();
            byte[] retVal = md5.ComputeHash(fs);
            fs.Close();

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < retVal.Length; i++)
            {
                sb.Append(retVal[i].ToString("x2"));
            }
            return sb.ToString();
        }
        catch (Exception ex)
        {
            throw new Exception("md5file() fail, error:" + ex.Message);
        }
    }

    private static bool IsExpectedMd5(byte[] data, string expectedMd5)
    {
        if (data == null || string.IsNullOrEmpty(expectedMd5))
        {
            return false;
        }
        using (MD5 md5 = new MD5CryptoServiceProvider())
        {
            byte[] retVal = md5.ComputeHash(data);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < retVal.Length; i++)
            {
                sb.Append(retVal[i].ToString("x2"));
            }
            return string.Equals(sb.ToString(), expectedMd5, StringComparison.OrdinalIgnoreCase);
        }
    }


    IEnumerator CheckRetry(string fileUrl)
    {
        ShowRetry();
        while (!IsRetry)
        {
            yield return null;
        }
        string platform = string.Empty;
#if UNITY_IOS
        platform = "iPhone/";
#elif UNITY_ANDROID
            platform = "android/";
#elif UNITY_STANDALONE_WIN
            platform = "PC/";
#else
        platform = "android/";
#endif
        string url = AppConst.WebUrl + "/" + platform + "StreamingAssets/";
        www = new WWW(fileUrl);
        while (!www.isDone)
        {
            string format = Util.Helper.GetLanguage(12) + ":{0}/{1}";
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.LoadingUI_Progress, (www.progress * size + downloaded) / totalSize, string.Format(format, UITools.ConverBytes((int)(www.progress * size) + downloaded), UITools.ConverBytes(totalSize)));
            yield return null;
        }
        yield return new WaitForEndOfFrame();
        yield return www;
        if (www.error != null)
        {
            Debug.Log("该地址下载失败:" + fileUrl);
            IsRetry = false;
            yield return new WaitForSeconds(1f);
            StopCoroutine(_RetryCoroutine);
            _RetryCoroutine = StartCoroutine(CheckRetry(fileUrl));
            yield return _RetryCoroutine;
        }
        RetryComplete = true;
    }

    void ShowRetry()
    {
        UIUpdatePanel.instance.ShowTips(Util.Helper.GetLanguage(13), Util.Helper.GetLanguage(14), Util.Helper.GetLanguage(15), () => {
            IsRetry = true;
        }, () => {
            Application.Quit();
        }, "提示");
    }



    void ShowRebotGameTips()
    {
        UIUpdatePanel.instance.ShowTips(Util.Helper.GetLanguage(16), Util.Helper.GetLanguage(17), Util.Helper.GetLanguage(15), delegate()
        {
            
            AndroidJavaClass helper = new AndroidJavaClass("com.fenrilor.tools.helper");
            AndroidJavaObject Instance = helper.CallStatic<AndroidJavaObject>("getInstance", gameObject.name);
            Instance.Call("Restart", new object[]
            {
                1000
            });
        }, delegate()
        {
            Application.Quit();
        }, "提示");
    }

    #endregion
}
