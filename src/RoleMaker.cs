/*
 * Static factory for draggable role card objects. BindRoleDragConfig stores the prefab name and a
 * setter, which may be a Lua function or a RoleDragSetter. LoadPrefab takes the last cached object
 * or loads the prefab through GameTools.LoadUI, places it under root, and runs the setter before
 * drag.ManualInit.
 */
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;

public class RoleMaker
{
    // 设置拖拽卡牌UI的委托
    public delegate void RoleDragSetter(int slotId, RoleCardInfo role, RoleDragDrop roleDrag);

    // 拉下列对象预缓存
    private static List<RoleDragDrop> cacheRoleDragList = new List<RoleDragDrop>(); 

    private static RoleDragSetter setter;

    private static string prefabPath;
    private static string prefabName;          

    public static void BindRoleDragConfig(string path, string name, object rds)
    {
        prefabPath = path;
        prefabName = name;
        BindDelegate(rds);
    }



	
	// ============ 对象 加载 ￥ 回收 =========

    public static RoleDragDrop LoadPrefab(RoleCardInfo role, Transform root, Vector3 position, int slotId, bool touch)
    {
        GameObject roleObject = null;
        int count = cacheRoleDragList.Count;
        if (count > 0)
        {
            roleObject = cacheRoleDragList[count - 1].gameObject;
            roleObject.SetActive(true);
            cacheRoleDragList.RemoveAt(count - 1);
        }
        else
        {
            roleObject = GameTools.LoadUI(prefabName, false);
        }

        // The prefab must carry a BoxCollider and a RoleDragDrop; touch switches the collider on
        // or off.
        roleObject.GetComponent<BoxCollider>().enabled = touch;

        Transform roleTransform = roleObject.transform;

        // Assigning parent keeps the world transform, so position and scale are reset as local
        // values afterwards.
        roleTransform.parent = root;
        roleTransform.localPosition = position;
        roleTransform.localScale = new Vector3(1f, 1f, 1f);

        RoleDragDrop drag = roleObject.GetComponent<RoleDragDrop>();
        if (setter != null)
        {
            setter(slotId, role, drag);
        }

        drag.ManualInit(role, slotId);
        return drag;
    }

    public static void RecyclePrefab(RoleDragDrop roleDrag)
    {
        UnityEngine.Object.Destroy(roleDrag.gameObject);
    }

    private static void BindDelegate(object rds)
    {
        if (rds is LuaFunction)
        {
            setter = (int slotId, RoleCardInfo role, RoleDragDrop roleDrag) =>
            {
                    (rds as LuaFunction).Call(slotId, role, roleDrag);
            };
        }
        else
        {
            // Anything that is neither a LuaFunction nor a RoleDragSetter leaves setter null, and
            // LoadPrefab then skips it.
            setter = rds as RoleDragSetter;
        }
    }

}
