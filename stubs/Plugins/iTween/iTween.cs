// Stand-in for the iTween tweening component (headless). Its only caller, CPanel.HideTween, looks the component up
// with GetComponent<iTween>() and calls nothing on it, so the component carries no members.
using UnityEngine;

public class iTween : MonoBehaviour
{
}
