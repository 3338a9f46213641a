/*
 * Keeps one shared social data object, built the first time Instance is read and returned on every
 * later read.
 */
using UnityEngine;

public class SocialModel {
    private static SocialModel _Instance;
    // Use this for initialization
    public SocialModel() {
    }

    public static SocialModel Instance {
        get {
            if (_Instance == null) {
                // Runs only while _Instance is still null.
                _Instance = new SocialModel();
            }
            return _Instance;
        }
    }

    public void InitData() {
    }
}
