// Stand-in for the WeChat sign-in SDK (a sign-in service, not rebuilt): not its code. On a later
// frame it sends a fresh login code to the named object's method, as the SDK's callback does. The
// code is "<openid>.<nonce>"; the WeChat user is the setting STANDIN_WX_OPENID (default
// "standin-user").
using System;
using UnityEngine;

public class WXTool
{
    public static void LogIn(string objectName, string methodName)
    {
        string openid = Environment.GetEnvironmentVariable("STANDIN_WX_OPENID") ?? "standin-user";
        string code = openid + "." + Guid.NewGuid().ToString("N");
        Debug.Log("[WeChat] login requested by " + objectName + "." + methodName);
        EngineHost.Later(0f, () => GameObject.Find(objectName).SendMessage(methodName, code));
    }
}
