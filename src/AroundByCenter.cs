/*
 * Turns a ring of ball objects about a centre on the vertical axis, one fixed step per request.
 * Init places the first three balls 120 degrees apart around the centre, sets the step to 360
 * divided by the ball count and wraps a Lua function as CallBack. PlayRotation or PlayToBall
 * starts a step. Update then turns the balls at AngleSpeed and re-sorts them by z every frame, so
 * DepthList hands out sprite depths until the step ends.
 */
using UnityEngine;
using System.Collections.Generic;
using LuaInterface;
public class AroundByCenter : MonoBehaviour 
{
    public List<GameObject> BallList = new List<GameObject>(); 
    /// <summary>
    /// Needs at least as many entries as BallList; entry i goes to the i-th ball in descending z,
    /// so the last entry serves the ball with the smallest z.
    /// </summary>
    public List<int> DepthList = new List<int>(); 

    public GameObject RatoteCenter;
    public float AngleSpeed;
    /// <summary>
    /// Step size: Init uses integer division, so 3 balls give 120 and 7 give 51.
    /// </summary>
    public float NeedRotateAngel;
    public float RotatedAngel;
    public float DampingFactor;     
    public float CircleRadius;
    public bool IsStartRotate;
    /// <summary>
    /// Sign applied to each frame's angle: 1 or -1.
    /// </summary>
    public int CurRotationDir = 1;
    public delegate void TogleBack(GameObject go);
    public TogleBack CallBack;       

	// Use this for initialization
	void Start () 
    {
        
	}
	
	// Update is called once per frame
	void Update () 
    {
        if(RotatedAngel<NeedRotateAngel&&IsStartRotate)
        {
            // The clamp depends only on RotatedAngel, which the loop doesn't change, so every ball
            // turns by the same amount; with need 120, done 115 and a frame angle of 8, each turns
            // 5 and the step ends exactly.
            float RotateAngle = AngleSpeed*Time.deltaTime;
            foreach(GameObject GO in BallList)
            {
                if(RotatedAngel+RotateAngle>NeedRotateAngel)
                {
                    RotateAngle =  NeedRotateAngel - RotatedAngel;                    
                }
                GO.transform.RotateAround(RatoteCenter.transform.position , Vector3.up , RotateAngle * CurRotationDir);
                // Rotating about a point also spins the ball, so its local rotation is reset each
                // frame.
                GO.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));//清楚球对象选择角度
            }

            // Sorting after moving keeps depth order matched to the new z order.
            BallList.Sort(DepthSort);
            
            for (int i = 0, imax = BallList.Count; i < imax; ++i)
            {
                UISprite SpriteCom = BallList[i].GetComponent<UISprite>();
                SpriteCom.depth = DepthList[i];
            }

            RotatedAngel+=RotateAngle;
        }
        else if(IsStartRotate)
        {
            // The finishing frame only resets state and does no rotation.
            RotatedAngel=0;
            IsStartRotate=false;
        }
	}

    /// <summary>
    /// Larger z sorts first.
    /// </summary>
    int DepthSort(GameObject Go1 , GameObject Go2)
    {
        float z1 = Go1.transform.position.z;
        float z2 = Go2.transform.position.z;

        if ( z1 > z2)
        {
            return -1 ;
        }
        else if( z1 < z2)
        {
            return 1 ;
        }
        else
        {
            return 0;
        }  
    }

    /// <summary>
    /// Positions are local, measured from the centre's local position, and only BallList[0] to [2]
    /// are set. With CircleRadius 100: selected (0,0,-100), left (86.6,0,50), right (-86.6,0,50)
    /// from the centre, since cos(±2π/3) is -0.5.
    /// </summary>
    public void Init(LuaFunction Func)
    {
        Vector3 TopPos = RatoteCenter.transform.localPosition;
        Vector3 SelectedPos = new Vector3(TopPos.x,TopPos.y,TopPos.z - CircleRadius);
        Vector3 LeftPos = new Vector3();
        Vector3 RightPos = new Vector3();
        Vector3 RotateOffPos = new Vector3(0, 0, -CircleRadius);

        Vector3 CircularTrueLeft = new Vector3();
        Vector3 CircularTrueRight = new Vector3();

        CircularTrueLeft.z = -CircleRadius*Mathf.Cos(Mathf.PI*2/3);
        CircularTrueLeft.x = Mathf.Sqrt(Mathf.Pow(CircleRadius, 2) - Mathf.Pow(CircularTrueLeft.z , 2));

        CircularTrueRight.z = -CircleRadius*Mathf.Cos(-Mathf.PI*2/3);
        CircularTrueRight.x = - Mathf.Sqrt(Mathf.Pow(CircleRadius, 2) - Mathf.Pow(CircularTrueRight.z , 2));

        LeftPos.x = CircularTrueLeft.x + TopPos.x;
        LeftPos.y = TopPos.y;
        LeftPos.z = CircularTrueLeft.z + TopPos.z;

        RightPos.x = CircularTrueRight.x + TopPos.x;
        RightPos.y = TopPos.y;
        RightPos.z = CircularTrueRight.z + TopPos.z;


        BallList[0].transform.localPosition = SelectedPos;
        BallList[1].transform.localPosition = LeftPos;
        BallList[2].transform.localPosition = RightPos;

        NeedRotateAngel = 360/BallList.Count;
        
        CallBack = delegate(GameObject go) 
        {
            Func.Call(go);
        };        
    }

    public void PlayRotation(int Dir)
    {        
        // A call while a step is still turning is ignored, so every step ends on a slot.
        if(IsStartRotate && RotatedAngel < NeedRotateAngel)
        {
            return;
        }
        RotatedAngel = 0;
        IsStartRotate = true;
        CurRotationDir = Dir;
    }

    public void PlayToBall(string Name)
    {
        // Sorting first makes the last entry the ball with the smallest z, even before any
        // rotation has run.
        BallList.Sort(DepthSort);
        if(BallList[BallList.Count-1].name==Name)
        {
            return;
        }
        foreach (GameObject  GO in BallList)
        {
            if(GO.name == Name)
            {
                // Turns one step in a direction chosen by comparing x with the current last ball;
                // an unknown name does nothing.
                if(BallList[BallList.Count-1].transform.localPosition.x > GO.transform.localPosition.x)
                {
                    PlayRotation(-1);
                }
                else
                {
                    PlayRotation(1);
                }
            }
        }

    }
}
