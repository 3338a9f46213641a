/*
 * Shows a portrait as a UISprite on its own object. Start removes any UITexture. SetAvatorId
 * chooses the round or square shape from Shade and finds the border frame among its parent's
 * children. It then maps the id through that shape's table to a sprite name. Finally it places the
 * sprite relative to the frame, one depth above it. The lookup tables are built on the first call
 * that gets past the frame check.
 */
using UnityEngine;
using System.Collections.Generic;

public class AvatorComponent : MonoBehaviour {
	public enum AvatorType
	{
		Circle,
		Square
	}

    /// <summary>
    /// Defaults to Circle, the first enum value, unless set in the inspector or by Shade.
    /// </summary>
    public AvatorType Type;
    UITexture AvatorTexture;
    UISprite AvatorSprite;
    UnityEngine.Material AvatorMat;
    public int AvatorId;
    AvatorType AppliedType;
	string SquarePre = "Frame_";
	string CirclePre = "Circle_";
	int WIDTH = 167;
	int HEIGHT = 186;
	int BackWidth = 94;
	int BackHeight = 94;
	int FrameOffset = 4;
	/// <summary>
	/// If not assigned, SetAvatorId looks it up among the parent's children.
	/// </summary>
	public GameObject BackFrame;


	/// <summary>
	/// Built together by InitConfig; a null CircleCoordConfig marks both as not yet built.
	/// </summary>
	Dictionary<int, int> SquareCoordConfig;
	Dictionary<int, int> CircleCoordConfig;
	// Use this for initialization
	void Start ()
    {
       // Removed at once so that only the UISprite added later draws the portrait.
       AvatorTexture = gameObject.GetComponent<UITexture>();

		if (AvatorTexture != null)
        {
			DestroyImmediate(AvatorTexture);
        }
	}

	/// <summary>
	/// Keys are input ids and values are sprite ids; Dictionary.Add throws on a repeated key, so
	/// each key appears once per table.
	/// </summary>
	void InitConfig()
	{		
		SquareCoordConfig = new Dictionary<int, int>();
		CircleCoordConfig = new Dictionary<int, int>();
		SquareCoordConfig.Add(5507, 5573);
		SquareCoordConfig.Add(5508, 5574);
		SquareCoordConfig.Add(5509, 5575);
		SquareCoordConfig.Add(5510, 5576);
		SquareCoordConfig.Add(5511, 5577);
		SquareCoordConfig.Add(5512, 5578);
		SquareCoordConfig.Add(5513, 5579);
		SquareCoordConfig.Add(5514, 5580);
		SquareCoordConfig.Add(5515, 5581);
		SquareCoordConfig.Add(5516, 5582);
		SquareCoordConfig.Add(5517, 5583);
		SquareCoordConfig.Add(5518, 5584);
		SquareCoordConfig.Add(5519, 5585);
		SquareCoordConfig.Add(5520, 5586);
		SquareCoordConfig.Add(5521, 5587);
		SquareCoordConfig.Add(5522, 5588);
		SquareCoordConfig.Add(5523, 5589);
		SquareCoordConfig.Add(5524, 5590);
		SquareCoordConfig.Add(5525, 5591);
		SquareCoordConfig.Add(5526, 5592);
		SquareCoordConfig.Add(5527, 5593);
		SquareCoordConfig.Add(5528, 5594);
		SquareCoordConfig.Add(5529, 5595);
		SquareCoordConfig.Add(5530, 5596);
		SquareCoordConfig.Add(5531, 5597);
		SquareCoordConfig.Add(5532, 5598);
		SquareCoordConfig.Add(5533, 5599);
		SquareCoordConfig.Add(5534, 5600);
		SquareCoordConfig.Add(5535, 5601);
		SquareCoordConfig.Add(5536, 5602);
		SquareCoordConfig.Add(5537, 5603);
		SquareCoordConfig.Add(5538, 5604);
		SquareCoordConfig.Add(5539, 5605);
		SquareCoordConfig.Add(5544, 5642);
		SquareCoordConfig.Add(5547, 5650);

		CircleCoordConfig.Add(5507, 5545);
		CircleCoordConfig.Add(5508, 5546);
		CircleCoordConfig.Add(5509, 5547);
		CircleCoordConfig.Add(5510, 5556);
		CircleCoordConfig.Add(5511, 5548);
		CircleCoordConfig.Add(5512, 5549);
		CircleCoordConfig.Add(5513, 5544);
		CircleCoordConfig.Add(5514, 5551);
		CircleCoordConfig.Add(5515, 5552);
		CircleCoordConfig.Add(5516, 5553);
		CircleCoordConfig.Add(5517, 5554);
		CircleCoordConfig.Add(5518, 5555);
		CircleCoordConfig.Add(5519, 5557);
		CircleCoordConfig.Add(5520, 5558);
		CircleCoordConfig.Add(5521, 5559);
		CircleCoordConfig.Add(5522, 5560);
		CircleCoordConfig.Add(5523, 5540);
		CircleCoordConfig.Add(5524, 5561);
		CircleCoordConfig.Add(5525, 5541);
		CircleCoordConfig.Add(5526, 5562);
		CircleCoordConfig.Add(5527, 5563);
		CircleCoordConfig.Add(5528, 5564);
		CircleCoordConfig.Add(5529, 5565);
		CircleCoordConfig.Add(5530, 5566);
		CircleCoordConfig.Add(5531, 5567);
		CircleCoordConfig.Add(5532, 5550);
		CircleCoordConfig.Add(5533, 5568);
		CircleCoordConfig.Add(5534, 5569);
		CircleCoordConfig.Add(5535, 5542);
		CircleCoordConfig.Add(5536, 5570);
		CircleCoordConfig.Add(5537, 5571);
		CircleCoordConfig.Add(5538, 5543);
		CircleCoordConfig.Add(5539, 5572);
		CircleCoordConfig.Add(2241, 2241);
		CircleCoordConfig.Add(5643, 5641);
		CircleCoordConfig.Add(5644, 5642);
		CircleCoordConfig.Add(5647, 5650);
	}

