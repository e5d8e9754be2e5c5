// Plays the part of the Unity scene file and the prefabs: builds the game scene and registers every
// prefab the scripts load from Resources. Art is left blank. Screen 1080×1920; UI positions are
// screen pixels and the camera shows 100 pixels a world unit.
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Assets.Scripts;

public static class Scene
{
    /// <summary>
    /// Registers the prefabs and the scene, then builds the scene.
    /// </summary>
    public static void Build()
    {
        // Prefabs are registered once; BuildGameScene is registered with SceneManager under the
        // name GameScene and then called once here for the first build.
        RegisterPrefabs();
        SceneManager.Add("GameScene", BuildGameScene);
        BuildGameScene();
    }

    public static void BuildGameScene()
    {
        // The archive wakes first: the other scripts read it in their Awake.
        new GameObject("GameArchives").AddComponent<GameArchives>();

        GameObject camera = Node("Main Camera", null, new Vector3(0, 0, -10));
        camera.tag = "MainCamera";
        // orthographicSize is half the view height in world units: 1920 pixels / 100 pixels a unit
        // / 2 = 9.6, so the view spans y from -9.6 to 9.6.
        camera.AddComponent<Camera>().orthographicSize = 9.6f;

        // The canvas sits at the screen centre, (540, 960) of 1080×1920, so the positions of its
        // children are offsets from that centre.
        GameObject canvas = Ui("Canvas", null, new Vector2(540, 960), new Vector2(1080, 1920));
        canvas.AddComponent<Canvas>();
        canvas.AddComponent<GraphicRaycaster>();
        GameObject backImage = Ui("BackImage", canvas, Vector2.zero, new Vector2(1080, 1920));
        // BackImage is a RawImage made without the Graphic helper, so its raycast target is
        // switched off here by hand.
        backImage.AddComponent<RawImage>().raycastTarget = false;

        // The panel has zero size and only groups the points; OriginPoint and TargetPoint sit 400
        // pixels apart at the same height, and Back is placed on TargetPoint.
        GameObject diamondPanel = Ui("DiamondLablePanel", canvas, Vector2.zero, Vector2.zero);
        GameObject origin = Ui("OriginPoint", diamondPanel, new Vector2(380, 880), Vector2.zero);
        GameObject target = Ui("TargetPoint", diamondPanel, new Vector2(780, 880), Vector2.zero);
        GameObject back = Graphic<Image>("Back", diamondPanel, new Vector2(780, 880), new Vector2(300, 100));
        Graphic<Image>("DiamondIcon", back, new Vector2(-100, 0), new Vector2(80, 80));
        Graphic<Text>("DiamondNumText", back, new Vector2(40, 0), new Vector2(180, 80));
        // Each name must match a field declared on DiamondLablePanel: a wrong name makes GetField
        // return null and the SetValue call throw, and a value of the wrong type makes SetValue
        // throw too.
        Add<DiamondLablePanel>(diamondPanel, "originPoint", origin.transform, "targetPoint", target.transform, "backTransform", back.transform);

        GameObject cutScreen = Graphic<Image>("CutScreen", canvas, Vector2.zero, new Vector2(1080, 1920));
        cutScreen.AddComponent<CanvasGroup>();
        cutScreen.SetActive(false);

        new GameObject("EventSystem").AddComponent<EventSystem>();
        new GameObject("Pool").AddComponent<Pool>();
        GameObject gameScene = new GameObject("GameScene");
        gameScene.AddComponent<GameScene>();
        // Both scripts share the one object named GameScene.
        gameScene.AddComponent<ApplicationScene>();

        GameObject markPosition = Node("MarkPosition", null, new Vector3(0, -7, 0));

        // Player starts at the same point as MarkPosition, (0, -7).
        GameObject playerObject = Node("Player", null, new Vector3(0, -7, 0));
        // Ball checks this tag in its trigger handler to end the game, so the tag must stay
        // "Player".
        playerObject.tag = "Player";
        playerObject.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
        // A kinematic body with a trigger box, so a ball touching it raises OnTriggerEnter2D on
        // the ball instead of a solid collision.
        BoxCollider2D playerBox = playerObject.AddComponent<BoxCollider2D>();
        playerBox.size = new Vector2(1.6f, 1.2f);
        playerBox.isTrigger = true;
        GameObject leftWheel = Sprite("LeftWheel", playerObject, new Vector3(-0.5f, -0.4f, 0));
        GameObject rightWheel = Sprite("RightWheel", playerObject, new Vector3(0.5f, -0.4f, 0));
        GameObject barrel = Sprite("Barrel", playerObject, new Vector3(0, 0.3f, 0));
        GameObject bulletPoint = Node("BulletPoint", playerObject, new Vector3(0, 0.9f, 0));
        // bulletReferenceObject gets the GameObject itself, while the other three get Transforms;
        // each value must fit the type of its field on Player or SetValue throws.
        Player player = Add<Player>(playerObject, "leftWheel", leftWheel.transform, "rightWheel", rightWheel.transform,
            "barrel", barrel.transform, "bulletReferenceObject", bulletPoint);

        // The Player component built just above is handed over, so the player must be built before
        // GameController is added.
        Add<GameController>(new GameObject("GameController"), "player", player, "markPosition", markPosition.transform,
            "backImage", backImage.transform);

        // Ball listens for this "downBorder" tag to play its rebound sound.
        Border("Ground", new Vector3(0, -8, 0), new Vector2(12, 1)).tag = "downBorder";
        // The walls are 1 unit wide at x ±5.9, so their inner faces lie at ±5.4, the edge of the
        // view (1080 pixels / 100 / 2 = 5.4); at 40 units tall they reach well past the 19.2-unit
        // view height.
        Border("LeftWall", new Vector3(-5.9f, 0, 0), new Vector2(1, 40));
        Border("RightWall", new Vector3(5.9f, 0, 0), new Vector2(1, 40));
    }

