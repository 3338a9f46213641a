/*
 * Lazily creates one shared instance whose two login methods each forward a "Login" call to
 * AndroidBridge, differing only in the integer passed.
 */
using UnityEngine;

public class TencentLoginModel
{
	private static TencentLoginModel _Instance;

	public static TencentLoginModel Instance
	{
		get
		{
			if (_Instance == null)
			{
				_Instance = new TencentLoginModel();
			}
			return _Instance;
		}
	}

	public TencentLoginModel()
	{
	}

	public void InitData()
	{

	}

	public void LoginByQQ()
	{
		AndroidBridge.Call("Login", 0);
	}

    public void LoginByWX()
    {
        AndroidBridge.Call("Login", 1);
    }
}
