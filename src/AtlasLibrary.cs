/*
 * Maps icon numbers to atlas names in one lazily created shared table; LoadComplete must fill it
 * from text before lookups find anything, and GetAtlasBySpriteId passes the mapped name to
 * GameTools.LoadAtlas.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;

public class AtlasLibrary
{
    private static AtlasLibrary _instance;
    public Dictionary<int, string> AtlasDic;
    public  Dictionary<int, UIAtlas> CacheDic;
    public AtlasLibrary()
    {
        AtlasDic = new Dictionary<int, string>();
        CacheDic = new Dictionary<int, UIAtlas>();
    }
    public static AtlasLibrary GetInstance()
    {
        if (_instance == null)
        {
            _instance = new AtlasLibrary();
        }
        return _instance;
    }
    public void LoadComplete(object Text)
    {
        string AllText = Text.ToString();//接收资源数据  
        StringReader sr = new StringReader(AllText);//用sring变量做个集合，以逐行读取字符串  
        string line;
        while ((line = sr.ReadLine()) != null)
        {
            string[] lines_value = line.Split(':');
            // For the line "12:Main", index 0 gives id 12 and index 1 gives "Main"; any text after
            // a second colon is dropped.
            int IconId = int.Parse(lines_value[0]);
            // The first entry for an id wins; later lines with the same id are ignored.
            if (!AtlasDic.ContainsKey(IconId))
            {
                AtlasDic.Add(IconId,lines_value[1]);
            }
        }
    }
    public UIAtlas GetAtlasBySpriteId(int Id)
    {
        if (AtlasDic.ContainsKey(Id))
        {
            // Returns null for an unknown id, and the as cast also gives null if the loaded object
            // is not a UIAtlas.
            return GameTools.LoadAtlas(AtlasDic[Id]) as UIAtlas;
        }
        return null;
    }
    public string GetAtlasNameBySprite(string SpriteId)
    {
        // SpriteId must be numeric text; an unknown id yields an empty string.
        if (AtlasDic.ContainsKey(int.Parse(SpriteId)))
        {
            return AtlasDic[int.Parse(SpriteId)];
        }
        return string.Empty;
    }
}
