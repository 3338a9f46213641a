/*
 * Holds a position, an angle and a scale for a role model, plus a static setModelParam callback
 * whose arguments carry a slot id, a model name, one such parameter set and the model object.
 * BindDelegate accepts a Lua function, which it wraps in a closure, or a SetModelParam delegate;
 * any other value leaves the callback null. SetParam replaces all three vectors at once, and the
 * getters return copies because Vector3 is a struct.
 */
using UnityEngine;
using LuaInterface;

public class ModelParam
{
	public delegate void SetModelParam(int slotId, string modelName, ModelParam param, GameObject goModel);
	public static SetModelParam setModelParam;

	private Vector3 position;
	private Vector3 angle;
	private Vector3 scale;

	public ModelParam()
    {
	}

	/// <summary>
    /// 脚本初始化委托
    /// </summary>
    public static void BindDelegate(object _param)
    {
        if (_param is LuaFunction)
        {
			ModelParam.setModelParam = (int slotId, string modelName, ModelParam param, GameObject goModel) =>
            {
				(_param as LuaFunction).Call(slotId, modelName, param, goModel);
            };
        }
        else
        {
			ModelParam.setModelParam = _param as SetModelParam;
        }
    }

	public Vector3 GetPosition()
	{
		return this.position;
	}
	
	public Vector3 GetAngle()
	{
		return this.angle;
	}
	
	public Vector3 GetScale()
	{
		return this.scale;
	}
	
	public void SetParam(float posX, float posY, float posZ, float angX, float angY, float angZ, float scaX, float scaY, float scaZ)
    {
        this.position = new Vector3(posX, posY, posZ);
        this.angle = new Vector3(angX, angY, angZ);
        this.scale = new Vector3(scaX, scaY, scaZ);
    }
}
