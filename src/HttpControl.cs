/*
 * Wraps one HTTP call as a coroutine. SendMsg POSTs a UTF-8 JSON body with the token in the
 * Authorization header and hands the response text to incident.OnCompleted. GetIcon downloads an
 * image as a Texture. isWancheng turns true once SendMsg finishes, on success or failure, and
 * HttpTool.HttpRank polls it to know the request is over. content and expire are read when SendMsg
 * starts, and OnCompleted only after the response arrives.
 */
using System;
using System.Collections;
using System.Text;
using UnityEngine;
using UnityEngine.Networking;

public class HttpControl  {

    public string url;
    //msg 文本 token 面包屑, time 时间
    public string content;
    public string token;
    public string expire;
    /// <summary>
    /// Stays false until SendMsg completes; nothing resets it, so a reused instance reports done
    /// from its earlier call.
    /// </summary>
    private bool isWancheng;
    public HttpIncident incident = new HttpIncident();
   
    public HttpControl(string url, string content, string token, string expire)
    {
        this.url = url;
        this.content = content;
        this.token = token;
        this.expire = expire;
        this.isWancheng = false;
    }

    public HttpControl(string url)
    {
        this.url = url;
        this.isWancheng = false;
    }


    public IEnumerator SendMsg(Action action=null)
    {

        UnityWebRequest webRequest = new UnityWebRequest(url, "post"); 

        if(content!=""&&content!=null)
        {
            var data = System.Text.Encoding.UTF8.GetBytes(content);
            webRequest.uploadHandler = new UploadHandlerRaw(data);
        }
        // A non-empty expire replaces the content body set above, so only one of the two is sent.
        if (expire != null && expire!="")
        {
            var data = System.Text.Encoding.UTF8.GetBytes(expire);
            webRequest.uploadHandler = new UploadHandlerRaw(data);
        }

        webRequest.SetRequestHeader("Content-Type", "application/json;charset=utf-8"); ;
        webRequest.SetRequestHeader("Authorization", token); ;
        webRequest.downloadHandler = new DownloadHandlerBuffer();

        // Yielding the async operation suspends the coroutine until the response or an error
        // arrives.
        UnityWebRequestAsyncOperation ao = webRequest.SendWebRequest();
        yield return ao;
        if (ao.webRequest.isDone && string.IsNullOrEmpty(ao.webRequest.error))
        {
            Debug.Log("SendMsg:  "+ url + ao.webRequest.downloadHandler.text + url);
            // OnCompleted runs before action, and both run only on success.
            if (incident != null &&incident.OnCompleted!=null)
                incident.OnCompleted(ao.webRequest.downloadHandler.text);
            if (action != null) action();
            this.isWancheng = true;

        }
        else
        {
            Debug.Log("error receiving.");
            this.isWancheng = true;
        }
        webRequest.Dispose();
    }


    /// <summary>
    /// An empty url ends at once without calling action; the texture reaches action only when the
    /// request returns no error.
    /// </summary>
    public IEnumerator GetIcon(Action<Texture> action = null)
    {
        if (url == "")
            yield break;

        UnityWebRequest uwr = new UnityWebRequest(url);
        DownloadHandlerTexture downloadHandler = new DownloadHandlerTexture();
        uwr.downloadHandler = downloadHandler;
        UnityWebRequestAsyncOperation ao = uwr.SendWebRequest();
        yield return ao;
        if (ao.webRequest.isDone && string.IsNullOrEmpty(ao.webRequest.error))
        {
            if (action != null)
                action(downloadHandler.texture);
        }
        else
        {
            Debug.Log("error receiving.");
        }
        uwr.Dispose();

    }


    public bool GetIsWancheng { get { return isWancheng; } }

}
