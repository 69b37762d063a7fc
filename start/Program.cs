/*
 * Builds the first scene, then runs engine frames until the given seconds of wall time pass,
 * sleeping so game time does not outrun the clock. It logs the table counts once and the web time
 * only on its first change. It also logs loading-bar values at quarter steps and, at the end, the
 * scene, level, gold and web time.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Starts the game as the device would: zh-CN, the first scene, then frames at 60 a second for the
/// given number of seconds (default 6). The game's log goes to standard output.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = new CultureInfo("zh-CN");
        double seconds = args.Length > 0 ? double.Parse(args[0], CultureInfo.InvariantCulture) : 6;
        FirstScene.Create();
        Console.WriteLine("[start] tables loaded: " + StaticData.Ins.LinetaskdateDataAutoDate.Count + " main-line tasks, " + StaticData.Ins.DailytaskDataAutoData.Count + " daily tasks");
        UnityEngine.UI.Image loadingBar = GameObject.Find("LoadingCanvas/LoadingBar").GetComponent<UnityEngine.UI.Image>();
        string webTime = WEBTimeManagerScript.CurrentTime;
        float shownProgress = loadingBar.fillAmount;
        bool clockShown = false;
        Stopwatch clock = Stopwatch.StartNew();
        while (clock.Elapsed.TotalSeconds < seconds)
        {
            EngineHost.RunFrame();
            if (webTime != WEBTimeManagerScript.CurrentTime && !clockShown)
            {
                clockShown = true;
                webTime = WEBTimeManagerScript.CurrentTime;
                Console.WriteLine("[start] web time from the server's Date header: " + webTime);
            }
            // Logs only when fillAmount changes and lands exactly on a multiple of 0.25: 0.5
            // prints 50, but 0.49 prints nothing.
            if (!ReferenceEquals(loadingBar, null) && loadingBar.fillAmount != shownProgress && (loadingBar.fillAmount * 100) % 25 == 0)
            {
                shownProgress = loadingBar.fillAmount;
                Console.WriteLine("[start] loading bar " + (int)(shownProgress * 100));
            }
            // Sleeps until wall time catches up with Time.time, so frames run no faster than game
            // time advances; a late frame sleeps 0.
            Thread.Sleep(Math.Max(0, (int)(Time.time * 1000 - clock.ElapsedMilliseconds)));
        }
        Console.WriteLine("[start] active scene: " + SceneManager.GetActiveScene().name + ", level " + GameControllerScript.Instance.LevelNum + ", gold " + GameControllerScript.Instance.GoldNum + ", web time " + WEBTimeManagerScript.CurrentTime);
    }
}
