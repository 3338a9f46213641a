/*
 * Fills a red slider over lifeTime minus offsetTime, keeps the bar for offsetTime more, and then
 * calls PrefabDisappear. For example, lifeTime 3 with offset 0.5 fills in 2.5 s and removes the
 * bar at 3 s. breakBar stops the fill where it is and jumps the timer to the full mark, leaving
 * only the offset wait.
 */
using UnityEngine;

public class ShowBar : BattleUIEffect
{
    private UISlider sld;
    private UISprite sp;
    private float passTime;
    private float maxTime;
    private float offsetTime;
    private bool isPause;
    private bool isGo;
    private bool isBreak;
    private bool isComplete;
    private bool isBreakStart;
    private bool isCompleteStart;

    public void initShowBar(float lifeTime, float _offsetTime)
    {
        isGo = false;

        sld.value = 0;
        sp.color = new Color(1, 0, 0);
        offsetTime = _offsetTime;
        maxTime = lifeTime - offsetTime;
        isPause = false;
        isBreak = false;
        isComplete = false;
        isBreakStart = false;
        isCompleteStart = false;
        isGo = true;
    }
    public void breakBar()
    {
        isBreak = true;
    }
    public void SetPause(int pause)
    {
        // Any non-zero value pauses, and a pause only holds while the bar is still filling.
        isPause = pause == 0 ? false : true;
    }

    // Use this for initialization
    void Awake()
    {
        Transform transRoot = transform;
        sld = transRoot.GetComponent<UISlider>();
        // Expects a child named Sprite_Bar.
        sp = transRoot.FindChild("Sprite_Bar").GetComponent<UISprite>();
    }
    // Update is called once per frame
    void Update()
    {
        if (!isGo) return;
        if (isPause && !isBreak && !isComplete) return;

        passTime += Time.deltaTime;

        if (!isBreak && !isComplete)
        {
            sld.value = (passTime) / maxTime;

            // Once the value passes 0.99 the slider stops updating, and only the offset wait
            // remains.
            if (sld.value > 0.99f)
            {
                isComplete = true;
            }
        }
        else
        {
            if (isBreak && !isBreakStart)
            {
                passTime = maxTime;
                isBreakStart = true;
            }
        }

        if (passTime > maxTime + offsetTime)
        {
            PrefabDisappear();
        }
    }
}
