/*
 * Stretches the LineRenderer on the same object between two target objects, refreshing both end
 * points every frame. The line starts hidden and is shown 0.3 seconds after Start.
 */
using UnityEngine;
using System.Collections;

public class LightningEffect : MonoBehaviour
{
    LineRenderer LineComponent;

    //目标，用来获取开始点坐标和结束点坐标
    public GameObject StartObject;
    public GameObject EndObject;

    void Start()
    {
        LineComponent = gameObject.GetComponent<LineRenderer>();
        LineComponent.SetVertexCount(2);

        LineComponent.enabled = false;

        StartCoroutine(StartShow());
    }

    void Update()
    {
        // Update only ever hides the line. After either end goes missing or inactive, it stays
        // hidden even if that end comes back.
        if (StartObject && EndObject)
        {
            LineComponent.SetPosition(0, StartObject.transform.position);
            LineComponent.SetPosition(1, EndObject.transform.position);

            if (StartObject == null || !StartObject.activeSelf)
            {
                LineComponent.enabled = false;
            }

            if (EndObject == null || !EndObject.activeSelf)
            {
                LineComponent.enabled = false;
            }
        }
        else
        {
            LineComponent.enabled = false;
        }
    }

    //隔一段时间后显示闪电，equip中有材质初始化的问题（绿叶烟花）
    IEnumerator StartShow()
    {
        yield return new WaitForSeconds(0.3f);

        LineComponent.enabled = true;
    }

    //设置闪电的起止物体
    public void SetTarget(GameObject Start, GameObject End)
    {
        // EffectManager.CheckLineEffect assigns the two fields directly instead of calling this
        // method.
        StartObject = Start;
        EndObject = End;
    }

    //销毁
    void Destroy()
    {
        StartObject = null;
        EndObject = null;
    }
}