    private static void RegisterPrefabs()
    {
        // Each prefab is built as an object and stored under the path that the scripts pass to
        // Resources.Load.
        GameObject bullet = Sprite("Bullet", null, Vector3.zero);
        BoxCollider2D bulletBox = bullet.AddComponent<BoxCollider2D>();
        bulletBox.size = new Vector2(0.15f, 0.4f);
        bulletBox.isTrigger = true;
        bullet.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
        Resources.Add("GameObject/Bullet", bullet);

        GameObject ball = Sprite("Ball", null, Vector3.zero);
        // Radius 0.5 makes the ball one unit across before Ball.Init scales it; the Rigidbody2D
        // keeps Unity's default dynamic body type.
        ball.AddComponent<CircleCollider2D>().radius = 0.5f;
        ball.AddComponent<Rigidbody2D>();
        // Ball.Init finds this TextMeshPro with GetComponentInChildren to show the remaining life.
        Node("LifeText", ball, Vector3.zero).AddComponent<TextMeshPro>();
        Resources.Add("GameObject/Ball", ball);

        // Four diamond prefabs, DropDiamond1 to DropDiamond4, each tagged "diamond" and stored
        // under GameObject/DropDiamond/.
        for (int i = 1; i <= 4; i++)
        {
            GameObject diamond = Sprite("DropDiamond" + i, null, Vector3.zero);
            diamond.tag = "diamond";
            diamond.AddComponent<CircleCollider2D>().radius = 0.2f;
            diamond.AddComponent<Rigidbody2D>();
            Resources.Add("GameObject/DropDiamond/DropDiamond" + i, diamond);
        }

        GameObject windWord = new GameObject("WindWord");
        windWord.AddComponent<TextMeshPro>();
        Resources.Add("UI/Prefab/WindWord", windWord);
        foreach (string effect in new[] { "paokou/paokou", "lahua/lahua", "hit/hit", "smog/smog", "shengji/shengji" })
        {
            // Each effect is an empty object named after the part after the slash: "hit/hit" is
            // stored as Particles/hit/hit with the name "hit".
            Resources.Add("Particles/" + effect, new GameObject(effect.Split('/')[1]));
        }

        GameObject home = Panel("HomePanel");
        // Child names such as SettingBtn must match the names that the panel scripts look up with
        // FindGameObjectByNameInAllChildren.
        ButtonNode("SettingBtn", home, new Vector2(440, 840));

        GameObject setting = Panel("SettingPanel");
        ButtonNode("MusicBtn", setting, new Vector2(440, 680));
        ButtonNode("SoundBtn", setting, new Vector2(440, 530));
        ButtonNode("ShakeBtn", setting, new Vector2(440, 380));

        GameObject game = Panel("GamePanel");
        ButtonNode("PauseBtn", game, new Vector2(-440, 840));
        // ScoreText starts at "0" and ProgressBar at an empty fill; GamePanel sets both from the
        // current score and progress in SuperOnAwake.
        Graphic<Text>("ScoreText", game, new Vector2(0, 840), new Vector2(400, 100)).GetComponent<Text>().text = "0";
        Graphic<Image>("ProgressBar", game, new Vector2(0, 740), new Vector2(600, 30)).GetComponent<Image>().fillAmount = 0;

        // The pause and failed panels carry no graphic of their own, so nothing on them takes a
        // tap.
        GameObject pause = Panel("PausePanel");
        GameObject failed = Panel("FailedPanel");

        GameObject succeed = Panel("SucceedPanel");
        Graphic<Image>("Back", succeed, Vector2.zero, new Vector2(900, 1100));
        Graphic<Image>("Bar", succeed, new Vector2(0, 400), new Vector2(700, 40));
        Graphic<Image>("TipsSucceed", succeed, new Vector2(0, 300), new Vector2(500, 120));
        Graphic<Image>("SucceedProgress", succeed, new Vector2(0, 400), new Vector2(700, 40));
        Graphic<Text>("CurrentLevelText", succeed, new Vector2(-300, 400), new Vector2(200, 80));
        Graphic<Text>("NextLevelText", succeed, new Vector2(300, 400), new Vector2(200, 80));
        Graphic<Text>("SucceedScore", succeed, new Vector2(0, 100), new Vector2(400, 120));
        Graphic<Text>("HighestScoreTips", succeed, new Vector2(0, -50), new Vector2(400, 80));
        Graphic<Text>("HighestScore", succeed, new Vector2(0, -150), new Vector2(400, 80));
        Graphic<Text>("SucceedTips", succeed, new Vector2(0, -300), new Vector2(600, 80));
        Graphic<Text>("OperateTips", succeed, new Vector2(0, -450), new Vector2(600, 80));

        GameObject award = Panel("LogInAwardPanel");
        // The full-screen back takes the taps that would otherwise start the game.
        Graphic<Image>("Back", award, Vector2.zero, new Vector2(1080, 1920)).GetComponent<Image>().raycastTarget = true;
        // AwardText shows "0" until LogInAwardPanel.LogInAward is set.
        Graphic<Text>("AwardText", award, new Vector2(0, 100), new Vector2(400, 120)).GetComponent<Text>().text = "0";
        ButtonNode("GetBtn", award, new Vector2(0, -200));

        foreach (GameObject panel in new[] { home, setting, game, pause, failed, succeed, award })
        {
            // Each panel is stored as UI/Prefab/ plus its name, the form of path used by the
            // PanelManager.Create calls, such as UI/Prefab/FailedPanel.
            Resources.Add("UI/Prefab/" + panel.name, panel);
        }
    }

