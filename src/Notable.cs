/*
 * A ticker for a Lua-bound UILabel. SetValue stores the text and arms a countdown, and each frame
 * Update lowers ChangeTime and calls showNotable. Text longer than length scrolls by one character
 * every playTime seconds. Once the text fits, it stays until the countdown reaches zero, when the
 * label is cleared and the Lua method named by callBack runs.
 */
using UnityEngine;

public class Notable : MonoBehaviour {
    public string notice;

    public float time = 3f;
    public float playTime = 0.2f;
    public float OncePlayTime = 1f;
    private float ChangeTime = 3f;
    private float CompareTime;
    public int length = 45;
    public UILabel label;
    public BaseLua baseLua;

    public string callBack = "NotableFinish";
    private int if_start = 0;

    public void SetValue(string noticeText)
    {
        notice = noticeText;
        ChangeTime = time;
        CompareTime = ChangeTime;
        if_start = 1;
    }

    public bool MoreThanLength() {
        if (notice != null && notice != string.Empty)
        {
            return true;
        }
        
        return false;
    }

    public bool OneSentence() {
        if (MoreThanLength())
        {
            if (notice.Length <= length)
            {
                return true;
            }
            return false; 
        }
        return false;
    }

    /// <summary>
    /// When the notice is at least length characters long, the first length characters are shown
    /// and one character is dropped from the front, so "abcdef" with length 4 shows abcd and leaves
    /// bcdef. Shorter text is shown whole.
    /// </summary>
    public string WordMove()
    {
        string shownText = null;
        if (MoreThanLength())
        {
            if (notice.Length >= length)
            {
                shownText = notice.Substring(0, length);
                notice = notice.Substring(1,notice.Length-1);
            }
            else {
                shownText = notice.Substring(0, notice.Length);
            }
        }

        return shownText;
    }

	// Use this for initialization
	void Start () {
        ChangeTime = time;
        label.text = WordMove();
	}
	
	// Update is called once per frame
	void Update () {
        if (if_start == 1)
        {
            ChangeTime = ChangeTime - Time.deltaTime;
            showNotable();
        }
	}

    public void stop_IfStart(int flag)
    {
        if_start = flag;
    }

    public void showNotable()
    {
        if (OneSentence())
        {
            // Text that fits is redrawn only once ChangeTime has dropped to OncePlayTime.
            if (ChangeTime <= OncePlayTime)
            {
                if (ChangeTime <= 0)
                {
                    notice = null;
                    if (callBack != null)
                    {
                        label.text = string.Empty;
                        baseLua.CallMethod(null, callBack);
                    }

                }
                else
                {
                    label.text = WordMove();
                }
            }
        }
        else
        {
            if (notice != null && notice != string.Empty)
            {
                // CompareTime steps down by playTime on each shift and the call recurses, so a
                // long frame performs every shift that is due.
                if (ChangeTime <= CompareTime) {
                    CompareTime = CompareTime - playTime;
                    label.text = WordMove();
                    showNotable();
                }
            }
        }
    }
}
