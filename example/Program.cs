/*
 * Drives the game's scripts through a scripted run: the sceneLoaded handler builds each scene's
 * objects in code, and each Step advances frames and prints what the last OnGUI pass drew. Input
 * is queued on Engine between steps and reaches scripts only in the following frame. Objects come
 * from Make, which sets their fields before Awake.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

// The start. It plays the engine's part and no more: when a scene loads it builds that scene's
// objects from the game's classes, then it runs frames, gives the input a player would and prints
// what the screen shows.
public static class Program
{
    public static void Main()
    {
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            // Only a scene named Men gets the menu; every other scene name is built as the level.
            if (scene.name == "Men") BuildMenu(); else BuildLevel();
        };
        SceneManager.LoadScene("Men");
        Step("The menu", 8);
        // Drawn still holds the last frame's GUI, so the button is found there; the click is only
        // queued, and GUI.Button reports it during the next frame.
        ClickOn("New game");
        Step("After New game", 8);
        // The tap counts as held and newly pressed for exactly the next frame.
        Engine.Tap(KeyCode.E);
        Step("E pressed while looking at the keeper", 2);
        Engine.Tap(KeyCode.Alpha1);
        Step("Answer 1 chosen", 20);
        Engine.Tap(KeyCode.Alpha5);
        Step("Answer 5 chosen", 2);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Frame clears Drawn before each OnGUI pass, so only the last frame's items are printed.
    /// </summary>
    static void Step(string title, int frames)
    {
        Engine.Frames(frames);
        Console.WriteLine("== " + title + " (scene " + SceneManager.GetActiveScene().name + ")");
        foreach (Engine.Item item in Engine.Drawn)
        {
            Console.WriteLine("   " + item.Kind + ": " + item.Text);
        }
    }

    static void ClickOn(string label)
    {
        // If the last frame drew no button with that exact label, Find gives null and reading Rect
        // throws.
        Engine.Item button = Engine.Drawn.Find(i => i.Kind == "Button" && i.Text == label);
        Engine.Click(button.Rect.center.x, button.Rect.center.y);
    }

    // Builds an object whose components get their fields before Awake, as a scene file gives them.
    static T Make<T>(string name, Action<T> set) where T : Component
    {
        GameObject go = new GameObject(name);
        // While the object is inactive, AddComponent does not wake the component, so set runs
        // first; SetActive(true) then brings Awake and OnEnable.
        go.SetActive(false);
        T component = go.AddComponent<T>();
        set(component);
        go.SetActive(true);
        return component;
    }

    static void Common()
    {
        GameObject stat = new GameObject("GameStat");
        stat.AddComponent<GameStat>();
        stat.AddComponent<CoinsHandler>();
        stat.AddComponent<UMMessageLine>();
    }

    static GameObject MenuButton(string label, int pressed, float y)
    {
        return Make<UniButton>(label, b =>
        {
            b.ButtonName = label;
            b.ButtonNameLang_1 = label;
            b.MenuStatusIfPressed = pressed;
            b.AppiarFrom = AMd.NotMoving;
            b.InsertButtonWidth = 0.35f;
            b.InsertButtonHigh = y;
            b.ButtonWidth = 0.3f;
            b.ButtonHigh = 0.08f;
        }).gameObject;
    }

    static void BuildMenu()
    {
        Common();
        new GameObject("Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        GameObject agent = MenuButton("Agent mission (10 influence)", 8087544, 0.4f);
        GameObject cont = MenuButton("Continue", 8087544, 0.4f);
        MenuButton("New game", 42354611, 0.5f);
        Make<ContinieOrNew>("Continue or new", c =>
        {
            c.NewGame = agent;
            c.ContGame = cont;
        });
        Make<EventHandler>("Events", e =>
        {
            // ObjectsDep must already hold 17 slots and ButtionsCl four. These part objects are
            // active, so UniButton and Store wake at once, before EventHandler's own Awake.
            for (int i = 0; i < 17; i++)
            {
                e.ObjectsDep[i] = new GameObject("Menu part " + i);
            }
            e.ObjectsDep[11].AddComponent<UniButton>().AppearIfMenuStatus = 3;
            e.ButtionsCl[3] = new GameObject("Store");
            e.ButtionsCl[3].AddComponent<Store>();
        });
    }

    static void BuildLevel()
    {
        Common();
        GameObject player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<CharacterController>();
        GameObject eye = new GameObject("Camera") { tag = "MainCamera" };
        eye.AddComponent<Camera>();
        eye.transform.parent = player.transform;
        eye.transform.localPosition = new Vector3(0, 1.6f, 0);
        GameObject door = new GameObject("Door 4");
        door.transform.position = new Vector3(0, 0, -2);
        // ExitFromPrevLocation must already have at least five slots for index 4.
        Make<Connector>("Connector", c => c.ExitFromPrevLocation[4] = door);
        new GameObject("Interactor").AddComponent<CharacterInteractor>();
        // The first answer leads to 101, the StartThisReply of the About object.
        ReplyAndAnswers greeting = Make<ReplyAndAnswers>("Greeting", r =>
        {
            r.StartThisReply = 100;
            r.ReplyTextLang0 = "Keeper: Welcome to the bunker.";
            r.ReplyTextLang1 = "Смотритель: Добро пожаловать в бункер.";
            r.ButtonName_1 = new[] { "Who are you?", "Кто вы?" };
            r.ReplyIfPressed_1 = 101;
            r.PlayerCanLeave = true;
        });
        Make<ReplyAndAnswers>("About", r =>
        {
            r.StartThisReply = 101;
            r.ReplyTextLang0 = "Keeper: I keep the lights on.";
            r.ReplyTextLang1 = "Смотритель: Я слежу за светом.";
            r.PlayerCanLeave = true;
        });
        // The tag, position and collider are set after Make returns, so the keeper's Awake and
        // OnEnable run without them.
        NPCTalk keeper = Make<NPCTalk>("Keeper", n => n.StartConversation = greeting.gameObject);
        keeper.tag = "NPC";
        keeper.transform.position = new Vector3(0, 1, 1);
        keeper.gameObject.AddComponent<BoxCollider>().size = new Vector3(1, 2, 1);
    }
}
