/*
 * Animates a rolling digit with two sprites: currentPage shows the value and nextPage shows the
 * value that follows. initPage sets the sprite-name base, value, wrap range and step size;
 * startFlip runs the Fliper coroutine for a number of flips, and flipCount raises the target,
 * restarting the coroutine only after a run has ended. Each flip moves both sprites down one
 * height in five steps, parks the old current sprite at nextPos one height above, and swaps the
 * references, so the fields always name the visible sprite and the waiting one.
 */
using UnityEngine;

public class PageUp : MonoBehaviour
{
    public UISprite currentPage;
    public UISprite nextPage;
    private int value;//current
    private int minValue;
    private int maxValue;
    private int width;//current sprite width
    private int height;//current sprite height
    private int delta;
    private int nextCount;
    private int curFlipCount;
    private int maxFlipCount;
    private bool flipEnd;
    private int spriteNameZeroId;
    private const int offsetTimes = 5;
    private Vector3 nextPos;


    public void initPage(int _curValue, int _minValue, int _maxValue, int _width, int _height, int _spriteNameZeroId)
    {
        this.spriteNameZeroId = _spriteNameZeroId;
        // Runs before setRange, using the spriteNameZeroId set just above; the value is not
        // checked against the range.
        this.setValue(_curValue);
        this.setRange(_minValue, _maxValue);
        this.width = _width;
        this.height = _height;
        // Integer division: a height of 32 gives a delta of 6; the last of the five steps takes the
        // remainder, so each sprite moves the full 32.
        this.delta = this.height / offsetTimes;
        this.nextPos = new Vector3(0f, (float)height);
    }

    public void setRange(int _minValue, int _maxValue)
    {
        this.minValue = _minValue;
        this.maxValue = _maxValue;
    }

    public void setValue(int _value)
    {
        this.value = _value;
        this.currentPage.spriteName = (value + spriteNameZeroId).ToString();
    }

    public void startFlip(int _startFlipCount)
    {
        // The counter restarts, so the flip count is measured from this call.
        this.curFlipCount = 0;
        this.maxFlipCount = _startFlipCount;
        this.flipEnd = false;
        StartCoroutine("Fliper");
    }

    /// <summary>
    /// 当前包机制，如果没结束，则继续
    /// </summary>
    /// <param name="_count"></param>
    public void flipCount(int _count)
    {
        this.maxFlipCount = _count;
        // A running loop reads maxFlipCount on every pass, so it picks up the new target by
        // itself: started with 3, a call with 5 during flip 2 carries on to 5. curFlipCount is not
        // reset here, so the target counts from the last startFlip.
        if (this.flipEnd && this.curFlipCount < this.maxFlipCount)
        {
            this.flipEnd = false;
            StartCoroutine("Fliper");
        }
    }

    public System.Collections.IEnumerator Fliper()
    {
        while (curFlipCount < maxFlipCount)
        {
            int flipOnceCount = offsetTimes;
            value++;
            // Wraps past maxValue to minValue, so with a range of 0 to 9 the value after 9 is 0.
            if (value > maxValue)
            {
                value = this.minValue;
            }
            nextPage.spriteName = (value + spriteNameZeroId).ToString();

            // Five steps 0.05 seconds apart, so one flip takes about 0.25 seconds.
            while (flipOnceCount > 0)
            {
                flipOnceCount--;
                Transform curT = this.currentPage.transform;
                Transform nextT = this.nextPage.transform;
                Vector3 curLocPos = curT.localPosition;
                Vector3 nextLocPos = nextT.localPosition;
                int step = flipOnceCount == 0 ? this.height - this.delta * (offsetTimes - 1) : this.delta;
                curLocPos.y -= step;
                nextLocPos.y -= step;
                curT.localPosition = curLocPos;
                nextT.localPosition = nextLocPos;
                if (flipOnceCount == 0)
                {//next变current,current变next
                    // Only the outgoing sprite is snapped, to x 0 and one height up; the incoming
                    // one stays where the steps left it.
                    curT.localPosition = nextPos;
                    UISprite tsp = currentPage;
                    currentPage = nextPage;
                    nextPage = tsp;
                }
                yield return new WaitForSeconds(0.05f);
            }

            this.curFlipCount++;
        }
        // Marks the run as ended, so flipCount may start a new one.
        this.flipEnd = true;
        Debug.Log("curFlipCount:"+curFlipCount+"maxFlipCount:"+ maxFlipCount);
    }
}
