/*
 * Places UI effect objects taken from PoolTool under a parent, and returns them to the pool.
 * PrefabAppear parents the spawned transform, resets its scale, and sets its local position when
 * worldCoord is 0 or its world position otherwise. PrefabDisappear hands this component's
 * transform back through DespawnUI.
 */
using UnityEngine;


public class BattleUIEffect : MonoBehaviour
{
    public BattleUIEffect() {
    }
    public static GameObject PrefabAppear(float posX, float posY, float posZ, string name, GameObject goParent, int worldCoord, int count = 10)
    {
		Transform st = PoolTool.SpawnUI(name, count);
        st.parent = goParent.transform;
        st.localScale = new Vector3(1f, 1f, 1f);
        if (worldCoord == 0)
        {
            st.localPosition = new Vector3(posX, posY, posZ);
        }
        else
        {
            st.position = new Vector3(posX, posY, posZ);
        }

        return st.gameObject;
    }

    public void PrefabDisappear()
    {
        PoolTool.DespawnUI(transform);
    }

    void Start()
    {
    }
}
