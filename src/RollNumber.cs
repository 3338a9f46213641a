/*
 * Shows a combo hit counter as a row of digit columns. Each column has a current and a next sprite
 * stacked one rollHeight apart. A changing digit scrolls down half a height per step, and the
 * pages swap once the next page is in place. A running damage total is pushed to ShowValue
 * alongside the count. initRolls sets up the columns, RestartRoll begins a new combo at one hit,
 * and RollCount records each hit's damage and extends the target count. Update then calls Roller2,
 * waiting deltaStandTime before even steps and deltaMoveTime before odd ones.
 */
using UnityEngine;

public class RollNumber : MonoBehaviour
{
    private const int offsetTimes = 2;
    /// <summary>
    /// One digit column: two sprites stacked rollHeight apart, plus the digit the column currently
    /// shows, which is -1 before it has one.
    /// </summary>
    public class Roll
    {
        public Transform root;
        public UISprite curPage;
        public UISprite nextPage;
        public int value;
    }

    public Transform[] numberList;

    private Roll[] rollList;
    private int[] digitals;
    private int rollSize;
    private int endNumId;

    private int rollWidth;
    private int rollHeight;
    private int minNumber;
    private int maxNumber;
    private int rollDelta;
    private int spriteNameZeroId;
    private float deltaMoveTime = 0.002f;

    private Vector3 curPos;
    private Vector3 nextPos;

    /// <summary>
    /// Damage per hit, indexed by hit number minus one; RollCount grows it on demand.
    /// </summary>
    private int[] mDamageList = new int[200];

    public int curRollCount;
    private int maxRollCount;

    private bool RollStart;

    private int maxRealCount;
    private int curRealCount;
    private float prevTime;
    private float deltaTime;
    private float deltaStandTime;

    private ShowValue mVal;

    private int totleDamage;

    /// <summary>
    /// Needs at least one column in numberList and a ShowValue on this object. Each column's first
    /// two child sprites become its pages, current at y 0 and next at y rollHeight. rollDelta is
    /// half the height, so changing a digit takes two moves.
    /// </summary>
    public void initRolls(int _minNumber, int _maxNumber, int _width, int _height, int _spriteNameZeroId)
    {
        rollSize = numberList.Length;
        if (rollSize < 1)
        {
            Debug.LogError("none of \"Scroll View\" in RollNumber(" + gameObject.name + ").");
            return;
        }

        mVal = gameObject.GetComponent<ShowValue>();
        mVal.initShowValue(0, -45f, 60f);

        rollList = new Roll[rollSize];

        minNumber = _minNumber;
        maxNumber = _maxNumber;
        rollWidth = _width;
        rollHeight = _height;
        rollDelta = rollHeight / 2;
        spriteNameZeroId = _spriteNameZeroId;

        curPos = new Vector3(0f, 0f);
        nextPos = new Vector3(0f, rollHeight);

        for (int i = 0; i < rollSize; ++i)
        {
            rollList[i] = new Roll();
            rollList[i].root = numberList[i];
            UISprite[] pageList = numberList[i].GetComponentsInChildren<UISprite>();
            if (pageList.Length < 2)
            {
                Debug.LogError("less UISprite in Scroll View(" + numberList[i].name + ").");
                return;
            }
            rollList[i].curPage = pageList[0];
            rollList[i].nextPage = pageList[1];
            rollList[i].value = -1;

            Transform transCur = pageList[0].transform;
            transCur.localPosition = curPos;
            Transform transNext = pageList[1].transform;
            transNext.localPosition = nextPos;
        }

        // Shows a count of 0 on the current pages.
        setValue(0, 0, 1);

        mDamageList[0] = 0;
    }

    /// <summary>
    /// Shows one hit with _damage at once and primes one step pair. That pair adds mDamageList[0]
    /// into the emptied total, and since the count stays at 1, no column moves.
    /// </summary>
    public void RestartRoll(int _damage)
    {
        totleDamage = 0;
        mDamageList[0] = _damage;
        setValue(1, _damage, 1);
        setRealCount(true);
        RollStart = true;
        deltaTime = 0.05f;
    }
    /// <summary>
    /// _count is the 1-based hit number and must be at least 1. A count beyond the array grows it
    /// to the larger of _count and double its length, so 201 into 200 slots gives 400. The standing
    /// pause comes from the total count: count 5 gives 5 * 0.1 - 0.008 = 0.492, capped to 0.1 s;
    /// count 100 gives 5 * 0.005 - 0.008 = 0.017 s.
    /// </summary>
    public void RollCount(int _count, int _damage)
    {
        if (_count > mDamageList.Length)
        {
            System.Array.Resize(ref mDamageList, Mathf.Max(_count, mDamageList.Length * 2));
        }
        mDamageList[_count - 1] = _damage;
        maxRollCount = _count;
        
        if(curRollCount < maxRollCount)
        {
            setRealCount(false);
            RollStart = true;
            deltaTime = 1f / maxRealCount;
            deltaStandTime = deltaTime * 5f - deltaMoveTime * 4;
            deltaStandTime = deltaStandTime > 0.1f ? 0.1f : deltaStandTime;
            deltaTime = deltaMoveTime;
        }
    }

