/*
 * The native SDK's Android bridge (calls into the game's Java activity). There is no Android activity on
 * this desktop: a call is logged and does nothing, except a payment ("Pay..."), which is answered at
 * once through the game's callback path (GameApp.Android_PayCallback) as not paid.
 */
using UnityEngine;

public static class AndroidBridge
{
    public const string UNPAID = "fail";

    public static void Call(string method, params object[] args)
    {
        Debug.Log("AndroidBridge." + method + "(" + (args == null ? "" : string.Join(", ", args)) + "): no Android activity");
        if (method != null && method.StartsWith("Pay"))
        {
            SDKManager.GetInstance().SendToGame("Android_PayCallback", UNPAID);
        }
    }
}
