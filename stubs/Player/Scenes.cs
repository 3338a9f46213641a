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

    /// <summary>
    /// The battle scene's name: SceneManager.gotoScene with any name but the login, loading and main scenes runs the
    /// battle preload, then loads the scene of that name (the stage battle's Lua asks for this one).
    /// </summary>
    public const string BattleSceneName = "zhandou";

    private static void Build(string name)
    {
        GameObject uiRoot = BuildUIRoot();
        if (name == "denglu")
        {
            BuildFirstScene(uiRoot);
        }
        else if (name == "loading")
        {
            new GameObject("LoadingActive").AddComponent<LoadingActive>();
        }
        else if (name == BattleSceneName)
        {
            BuildBattleScene(uiRoot);
        }
    }

    // Every scene has its UI root with the UI camera under it (found by name: "UIRoot").
    private static GameObject BuildUIRoot()
    {
        GameObject root = new GameObject("UIRoot");
        root.AddComponent<UIRoot>();
        root.AddComponent<UIPanel>();
        GameObject camera = new GameObject("Camera");
        camera.transform.parent = root.transform;
        camera.AddComponent<Camera>();
        camera.AddComponent<UICamera>();
        return root;
    }

    // The battle scene: BattleApp with its cameras, the curtain mask, the nine position points and the stage 1001
    // tutorial controller; the background the stage's texture goes on; the two pools; the spine player and the two
    // managers that apply hurt and cure. The field is x -1.8..1.8, z -4..-1.5 (BattleApp.MovingLimit); the heroes face +x.
    private static void BuildBattleScene(GameObject uiRoot)
    {
        GameObject app = new GameObject("BattleApp");
        app.SetActive(false);
        BattleApp battle = app.AddComponent<BattleApp>();

        GameObject main = new GameObject("Main Camera");
        main.tag = "MainCamera";
        main.transform.position = new Vector3(0f, 4f, -9f);
        main.transform.rotation = Quaternion.Euler(25f, 0f, 0f);
        battle.m_MainCamera = main.AddComponent<Camera>();
        GameObject mask = Child(main, "Mask");
        mask.transform.localPosition = new Vector3(0f, 0f, 1f);
        mask.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Unlit/Transparent Colored"));
        battle.m_Mask = mask.transform;
        GameObject sub = Child(main, "SubCamera");
        battle.m_SubCamera = sub.AddComponent<Camera>();
        sub.SetActive(false);
        battle.m_UiCamera = uiRoot.GetComponentInChildren<Camera>();
        battle.m_rootUI = uiRoot.transform;

        // 1..9: three columns (left, middle, right), each of three rows from back to front
        GameObject points = Child(app, "Points");
        for (int i = 0; i < 9; i++)
        {
            GameObject point = Child(points, (i + 1).ToString());
            point.transform.position = new Vector3(-1.5f + 1.5f * (i / 3), 0f, -2f - 0.75f * (i % 3));
            point.AddComponent<PositionPoint>();
        }
        battle.m_PointsTran = points.transform;

        GameObject tutorial = Child(app, "TutorialController");
        tutorial.SetActive(false);
        tutorial.AddComponent<BattleTutorialController>().driveDatas = new List<DriveData>
        {
            Drive(BattleEventType.Timing, 1009, 1), Drive(BattleEventType.EngFull, 1001, 2),
        };
        battle.m_TutorialController = tutorial;

        GameObject background = new GameObject("Background");
        background.transform.position = new Vector3(0f, 0f, 0f);
        background.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Diffuse"));

        new GameObject("UiPool").AddComponent<PathologicalGames.SpawnPool>();
        new GameObject("GameObjectPool").AddComponent<PathologicalGames.SpawnPool>();
        new GameObject("SpinePlayManager").AddComponent<SpinePlayManager>();
        GameObject managers = new GameObject("BattleManagers");
        managers.AddComponent<BattleInfoManager>();
        managers.AddComponent<BattleHurtLogicManager>();
        app.SetActive(true);
    }

    private static DriveData Drive(BattleEventType type, int targetId, int stepGroupId)
    {
        DriveData data = new DriveData();
        data.type = type;
        data.targetId = targetId;
        data.stepGroupId = stepGroupId;
        return data;
    }

    // The login scene: GameComponents with GameApp, its fade mask (a full-screen widget under the UI root, so it
    // outlives a second GameComponents that destroys itself on relogin), the upgrade tips (their own panel), the
    // sound manager.
    private static void BuildFirstScene(GameObject root)
    {
        GameObject tipsObject = new GameObject("UpgradeTips");
        tipsObject.AddComponent<UIPanel>();
        UpgradeTips tips = tipsObject.AddComponent<UpgradeTips>();
        tips.m_LoadingSpine = Child(tipsObject, "LoadingSpine");
        tips.m_Text = Child(tipsObject, "Text").AddComponent<UILabel>();
        tips.m_bg = Child(tipsObject, "bg").AddComponent<UITexture>();

        GameObject app = new GameObject("GameComponents");
        GameObject mask = Child(root, "FadeMask");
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
