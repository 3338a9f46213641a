/*
 * Starts an additive async load of the "Main" level and mirrors its progress on a scroll bar and a
 * percent label each frame. Half a second after loading ends, it destroys the self object.
 */
using UnityEngine;
using System.Collections;

public class TestLoading : MonoBehaviour {
    public GameObject self;
    public UIScrollBar scrollBar;
    public UILabel label;

    private AsyncOperation asyn;
    void Start()
    {
        asyn = Application.LoadLevelAdditiveAsync("Main");
    }

    void Update()
    {
        if (asyn != null && !asyn.isDone)
        {
            scrollBar.barSize = asyn.progress;
        }
        else
        {
            scrollBar.barSize = 1.0f;
            StartCoroutine("wait");
        }

        // The percent is truncated, so a bar size of 0.899 shows as 89%.
        int value = (int)(scrollBar.barSize * 100);
        label.text = value + "%";
    }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(0.5f);
        Destroy(self);
    }
}
