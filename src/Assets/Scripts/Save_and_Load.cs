/*
 * Keeps a list of Infomation records (transform, name, layer, tag, id, parent_id) and stores it as
 * JSON through JsonUtility in InfomationItem.json under persistentDataPath. Start loads the file
 * if it has content; otherwise it creates a list holding one placeholder record with id -1 and
 * writes it. J saves at any time. ExistList and RemoveList change only the list in memory until
 * the next SaveFile.
 */
using System.IO;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Public fields on a Serializable class are what JsonUtility writes and reads.
/// </summary>
[System.Serializable]
public class Infomation
{
    public Vector3 position;
    public Quaternion rotation;
    public Vector3 scale;
    public string name;
    public string layer;
    public string tag;
    public int id;
    public int parent_id;
    public Infomation()
    {

    }

    /// <summary>
    /// parent_id is not set here and keeps its default of 0.
    /// </summary>
    public Infomation(Vector3 _position, Quaternion _rotation, Vector3 _scale, string _layer, string _tag, int _id, string _name)
    {
        position = _position;
        rotation = _rotation;
        scale = _scale;
        layer = _layer;
        tag = _tag;
        id = _id;
        name = _name;
    }
}
/// <summary>
/// JsonUtility cannot serialize a bare list at the top level, so the list is wrapped in this class.
/// </summary>
[System.Serializable]
public class AllInfomation
{
    public List<Infomation> data;
}

public class SaveCtrl : MonoBehaviour
{
    public static SaveCtrl Instance;
    public AllInfomation allInfomation;

    private string path;

    void Awake()
    {
        Instance = this;
    }
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.J))
        {
            SaveFile();
        }
    }
    private void Start()
    {
        // path has to be set before LoadFromFile or SaveFile runs, which is why this comes first.
        path = Application.persistentDataPath + "/InfomationItem.json";
        if(LoadFromFile()!=null)
        {
            Debug.Log("有文件");
           allInfomation=LoadFromFile();
            return;
        }
        Debug.Log("初始化");
        allInfomation = new AllInfomation();
        allInfomation.data = new List<Infomation>();
        Infomation info = new Infomation();
        info.position = Vector3.zero;
        info.rotation = Quaternion.identity;
        info.scale = Vector3.zero;
        info.layer = "layer";
        info.tag = "tag";
        info.id = -1;
        info.name = "null";
        allInfomation.data.Add(info);
        SaveFile();
    }
    
    /// <summary>
    /// Returns null for a missing or empty file and otherwise parses the text as AllInfomation.
    /// </summary>
    private AllInfomation LoadFromFile()
    {
        if(!File.Exists( path))
        {
            return null;
        }
        using (StreamReader sr = new StreamReader(path))
        {
            if(sr == null)
            {
                return null;
            }
            string js = sr.ReadToEnd();
            if (js.Length > 0)
            {
                return JsonUtility.FromJson<AllInfomation>(js);
            }
            return null;
        }
    }

    public void SaveFile()
    {
        string str = JsonUtility.ToJson(allInfomation);

        Debug.Log(allInfomation);
        Debug.Log(str);
        File.WriteAllText(path, str);
    }
    /// <summary>
    /// 将物品信息加入列表
    /// </summary>
    public void ExistList(Infomation info)
    {
        allInfomation.data.Add(info);
    }
    /// <summary>
    /// 将新增加的物品从类中去除
    /// </summary>
    public void RemoveList(int _id)
    {
        // Removes only the first record with the given id; with no match the list is unchanged.
        for(int i=0;i<allInfomation.data.Count;i++)
        {
            if(allInfomation.data[i].id == _id)
            {
                allInfomation.data.RemoveAt(i);
                return;
            }
        }
    }
}
