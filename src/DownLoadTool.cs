/*
 * Downloads a file from a URL into a DownLoadApk folder under the persistent data path and hands
 * the saved path to a callback. LoadFile builds the target path with GetSavePath. If that file
 * already exists, it reports the path at once. Otherwise it wipes and recreates the folder and
 * starts the DownLoadFileByWWW coroutine, which reports progress each frame, writes the bytes with
 * SaveAssets and then calls back with the same path.
 */
using UnityEngine;
using System.Collections;
using Wind.Advertisements.Android;
using System;
using System.IO;

public class DownLoadTool : UnityDoDesSingle<DownLoadTool>
{

    public void LoadFile(string url, string _suffix ="", Action<string> endAction = null, Action<float> proAction = null)
    {

        // _suffix affects only naming: the request goes to the bare url, while url+_suffix feeds
        // GetSavePath and _suffix also becomes its version part.
        if (!string.IsNullOrEmpty(url+_suffix))
        {

            string path = GetSavePath(url+_suffix,_suffix);
            Debug.Log(path);
            if (!File.Exists(path))
            {
                // Recreating the folder before each new download deletes every earlier file in
                // DownLoadApk, so only the file fetched now remains there.
                CreatePath(Path.Combine(persistentPath, "DownLoadApk")); ;
                StartCoroutine(DownLoadFileByWWW(url, _suffix,endAction,proAction));
            }
            else
            {
                if (endAction != null) endAction(GetSavePath(url + _suffix,_suffix));

            }

        }else{
       
            Debug.LogError("WebUtils error: url is null!");
        }
    }

    private IEnumerator DownLoadFileByWWW(string url,string _suffix ="", Action<string> callback = null, Action<float> proAction = null)
    {
        WWW www = new WWW(url);
        Debug.Log("网址"+url);
        while (!www.isDone)
        {
            if (proAction != null)
                proAction(www.progress);

            yield return null;
        }

        yield return www;
     
        // A failed request ends here without calling the callback.
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.LogError("WebUtils error: " + www.error);
            www.Dispose();
            yield break;
        }
        // Only urls starting with "http" are written to disk; for any other url the callback still
        // receives the computed path, but nothing is saved. Substring(0,4) needs a url at least
        // four characters long.
        if (url.Substring(0,4)=="http")
        {
            Debug.Log(GetSavePath(url + _suffix, ""));
            SaveAssets(GetSavePath(url + _suffix,_suffix), www.bytes);
            Debug.Log("下载完成，以保存到本地");
        }else{
            Debug.Log("读取本地资源");
        }
        www.Dispose();

        if (callback != null) callback(GetSavePath(url + _suffix,_suffix));
    }

    public static void SaveAssets(string path, byte[] bytes)
    {
        // FileMode.Create truncates an existing file at path or creates a new one.
        var stream = new FileStream(path, FileMode.Create);
        stream.Write(bytes, 0, bytes.Length);
        stream.Close();
    }
    public static string persistentPath
    {
        get
        {
            return Application.persistentDataPath;
        }
    }

 
    public static string GetSavePath(string url, string version = "")
    {
        string suffix = GetSuffix(url);
        string fileFormat = "{0}{1}." + suffix;
        string path = Path.Combine(persistentPath, "DownLoadApk");
        path = Path.Combine(path, string.Format(fileFormat, GetFileName(url), version));
        Debug.Log("Path:" + path);
        return path;
    }
    public static string GetFileName(string url)
    {
        // Takes the segment before the last '.', then its text after the last '/'. The url must
        // contain at least one '.', or vals.Length - 2 is negative and the index throws.
        var vals = url.Split('.');
        var strs = vals[vals.Length - 2].Split('/');
        return strs[strs.Length - 1];
    }
    private static void CreatePath(string path)
    {
        // A non-recursive Directory.Delete needs the folder empty, so its files are removed first;
        // a subfolder inside it would still make the delete throw.
        if (Directory.Exists(path))
        {
            foreach(var item in Directory.GetFiles(path))
            {
                Debug.Log(item);
                File.Delete(item);
            }
            Directory.Delete(path);
        }
            

        Directory.CreateDirectory(path);
    }
	
    public static string GetSuffix(string url)
	{
		var vals = url.Split('.');
		var suffix = vals[vals.Length-1];
        return "apk";
	}

}