    #region Building blocks
    private static GameObject Node(string name, GameObject parent, Vector3 localPosition)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            // worldPositionStays is false, and the local position is set after parenting, so it is
            // taken relative to the parent.
            go.transform.SetParent(parent.transform, false);
        }
        go.transform.localPosition = localPosition;
        return go;
    }

    private static GameObject Sprite(string name, GameObject parent, Vector3 localPosition)
    {
        GameObject go = Node(name, parent, localPosition);
        go.AddComponent<SpriteRenderer>();
        return go;
    }

    private static GameObject Border(string name, Vector3 position, Vector2 size)
    {
        GameObject go = Node(name, null, position);
        go.AddComponent<BoxCollider2D>().size = size;
        return go;
    }

    private static GameObject Ui(string name, GameObject parent, Vector2 localPosition, Vector2 size)
    {
        GameObject go = Node(name, parent, localPosition);
        // sizeDelta holds the size in pixels.
        go.AddComponent<RectTransform>().sizeDelta = size;
        return go;
    }

    // Only buttons take taps: other graphics let them through to the game.
    private static GameObject Graphic<T>(string name, GameObject parent, Vector2 localPosition, Vector2 size) where T : Graphic
    {
        GameObject go = Ui(name, parent, localPosition, size);
        go.AddComponent<CanvasRenderer>();
        go.AddComponent<T>().raycastTarget = false;
        return go;
    }

    private static GameObject ButtonNode(string name, GameObject parent, Vector2 localPosition)
    {
        GameObject go = Graphic<Image>(name, parent, localPosition, new Vector2(140, 140));
        // Graphic switched the raycast target off, so it is switched back on here for the button's
        // image; every button is 140×140.
        go.GetComponent<Image>().raycastTarget = true;
        go.AddComponent<Button>();
        return go;
    }

    private static GameObject Panel(string name)
    {
        // Panels are full-screen and have no parent; they are not put under the Canvas here.
        GameObject go = Ui(name, null, Vector2.zero, new Vector2(1080, 1920));
        go.AddComponent<CanvasRenderer>();
        return go;
    }

    // Adds a script with its serialized fields set before it wakes, as the scene file does.
    private static T Add<T>(GameObject go, params object[] fields) where T : Component
    {
        // The object is switched off first so that adding the script does not wake it; switching
        // it back on once the fields are set wakes it with those values, and the object always
        // ends up active.
        go.SetActive(false);
        T component = go.AddComponent<T>();
        // Fields come as name, value pairs: an odd count throws IndexOutOfRangeException on the
        // last name, and NonPublic lets private fields be set too.
        for (int i = 0; i < fields.Length; i += 2)
        {
            typeof(T).GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .SetValue(component, fields[i + 1]);
        }
        go.SetActive(true);
        return component;
    }
    #endregion
}
