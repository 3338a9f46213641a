using UnityEngine;

public class MapMaterialComponent : MonoBehaviour {

    UITexture AvatorTexture;
    public int MapId;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// 设置地址
    /// </summary>
    /// <param name="_MapId"></param>
    public void SetMapId(int _MapId)
    {
        if (AvatorTexture == null)
        {
            AvatorTexture = GetComponent<UITexture>();
            AvatorTexture.material = GameTools.LoadMaterial("MapMask");
        }

        if (_MapId == 0)
        {
            AvatorTexture.mainTexture = null;
        }

        // 地图ID没有变化
        if (MapId == _MapId)
            return;
        
        MapId = _MapId;
        // 加载UI贴图
        Texture texture = ResManager.GetInstance().ReqUiTexture(MapId + "");
        AvatorTexture.mainTexture = texture;
    }
}