	// Update is called once per frame
	void Update ()
    {
	
	}

	public void SetAvatorId(int _AvatorId,int Shade = -1)
    {   



		// 0 picks Circle and 1 picks Square; any other value, including the default -1, keeps the
		// current Type.
		if (Shade == 0)
		{
			Type = AvatorType.Circle;
		}
		else if (Shade == 1)
		{
			Type = AvatorType.Square;
		}

		if (BackFrame == null)
		{
			// transform.parent must exist; "Sprite_Border" is tried before "Sprite_Border0".
			Transform Tran = transform.parent.FindChild("Sprite_Border");
			if (Tran == null)
			{
				Tran = transform.parent.FindChild("Sprite_Border0");
			}
			
			if (Tran != null)
			{
				BackFrame = Tran.gameObject;
			}
		}
		
		if (BackFrame == null)
		{
			// Without a frame nothing changes and no sprite is set.
			return ;
		}
		
		// A repeat call with the same id and the same Type returns here, so the sprite keeps its
		// name and position.
		if (AvatorId == _AvatorId && AvatorSprite != null && AppliedType == Type)
		{
			return ;
		}
			
		if (CircleCoordConfig == null)
		{
			InitConfig();
		}
		
		AvatorId = _AvatorId;
		AppliedType = Type;
		// Returns the existing UISprite or adds one.
		AvatorSprite = NGUITools.AddMissingComponent<UISprite>(gameObject);
		
		if (AvatorSprite == null)
		{
			AvatorSprite = gameObject.GetComponent<UISprite>();
		}
		
		// Cleared first so that no old name stays if the lookup below ends early.
		AvatorSprite.spriteName = string.Empty;
		
		if (Type == AvatorType.Circle)
		{
			// Lookup order: an id that is already a table value is used as is, a key maps to its
			// value, and any other id is used as is. In circle mode 5507 gives "5545", 5545 gives
			// "5545" and an unlisted 1234 gives "1234".
			if (CircleCoordConfig.ContainsValue(AvatorId)) {
				AvatorSprite.spriteName = AvatorId.ToString ();
			} else if (CircleCoordConfig.ContainsKey(AvatorId)) {
				AvatorSprite.spriteName = CircleCoordConfig [AvatorId].ToString();
			} else {
				AvatorSprite.spriteName = AvatorId.ToString();
			}
			
			// Offsets from the frame's local position: -3, +28 for Circle here, and -2, 0 for
			// Square below.
			transform.localPosition = new Vector3(BackFrame.transform.localPosition.x - 3, BackFrame.transform.localPosition.y + 28, 0);
		}
		else
		{
			if (SquareCoordConfig.ContainsValue(AvatorId)) {
				AvatorSprite.spriteName = AvatorId.ToString ();	
			} else if (SquareCoordConfig.ContainsKey(AvatorId)) {
				AvatorSprite.spriteName = SquareCoordConfig [AvatorId].ToString();
			} else {
				AvatorSprite.spriteName = AvatorId.ToString();
			}
			transform.localPosition = new Vector3(BackFrame.transform.localPosition.x - 2, BackFrame.transform.localPosition.y, 0);
		}
		
		// BackFrame must carry a UISprite; one depth above it draws the portrait over the frame,
		// and MakePixelPerfect sizes the sprite to its native pixels.
		AvatorSprite.depth = BackFrame.GetComponent<UISprite>().depth + 1;
		AvatorSprite.MakePixelPerfect();

    } 

}
