/*
 * Keeps one SaveJsonScripts object in memory and writes it as JSON to a file under
 * persistentDataPath after every change. The SaveDateToLitJson overloads each set one int field,
 * one string field, or the task arrays, and each then calls SaveJsonData, which rewrites the whole
 * file. ReadLitJson replaces the in-memory object with the file's content. If a save happens
 * before any read, it starts from a fresh object, and fields never set are written with their
 * defaults.
 */
using UnityEngine;
using System.IO;
using LitJson;

public class MyLitJosnControllerScript
{
    string filePath = Application.persistentDataPath + "/JsonData.json";
    SaveJsonScripts saveJson;

    /// <summary>
    /// Creates an empty object when none exists. Nothing is loaded from disk here.
    /// </summary>
    public void CreatJsonFile()
    {
        if (saveJson == null)
        {
            saveJson = new SaveJsonScripts();
        }
    }
    #region 保存数据

    public void SaveDateToLitJson(JsonDateNameEnum _name, int num)//存储等级数量类别数据
    {
        CreatJsonFile();
        if (saveJson == null)
        {
            saveJson = new SaveJsonScripts();
        }
        // Enum values not listed change nothing, but the file is still rewritten.
        switch (_name)
        {
            case JsonDateNameEnum.ForceLevel:
                saveJson.ForceLevel = num;
                break;
            case JsonDateNameEnum.SpeedLevel:
                saveJson.SpeedLevel = num;
                break;
            case JsonDateNameEnum.ElasticityLevel:
                saveJson.ElasticityLevel = num;
                break;
            case JsonDateNameEnum.Level:
                saveJson.Level = num;
                break;
            case JsonDateNameEnum.GoldNum:
                saveJson.GoldNum = num;
                break;
            case JsonDateNameEnum.OFFLine:
                saveJson.OFFLine = num;
                break;
            case JsonDateNameEnum.RedPackge:
                saveJson.RedPackge = num;
                break;
            default:
                break;
        }
        SaveJsonData();
    }

    public void SaveDateToLitJson(JsonDateNameEnum _name, string _str)//储存类别名称数据
    {
        CreatJsonFile();
        if (saveJson == null)
        {
            saveJson = new SaveJsonScripts();
        }
        switch (_name)
        {
            case JsonDateNameEnum.WXToken:
                saveJson.WXToken = _str;
                break;
            case JsonDateNameEnum.WXName:
                saveJson.WXName = _str;
                break;
            case JsonDateNameEnum.WXconUrl:
                saveJson.WXconUrl = _str;
                break;
            default:
                break;
        }
        SaveJsonData();
    }

    /// <summary>
    /// /任务的数据保存
    /// </summary>
    /// <param name="num"></param>
    /// <param name="accomplishNum">完成的数量</param>
    /// <param name="_name">名称</param>
    /// <param name="taskProgress_arr">进度</param>
    public void SaveDateToLitJson(int num, int[] accomplishNum, JsonDateNameEnum _name, params double[] taskProgress_arr)
    {
        CreatJsonFile();
        // Any name other than lineArr writes the daily task array.
        if (_name == JsonDateNameEnum.lineArr)
        {
            // The array is created with length num only when it is absent. An existing array keeps
            // its length and num is ignored. Both parameter arrays need at least that many
            // entries, or indexing throws: with a stored length of 5 and num 8, the loop still
            // writes 5 entries.
            if (saveJson.lineArr == null)
            {
                saveJson.lineArr = new LineTaskClass[num];
            }
            for (int i = 0; i < saveJson.lineArr.Length; i++)
            {
                LineTaskClass lineTask = new LineTaskClass();
                // Ids are 1-based, which the single-task overload relies on when it indexes with
                // id - 1.
                lineTask.id = i + 1;
                lineTask.progress = taskProgress_arr[i];
                lineTask.accomplish = accomplishNum[i];
                saveJson.lineArr[i] = lineTask;
            }
        }
        else
        {
            if (saveJson.evelyDayArr == null)
            {
                saveJson.evelyDayArr = new EveryDayTaskClass[num];
            }
            for (int i = 0; i < saveJson.evelyDayArr.Length; i++)
            {
                EveryDayTaskClass everyDayTask = new EveryDayTaskClass();
                everyDayTask.id = i + 1;
                everyDayTask.progress = taskProgress_arr[i];
                everyDayTask.accomplish = accomplishNum[i];
                saveJson.evelyDayArr[i] = everyDayTask;
            }
        }
        SaveJsonData();
    }

    /// <summary>
    /// 存任务的数量
    /// </summary>
    /// <param name="_name"></param>
    /// <param name="id"></param>
    /// <param name="name"></param>
    /// <param name="value"></param>
    public void SaveDateToLitJson(JsonDateNameEnum _name, int id, TaskDataEnum name, double value)
    {
        // This overload does not create the arrays. The chosen array must already exist, and id 1
        // addresses element 0.
        CreatJsonFile();
        switch (name)
        {
            case TaskDataEnum.progress:
                if (_name == JsonDateNameEnum.lineArr)
                {
                    saveJson.lineArr[id - 1].progress = value;
                }
                else
                {
                    saveJson.evelyDayArr[id - 1].progress = value;
                }
                break;
            case TaskDataEnum.accomplish:
                if (_name == JsonDateNameEnum.lineArr)
                {
                    // The cast drops the fraction, so a value of 2.9 stores 2.
                    saveJson.lineArr[id - 1].accomplish = (int)value;
                }
                else
                {
                    saveJson.evelyDayArr[id - 1].accomplish = (int)value;
                }
                break;
            default:
                break;
        }
        SaveJsonData();
    }

    /// <summary>
    /// 保存数据到Json
    /// </summary>
    public void SaveJsonData()
    {
        if (saveJson == null)
        {
            saveJson = new SaveJsonScripts();
        }
        // This registers a global LitJson importer, used when reading with ToObject, that lets a
        // JSON number fill a string property. It does not change what ToJson writes.
        JsonMapper.RegisterImporter<int, string>(value => value.ToString());
        string jsonString = JsonMapper.ToJson(saveJson);
        if (!File.Exists(filePath))
        {            //当已经存在就不需要再去创建这个文件了。
            // Dispose closes the handle that File.Create opens, so WriteAllText can open the file
            // afterwards.
            File.Create(filePath).Dispose();
            Debug.Log(filePath);
        }
        // Replaces the whole file content with the current object.
        File.WriteAllText(filePath, jsonString);//将字符串写到文件中去
    }
    #endregion

    #region 读取数据  
    /// <summary>
    /// 从Json读取数据
    /// </summary>
    /// <returns></returns>
    public SaveJsonScripts ReadLitJson()
    {
        // File.ReadAllText throws if the file has never been written, so a save must come first.
        saveJson = JsonMapper.ToObject<SaveJsonScripts>(File.ReadAllText(filePath));
        return saveJson;
    }
    #endregion
}