    /// <summary>
    /// Writes _hits right-aligned: digits other than -1 fill columns from the rightmost leftwards,
    /// and the columns left over are hidden on the same page. With _current 1 it writes the current
    /// pages and records each column's value. Otherwise it writes only the next pages and leaves
    /// value for Roller2's swap. A sprite's name is spriteNameZeroId plus the digit, so zero id 100
    /// and digit 7 give "107".
    /// </summary>
    public void setValue(int _hits, int _damage, int _current)
    {
        mVal.setValue(_damage);

        UISprite curUiSprite = null;
        digitals = UITools.getDigital(_hits, rollSize);
        int offset = rollSize - 1;

        for (int i = rollSize - 1; i > -1; --i)
        {
            if (digitals[i] != -1)
            {
                if (_current == 1)
                {
                    // current page
                    curUiSprite = rollList[offset].curPage;
                    rollList[offset].value = digitals[i];
                }
                else
                {
                    // next page
                    curUiSprite = rollList[offset].nextPage;
                }

                curUiSprite.enabled = true;

                // sprite name
                curUiSprite.spriteName = (spriteNameZeroId + digitals[i]).ToString();

                --offset;
            }
        }//~ set valid page printer

        // The index of the last column without a digit, or -1 when every column has one.
        endNumId = offset;
        for (; offset > -1; --offset)
        {
            if (_current == 1)
            {
                // current page
                curUiSprite = rollList[offset].curPage;
            }
            else
            {
                // next page
                curUiSprite = rollList[offset].nextPage;
            }

            curUiSprite.enabled = false;
        }

    }

    /// <summary>
    /// Each hit takes two calls. The even step adds this hit's damage to the total and draws the
    /// next count on the next pages. Both steps move each column whose digit changes down by half a
    /// height, which carries the next page from rollHeight to 0. The odd step swaps the pages and
    /// counts the hit as done. Going from 9 to 10 hits with three columns, endNumId becomes 0, so
    /// only columns 1 and 2 are checked.
    /// </summary>
    public void Roller2()
    {
        if (curRealCount >= maxRealCount)
        {
            RollStart = false;
            return;
        }

        if (curRealCount % 2 == 0)
        {
            totleDamage += mDamageList[curRollCount];
            setValue(curRollCount + 1, totleDamage, 0);
        }

        for (int i = rollSize - 1; i > endNumId; --i)
        {
            RollNumber.Roll roll = rollList[i];
            // A column whose shown digit already matches stays still on both steps.
            if (roll.value == digitals[i - endNumId - 1])
            {
                continue;
            }

            Transform curTrans = roll.curPage.transform;
            Transform nextTrans = roll.nextPage.transform;

            Vector3 curPos = curTrans.localPosition;
            Vector3 nextPos = nextTrans.localPosition;

            curPos.y -= rollDelta;
            nextPos.y -= rollDelta;

            curTrans.localPosition = curPos;
            nextTrans.localPosition = nextPos;
        }

        int offSize = 1;
        if(curRealCount%2 == offSize)
        {
            int numId = rollSize - 1;
            for (; numId > endNumId; --numId)
            {
                 RollNumber.Roll roll = rollList[numId];
                 int number = digitals[numId - endNumId - 1];
                 if (roll.value == number)
                 {
                     continue;
                 }

                 roll.value = number;
                 // Here curPos and nextPos are the fields, the resting positions. The old current
                 // page, now a full height below, goes back on top, and the shown page sits at 0
                 // before the references swap.
                 roll.curPage.transform.localPosition = nextPos;
                 roll.nextPage.transform.localPosition = curPos;

                 UISprite tmp = roll.curPage;
                 roll.curPage = roll.nextPage;
                 roll.nextPage = tmp;
            }

            ++curRollCount;
        }
        ++curRealCount;
     
    }

    /// <summary>
    /// Two Roller2 steps per hit, so maxRealCount is twice the target count; a reset starts a fresh
    /// one-hit run.
    /// </summary>
    public void setRealCount(bool _reset)
    {
        if (_reset)
        {
            curRollCount = 0;
            maxRollCount = 1;
            curRealCount = 0;
        }

        maxRealCount = 2 * maxRollCount;
    }
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Even steps, which start a new hit, wait deltaStandTime since the previous step; odd
        // steps finish the scroll after deltaMoveTime. Roller2 clears RollStart once every step is
        // done.
        if (curRealCount % 2 == 0)
        {
            if (RollStart && Time.time - prevTime > deltaStandTime)
            {
                Roller2();
                prevTime = Time.time;
            }
        }
        else if (RollStart && Time.time - prevTime > deltaMoveTime)
        {
            Roller2();
            prevTime = Time.time;
        }
    }
}
