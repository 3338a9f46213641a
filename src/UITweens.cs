/*
 * Deactivates the GameObject it sits on whenever OnFinished is invoked.
 */
using UnityEngine;

public class UITweens : MonoBehaviour
{	
    public void OnFinished()
    {
        this.gameObject.SetActive(false);
    }
}
