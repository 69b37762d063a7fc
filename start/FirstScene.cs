using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The objects of the game's first scene that the scripts look up, made as Unity makes a scene: the
/// game controller, the loading bar (its parent holds MaxBallPos) and the offline check.
/// </summary>
public static class FirstScene
{
    public const string Name = "Loading";

    public static GameObject Create()
    {
        EngineHost.Reset(Name);
        var controller = new GameObject("GameController");
        controller.SetActive(false);
        controller.AddComponent<GameControllerScript>();
        controller.AddComponent<HttpTool>();
        controller.AddComponent<WEBTimeManagerScript>();
        controller.AddComponent<AdvertisingGetAwardScript>();

        var canvas = new GameObject("LoadingCanvas");
        canvas.SetActive(false);
        new GameObject("MaxBallPos").transform.SetParent(canvas.transform);
        canvas.transform.Find("MaxBallPos").localPosition = new Vector3(600, 0, 0);
        var bar = new GameObject("LoadingBar");
        bar.transform.SetParent(canvas.transform);
        bar.AddComponent<Image>();
        bar.AddComponent<LoadGameScript>();

        var offline = new GameObject("WeatherLoadPageOffLine");
        offline.SetActive(false);
        offline.AddComponent<WeatherLoadPageOffLine>();

        controller.SetActive(true);
        canvas.SetActive(true);
        offline.SetActive(true);
        return controller;
    }
}
