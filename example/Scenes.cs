/*
 * Builds each scene in code as a callback registered with the engine under its level name, so
 * Register must run before any load. Register also creates the asset objects that several scenes
 * share: the global controller and one particle system. Those assets are wired into scene fields
 * by the builders. Make and Add create or reuse objects along slash-separated paths. Every object
 * and field a script looks up is therefore present when the engine wakes the built scene. Contact
 * stands in for physics by sending the car's contact message directly.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds the game's scenes in code, as the engine would load them, with the objects and fields
/// that their scripts wire or look up, and registers them and the prefabs with the engine stand-in.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// An asset that UI_Loading receives as its prefab for the global controller.
    /// </summary>
    static GameObject _GlobalController;
    /// <summary>
    /// One particle system, handed to the select screen and to every car in the race.
    /// </summary>
    static ParticleSystem _Particle;

    public static void Register()
    {
        _GlobalController = Engine.Asset("GameGlobalController");
        AudioController audio = _GlobalController.AddComponent<AudioController>();
        // Each public AudioClip field gets a clip named after the field, set before the asset is
        // ever woken, because Awake copies _Music into the music source.
        foreach (var field in typeof(AudioController).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
        {
            field.SetValue(audio, new AudioClip { name = field.Name });
        }
        _GlobalController.AddComponent<DataGame>();

        _Particle = Engine.Asset("Particle").AddComponent<ParticleSystem>();
        _Particle.gameObject.AddComponent<ParticleController>();
        // EnemyCar1 to EnemyCar6 are registered under "Enemy/EnemyCarN", the path Resources.Load
        // looks them up by.
        for (int i = 1; i <= 6; i++)
        {
            GameObject enemy = Engine.Asset("EnemyCar" + i);
            enemy.AddComponent<RotateObject>()._IsRotateEnable = true;
            // The enemy's collider sits on a "Car" child tagged "Enemy", the tag a "collide Enemy"
            // command looks for.
            Add<Collider>(enemy.transform, "Car").gameObject.tag = "Enemy";
            Engine.Prefab("Enemy/EnemyCar" + i, enemy);
        }
        for (int i = 1; i <= 5; i++)
        {
            Engine.Prefab("Background/Background" + i, Engine.Asset("Background" + i));
        }
        Engine.Prefab("BrakeMark", Engine.Asset("BrakeMark"));

        // The race level is named "GameScene" but built by Race.
        Engine.Scene("UILoading0", UILoading0);
        Engine.Scene("UILoading", UILoading);
        Engine.Scene("UIMain", UIMain);
        Engine.Scene("UISelect", UISelect);
        Engine.Scene("UILevel", UILevel);
        Engine.Scene("GameScene", Race);
        Engine.Scene("UIResult", UIResult);
        Engine.Scene("UIShop", UIShop);
    }

    static void UILoading0()
    {
        Camera camera = Root("Main Camera").gameObject.AddComponent<Camera>();
        camera.backgroundColor = new Color(1, 1, 1);
        camera.gameObject.AddComponent<UI_Loading0>();
        // Preference gets the camera it sits on.
        camera.gameObject.AddComponent<Preference>().mainCamera = camera;
    }

    static void UILoading()
    {
        Transform camera = Root("Main Camera");
        camera.gameObject.AddComponent<Camera>();
        UI_Loading loading = camera.gameObject.AddComponent<UI_Loading>();
        loading._GameGlobalControllerPrefab = _GlobalController;
        loading._title = Make(camera, "Title");
    }

    static void UIMain()
    {
        Transform root = Root("UI Root");
        UI_Main main = root.gameObject.AddComponent<UI_Main>();
        main._ButtonMusicOn = Make(root, "ButtonMusicOn");
        main._ButtonMusicOff = Make(root, "ButtonMusicOff");
        main._ButtonNoAds = Make(root, "ButtonNoAds");
        main._Background = Add<SpriteRenderer>(root, "Background");
        main._Title = Make(root, "Title");
        foreach (string language in new[] { "English", "French", "German", "Russian", "Portuguese", "Spanish", "Japanese", "Korean" })
        {
            Make(main._Title, language);
        }
    }

    static void UISelect()
    {
        Transform root = Root("UI Root");
        UI_Select select = root.gameObject.AddComponent<UI_Select>();
        // CarList is its own root, not a child of the UI root.
        select._CarList = Root("CarList");
        select._ScrollView = Add<UIScrollView>(root, "ScrollView");
        // Car1 to Car10 and ten grid sprites. Repeated "Grid/..." paths reuse one Grid object
        // under the scroll view.
        for (int i = 1; i <= 10; i++)
        {
            Make(select._CarList, "Car" + i);
            Add<UISprite>(select._ScrollView.transform, "Grid/Sprite" + i);
        }
        select._ButtonStart = Make(root, "ButtonStart");
        select._ButtonSelect = Make(root, "ButtonSelect");
        select._ButtonUnlock = Make(root, "ButtonUnlock");
        // Select and Unlock start hidden, so "show" leaves them out until a script activates them.
        select._ButtonSelect.gameObject.SetActive(false);
        select._ButtonUnlock.gameObject.SetActive(false);
        select._LabelCarValue = Add<UILabel>(select._ButtonUnlock, "LabelCarValue");
        select._LabelGold = Add<UILabel>(root, "LabelGold");
        select._ButtonBuy1 = Add<TweenPosition>(root, "ButtonBuy1").transform;
        Add<UILabel>(select._ButtonBuy1, "LabelMoney1");
        // SpriteCar2 to SpriteCar10 share one "Sprite" child of ButtonBuy1.
        for (int i = 2; i <= 10; i++)
        {
            Make(select._ButtonBuy1, "Sprite/SpriteCar" + i);
        }
        select._ButtonBuyAll = Add<TweenPosition>(root, "ButtonBuyAll").transform;
        select._SpriteGetGold = Add<TweenPosition>(root, "SpriteGetGold").transform;
        select._LabelGetGold = Add<UILabel>(select._SpriteGetGold, "LabelGetGold");
        select._ButtonVideo = Add<TweenPosition>(root, "ButtonVideo").transform;
        Make(select._ButtonVideo, "Sprite");
        select._ParticleUnlock = _Particle;
    }

    static void UILevel()
    {
        Transform root = Root("UI Root");
        UI_Level level = root.gameObject.AddComponent<UI_Level>();
        level._ScrollView = Add<UIScrollView>(root, "ScrollView");
        level._LabelTotalScore = Add<UILabel>(root, "LabelTotalScore");
        // Ninety level buttons go on six pages of 15. i / 15 picks the page, and Make returns the
        // existing page once it has been made. For example, i = 16 gives Page2 holding
        // ButtonLevel17.
        level._Page = new Transform[6];
        for (int i = 0; i < 90; i++)
        {
            level._Page[i / 15] = Make(level._ScrollView.transform, "Page" + (i / 15 + 1));
            Transform button = Make(level._Page[i / 15], "Grid/ButtonLevel" + (i + 1));
            Add<UILabel>(button, "Label/Label");
            Make(button, "SpriteLock");
            Make(button, "SpriteTrophy");
            for (int j = 1; j <= 5; j++)
            {
                Make(button, "Bg/Map" + j);
            }
        }
    }

    /// <summary>
    /// Every field is filled while the engine is still building, and Awake runs only after the
    /// build, so GameScene.Awake can look up Car1 to Car10 by name.
    /// </summary>
    static void Race()
    {
        GameScene scene = Root("GameScene").gameObject.AddComponent<GameScene>();
        scene.gameObject.AddComponent<CameraEffect>();
        scene._MainCamera = Root("Main Camera").gameObject.AddComponent<Camera>();
        scene._CarList = Root("CarList");
        RotateObject rotate = scene._CarList.gameObject.AddComponent<RotateObject>();
        rotate._IsRotateEnable = true;
        rotate._RotateSpeed = 1;
        for (int i = 1; i <= 10; i++)
        {
            Player player = Add<Player>(scene._CarList, "Car" + i);
            player._ParticleAcc = _Particle;
            player._BrakeMarkDeltaX = .2f;
            player.gameObject.AddComponent<Animator>().enabled = false;
            player.gameObject.AddComponent<Collider>();
            Make(player.transform, "BrakeLight");
            Make(player.transform, "Point light");
        }
        // A separate root tagged "StartLine", found by a "trigger StartLine" command.
        scene._StartLine = Add<Collider>(null, "StartLine").transform;
        scene._StartLine.gameObject.tag = "StartLine";
        scene._ParticlePlayerDie = _Particle;

        Transform ui = Root("UI Root");
        scene._LabelTargetTitle = Add<UILabel>(ui, "LabelTargetTitle");
        scene._LabelTarget = Add<UILabel>(ui, "LabelTarget");
        scene._LabelScore = Add<UILabel>(ui, "LabelScore");
        scene._LabelTapLeft = Add<UILabel>(ui, "LabelTapLeft");
        scene._LabelTapRight = Add<UILabel>(ui, "LabelTapRight");
        scene._SpriteAddGold = Add<UISprite>(ui, "SpriteAddGold").transform;
        scene._SpriteAddGold.gameObject.AddComponent<TweenColor>();
        scene._SpriteAddGold.gameObject.AddComponent<TweenPosition>();
        scene._SpriteWin = Add<TweenScale>(ui, "SpriteWin").transform;

        // Three layers of two pieces, 10.77 apart, that wrap by 21.54.
        Water water = Add<Water>(null, "Water");
        water.gameObject.tag = "Water";
        water.gameObject.AddComponent<Collider>();
        water._Water1 = new[] { Make(water.transform, "Water1a"), Make(water.transform, "Water1b") };
        water._Water2 = new[] { Make(water.transform, "Water2a"), Make(water.transform, "Water2b") };
        water._Water3 = new[] { Make(water.transform, "Water3a"), Make(water.transform, "Water3b") };
        foreach (Transform[] layer in new[] { water._Water1, water._Water2, water._Water3 })
        {
            // The second piece of each layer is shifted along x; the first stays at the origin.
            layer[1].localPosition = new Vector3(10.77f, 0, 0);
        }
    }

    static void UIResult()
    {
        Transform root = Root("UI Root");
        UI_Result result = root.gameObject.AddComponent<UI_Result>();
        result._UIRoot = root;
        // Making "Button_Video/Label" first creates Button_Video. The later Make of "Button_Video"
        // then finds that object and does not create a second one.
        foreach (string caption in new[] { "Button_Video/Label", "Label_Level", "Label_Score", "Label_BestScore" })
        {
            Add<UILabel>(root, caption);
        }
        result._ButtonVideo = Make(root, "Button_Video");
        result._ButtonRevive = Make(root, "ButtonRevive");
        result._ButtonAds = Make(root, "ButtonAds");
        result._ButtonNext = Make(root, "ButtonNext");
        result._Background = Add<SpriteRenderer>(root, "Background");
        result._LabelScore = Add<UILabel>(root, "LabelScore");
        result._LabelLevelNum = Add<UILabel>(root, "LabelLevelNum");
        result._LabelBestScore = Add<UILabel>(root, "LabelBestScore");
        result._LabelBestScoreTip = Add<UILabel>(root, "LabelBestScoreTip");
        result._LabelBestScoreTip.gameObject.SetActive(false);
        result._LabelGold = Add<UILabel>(root, "LabelGold");
        result._LabelWin = Add<UILabel>(root, "LabelWin");
        result._LabelLose = Add<UILabel>(root, "LabelLose");
    }

    static void UIShop()
    {
        Transform root = Root("UI Root");
        UI_Shop shop = root.gameObject.AddComponent<UI_Shop>();
        // Five buy buttons, select buttons and active sprites, numbered 1 to 5 by name.
        shop._ButtonBuy = new Transform[5];
        shop._ButtonSelect = new Transform[5];
        shop._SpriteActive = new Transform[5];
        for (int i = 0; i < 5; i++)
        {
            shop._ButtonBuy[i] = Make(root, "ButtonBuy" + (i + 1));
            shop._ButtonSelect[i] = Make(root, "ButtonSelect" + (i + 1));
            shop._SpriteActive[i] = Make(root, "SpriteActive" + (i + 1));
        }
        shop._SpriteGetGold = Make(root, "SpriteGetGold");
        shop._LabelGetGoldNum = Add<UILabel>(shop._SpriteGetGold, "LabelGetGoldNum");
        shop._LabelGold = Add<UILabel>(root, "LabelGold");
    }

    // A physics contact of the player's car with a live object of that tag; false when the race has none.
    public static bool Contact(string tag, bool trigger)
    {
        // Takes the first live object carrying the tag. Outside the race level it reports no
        // contact even if such an object exists.
        GameObject other = Engine.Live().FirstOrDefault(go => go.tag == tag);
        if (Application.loadedLevelName != "GameScene" || other == null)
        {
            return false;
        }
        // The car of the saved "CurPlayer" choice, found by its name "Car" + number.
        GameObject car = GameScene._Instance.getCurPlayer().gameObject;
        // A trigger passes the other object's Collider; a collision wraps the other object in a
        // Collision.
        car.SendMessage(trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? other.GetComponent<Collider>() : new Collision(other));
        return true;
    }

    /// <summary>
    /// A new object with no parent, so it is a scene root.
    /// </summary>
    static Transform Root(string name)
    {
        return new GameObject(name).transform;
    }

    // The object at the end of a path of objects under a parent (or from a new root), made where missing.
    static Transform Make(Transform under, string path)
    {
        foreach (string part in path.Split('/'))
        {
            // With no parent, each part becomes a new object. Otherwise an existing child of that
            // name is reused, so "Grid/Sprite1" and "Grid/Sprite2" share one Grid.
            Transform next = under?.Find(part);
            if (next == null)
            {
                next = new GameObject(part).transform;
                next.parent = under;
            }
            under = next;
        }
        return under;
    }

    /// <summary>
    /// Makes or reuses the object at the path, then adds a new component of the type to it.
    /// </summary>
    static T Add<T>(Transform under, string path) where T : Component, new()
    {
        return Make(under, path).gameObject.AddComponent<T>();
    }
}
