// Stand-in for the engine's scene files: builds the objects of each scene the game loads, with the
// components and the inspector fields the game's code expects, and nothing more. The Player and the
// tests build scenes through this same code.
using System.Collections.Generic;
using System.Reflection;
using Audio;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// Hooks the scene builder into the engine stand-in and loads the first scene.
    /// </summary>
    public static void StartGame()
    {
        UnityEngine.SceneManagement.SceneManager.sceneBuilder = Build;
        UnityEngine.SceneManagement.SceneManager.LoadScene("denglu");
    }

    private static void Build(string name)
    {
        BuildUIRoot();
        if (name == "denglu")
        {
            BuildFirstScene();
        }
        else if (name == "loading")
        {
            new GameObject("LoadingActive").AddComponent<LoadingActive>();
        }
    }

    // Every scene has its UI root with the UI camera under it (found by name: "UIRoot").
    private static void BuildUIRoot()
    {
        GameObject root = new GameObject("UIRoot");
        root.AddComponent<UIRoot>();
        root.AddComponent<UIPanel>();
        GameObject camera = new GameObject("Camera");
        camera.transform.parent = root.transform;
        camera.AddComponent<Camera>();
        camera.AddComponent<UICamera>();
    }

    // The login scene: GameComponents with GameApp and its fade mask, the upgrade tips.
    private static void BuildFirstScene()
    {
        GameObject tipsObject = new GameObject("UpgradeTips");
        UpgradeTips tips = tipsObject.AddComponent<UpgradeTips>();
        tips.m_LoadingSpine = Child(tipsObject, "LoadingSpine");
        tips.m_Text = Child(tipsObject, "Text").AddComponent<UILabel>();
        tips.m_bg = Child(tipsObject, "bg").AddComponent<UITexture>();

        GameObject app = new GameObject("GameComponents");
        GameObject mask = Child(app, "FadeMask");
        mask.AddComponent<UITexture>();
        FadeEffect fade = mask.AddComponent<FadeEffect>();
        app.AddComponent<GameApp>().m_FadeMask = fade;

        // The sound manager with its channels, as the inspector sets them (it stays across scenes).
        if (AudioManager.Instance == null)
        {
            GameObject sound = new GameObject("AudioManager");
            sound.SetActive(false);
            AudioManager manager = sound.AddComponent<AudioManager>();
            Inspector(manager, "_dontDestroyOnLoad", true);
            Inspector(manager, "_customVolumes", new List<CustomVolume>
            {
                Channel("CHANNEL_SKILL", 16), Channel("CHANNEL_UI", 3), Channel("CHANNEL_BACKGROUND", 1),
            });
            sound.SetActive(true);
        }
    }

    private static CustomVolume Channel(string name, int size)
    {
        CustomVolume channel = new CustomVolume();
        channel.ChannelName = name;
        channel.MaxSoundSize = size;
        return channel;
    }

    // Sets a serialized field the way the engine's inspector does, private ones included.
    private static void Inspector(object component, string field, object value)
    {
        component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, value);
    }

    private static GameObject Child(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go;
    }
}
