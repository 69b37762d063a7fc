/*
 * Loads two CSV tables from StreamingAssets/Csv and turns each data row into a typed record keyed
 * by its first column. LoadStaticData.init reads the raw text into csvDict. StaticData.Start then
 * builds LinetaskdateDataAutoDate and DailytaskDataAutoData through getData, which fills each
 * record by header name through the IReader string indexer. InitialRecdCsvScript runs this
 * sequence, and StaticData.Ins stays null until it does.
 */
using System.Collections.Generic;
using UnityEngine;

public class LoadStaticData
{

    Dictionary<string, string> csvDict;

    public void init()
    {
        csvDict = new Dictionary<string, string>();
        readCSV("LineTaskDate", "LineTaskDate");
        readCSV("DailyTask", "DailyTask");
    }
    
    private string LoadTextData(string url)
    {
        // Spins until the request finishes, so the text is ready when the method returns; a null
        // url is replaced by an empty string.
        WWW www = new WWW(url ?? "");
        while (!www.isDone) ;
        return www.text;
    }

    private void readCSV(string url, string name)
    {
        url = Application.streamingAssetsPath + "/Csv/" + url + ".csv";
        string csv = LoadTextData(url);

        // Add throws if the same name is read twice, so init must run only once per instance.
        csvDict.Add(name, csv);
    }

    
    

    public void getData<T>(Dictionary<int, T> dict, string csvName)
            where T : IReader,new()
    {
        // Line feeds are dropped and rows are split on carriage returns. Row 0 is skipped, row 1
        // holds the headers and data starts at row 2. The last split entry is skipped, which is
        // empty when the file ends with a line break.
        string[] csvrows = csvDict[csvName].Replace("\n", "").Split('\r');
        string[] info = csvrows[1].Split(',');

        System.Diagnostics.Stopwatch eachStopwatch = new System.Diagnostics.Stopwatch();
        eachStopwatch.Start();
        for (int j = 2; j < csvrows.Length - 1; j++)
        {

            string[] data = csvrows[j].Split(',');

            T csv = new T();

            for (int i = 0; i < info.Length; i++)
            {
                // Only the part of a header before '|' is used as the field name, so a header
                // gold|int sets gold.
                string name = info[i].Split('|')[0];
                csv[name] = data[i];
            }

            // The first column is parsed as the key, and a duplicate id throws from Add.
            dict.Add(int.Parse(data[0]), csv);
        }
        eachStopwatch.Stop();
    }
}

public class LinetaskdateDataAuto : IReader
{

    public int id;
    public int level;
    public int glod;
    /// <summary>
    /// Unknown field names are ignored, and a non-numeric value throws from int.Parse.
    /// </summary>
    public string this[string fieldName]
    {
        set
        {
            if (fieldName == "id")
            {
                id = int.Parse(value); return;
            }
            if (fieldName == "level")
            {
                level = int.Parse(value); return;
            }
            if (fieldName == "glod")
            {
                glod = int.Parse(value); return;
            }
        }
    }
}

public class DailytaskDataAuto : IReader
{

    public int id;
    public int level;
    public int gold;
    public int picktype;
    public int tasktype;
    /// <summary>
    /// Unknown field names are ignored, and a non-numeric value throws from int.Parse.
    /// </summary>
    public string this[string fieldName]
    {
        set
        {
            if (fieldName == "id")
            {
                id = int.Parse(value); return;
            }
            if (fieldName == "level")
            {
                level = int.Parse(value); return;
            }
            if (fieldName == "gold")
            {
                gold = int.Parse(value); return;
            }
            if (fieldName == "picktype")
            {
                picktype = int.Parse(value); return;
            }
            if (fieldName == "tasktype")
            {
                tasktype = int.Parse(value); return;
            }
        }
    }
}


public class StaticData
{
    private LoadStaticData readCsv;
    public static StaticData Ins;
    public static void Start(LoadStaticData read)
    {
        // Only the first call builds Ins; later calls keep the existing tables and ignore their
        // argument.
        if (Ins == null)
        {
            Ins = new StaticData();
            Ins.readCsv = read;
            Ins.init();
        }

    }
    public void init()
    {
        LinetaskdateDataAutoDate = new Dictionary<int, LinetaskdateDataAuto>();
        readCsv.getData(LinetaskdateDataAutoDate, "LineTaskDate");
        DailytaskDataAutoData = new Dictionary<int, DailytaskDataAuto>();
        readCsv.getData(DailytaskDataAutoData, "DailyTask");
        
    }
    public Dictionary<int, LinetaskdateDataAuto> LinetaskdateDataAutoDate;
    public Dictionary<int, DailytaskDataAuto> DailytaskDataAutoData;
    
    
}

public class InitialRecdCsvScript : MonoBehaviour
{
    void Start()
    {
        // init must finish before StaticData.Start, because getData reads csvDict.
        LoadStaticData loadStatic = new LoadStaticData();
        loadStatic.init();
        StaticData.Start(loadStatic);
    }
}
