/*
 * Shows an avatar texture, chosen by numeric id, on the UITexture of the same GameObject.
 */
using UnityEngine;

public class CardAvatorComponent  : MonoBehaviour
{
    UITexture AvatorTexture = null;

    public int AvatorId = 0;

	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    public void SetAvatorId( int _AvatorId)
    {
        // The texture component is fetched once, on the first call, and given the AvatorMask
        // material.
        if (AvatorTexture == null)
        {
            AvatorTexture = this.GetComponent<UITexture>();
            AvatorTexture.material = GameTools.LoadMaterial("AvatorMask");
        }

        if (_AvatorId == 0)
        {
            AvatorTexture.mainTexture = null;
        }

        // Repeating the current id returns before any texture request is made.
        if (_AvatorId == AvatorId)
        {
            return;
        }

        AvatorId = _AvatorId;
        // The id is looked up as a UI texture first, then as a battle texture.
        Texture Tex = ResManager.GetInstance().ReqUiTexture(AvatorId.ToString());
        if (Tex == null)
        {
            Tex = ResManager.GetInstance().ReqBattleTexture(AvatorId.ToString());
        }
        Texture _tex = Tex;
        AvatorTexture.mainTexture = _tex;
    }
}
