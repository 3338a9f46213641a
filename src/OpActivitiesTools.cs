/*
 * MonoBehaviour that calls a Lua callback with indices 0 to count-1, one index per frame,
 * restarting when started again.
 */
using UnityEngine;
using System.Collections;
using LuaInterface;

public class OpActivitiesTools : MonoBehaviour
{
	public OpActivitiesTools() { }

	public void StartSetItem(object CallBack, int count)
	{
		// Coroutines cannot start on an inactive GameObject, so it logs and returns.
		if (!this.gameObject.activeSelf)
		{
			Debug.Log("绑定的Game Object不能被隐藏");
			return;
		}
		// Stops any earlier run so two sequences never interleave.
		StopAllCoroutines();
		StartCoroutine(SetAllItem(CallBack, count));
	}

	public IEnumerator SetAllItem(object CallBack, int count)
	{
		for (int index = 0; index < count; index++)
		{
			if (CallBack is LuaFunction)
			{
				(CallBack as LuaFunction).Call(index);
			}

			yield return null;
		}
	}
}
