/*
 * Keeps one shared payment-method data object, built the first time Instance is read and returned
 * on every later read.
 */
using UnityEngine;

public class PayWayModel {
    private static PayWayModel _Instance;
    //Use this for initialization
    public PayWayModel() {
    }

    public static PayWayModel Instance {
        get {
            if (_Instance == null) {
                _Instance = new PayWayModel();
            }
            return _Instance;
        }
    }

    /// <summary>
    /// The body is empty, so calling this changes no state.
    /// </summary>
    public void InitData() {
    }
}
