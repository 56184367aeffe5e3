// The host's part: builds the four scenes that the scripts load (Screen1, Screen2, Screen3, Game)
// from blank objects with the components, names, tags and colliders that the scripts look for, and
// plays them as a player would. The GUI camera looks along z at the GUI, whose buttons are boxes.
using UnityEngine;

public static class Scenes
{
    public static void Register()
    {
        Engine.scenes["Screen1"] = BuildScreen1;
        Engine.scenes["Screen2"] = BuildScreen2;
        Engine.scenes["Screen3"] = BuildScreen3;
        Engine.scenes["Game"] = BuildGame;
    }

    // The mouse presses on the button for one frame and is released on the next.
    public static void Click(string name)
    {
        GameObject button = GameObject.Find(name);
        if (button == null || button.GetComponent<BoxCollider>() == null)
        {
            System.Console.WriteLine("no button " + name + " on the screen");
            return;
        }
        Input.mousePosition = GameObject.Find("GUICamera").GetComponent<Camera>().WorldToScreenPoint(button.transform.position);
        Input.mousePressed = true;
        Engine.Step();
        Input.mousePressed = false;
        Engine.Step();
    }

    public static void Joy(float x, float y)
    {
        GameObject manager = GameObject.Find("GameManager");
        if (manager == null) System.Console.WriteLine("no joystick on the screen");
        else manager.GetComponent<GameManager>().SetJoy(new Vector2(x, y));
    }

    // The scene, the texts shown, the other things that stand on the GUI, and the music playing.
    public static string Show()
    {
        string texts = "", shown = "";
        Transform gui = GameObject.Find("GUI").transform;
        for (int i = 0; i < gui.childCount; i++)
        {
            GameObject g = gui.GetChild(i).gameObject;
            if (!g.activeSelf) continue;
            TextMesh text = g.GetComponent<TextMesh>();
            if (text != null) texts += " | " + text.text;
            else shown += " " + g.name;
        }
        string music = "";
        foreach (string track in new[] { "Music_intro", "Music_play" })
            if (GameObject.Find(track) != null) music += " " + track;
        return "[" + Application.loadedLevelName + "]" + texts + "\n  shown:" + shown + "\n  music:" + music;
    }

    static GameObject Make(string name, GameObject parent, float x, float y, float z = 0)
    {
        GameObject g = new GameObject(name);
        if (parent != null) g.transform.parent = parent.transform;
        g.transform.localPosition = new Vector3(x, y, z);
        return g;
    }

    static GameObject MakeBox(string name, GameObject parent, float x, float y, float z = 0)
    {
        GameObject g = Make(name, parent, x, y, z);
        g.AddComponent<BoxCollider>();
        return g;
    }

    static GameObject MakeButton(string name, GameObject parent, float x, float y, float z = 0)
    {
        GameObject g = MakeBox(name, parent, x, y, z);
        g.AddComponent<Button>();
        return g;
    }

    // A menu is a box of its own to click away, or holds its buttons in front of such boxes; it
    // starts hidden.
    static GameObject MakeMenu(string name, GameObject parent, params string[] buttons)
    {
        GameObject menu = buttons.Length == 0 ? MakeBox(name, parent, 0, 0, -2) : Make(name, parent, 0, 0, -3);
        if (buttons.Length == 0) menu.GetComponent<BoxCollider>().size = new Vector3(6, 4, 1);
        for (int i = 0; i < buttons.Length; i++)
            MakeButton(buttons[i], menu, 2 * i - (buttons.Length - 1), 0);
        menu.SetActive(false);
        return menu;
    }

    // The GUI camera with the fader in front of it, and the GUI root with the screen's sound.
    static GameObject MakeGui(out Camera camera, out ScreenFader fader)
    {
        camera = Make("GUICamera", null, 0, 0, -10).AddComponent<Camera>();
        GameObject overlay = Make("fader", camera.gameObject, 0, 0, 1);
        overlay.AddComponent<MeshRenderer>();
        fader = overlay.AddComponent<ScreenFader>();
        GameObject gui = Make("GUI", null, 0, 0);
        gui.AddComponent<AudioSource>();
        return gui;
    }

    static void BuildScreen1()
    {
        GameObject gui = MakeGui(out Camera camera, out ScreenFader fader);
        Screen1 screen = gui.AddComponent<Screen1>();
        screen.GUICam = camera;
        screen.screenFader = fader;
        MakeButton("play_bt", gui, 0, -2);
    }

    static void BuildScreen2()
    {
        GameObject gui = MakeGui(out Camera camera, out ScreenFader fader);
        Screen2 screen = gui.AddComponent<Screen2>();
        screen.GUICam = camera;
        screen.screenFader = fader;
        screen.car = new[] { Make("car1", gui, 0, 1), Make("car2", gui, 0, 1), Make("car3", gui, 0, 1) };
        screen.car_lock = Make("lock", gui, 0, 1, -1);
        screen.play = MakeButton("Play", gui, 0, -3);
        screen.back = MakeButton("back", gui, -4, -3);
        screen.next = MakeButton("next", gui, 4, -3);
    }

    // Level buttons in two rows; each lock lies over its level's button, nearer the camera.
    static void BuildScreen3()
    {
        GameObject gui = MakeGui(out Camera camera, out ScreenFader fader);
        Screen3 screen = gui.AddComponent<Screen3>();
        screen.GUICam = camera;
        screen.screenFader = fader;
        screen.locked = new GameObject[7];
        for (int n = 1; n <= 8; n++)
        {
            float x = (n - 1) % 4 * 3 - 4.5f, y = n <= 4 ? 1.5f : -1.5f;
            MakeButton("level" + n, gui, x, y);
            if (n > 1) screen.locked[n - 2] = MakeBox("lock" + n, gui, x, y, -1);
        }
    }

    // The dog level: the dog at the origin facing +z, and six prisoners on three foot nodes on a
    // line 10 units ahead of it.
    static void BuildGame()
    {
        GameObject gui = MakeGui(out Camera camera, out ScreenFader fader);
        Control control = gui.AddComponent<Control>();
        control.GUICam = camera;
        control.screenFader = fader;
        control.txtmesh = Make("prisoners_text", gui, -4, 4).AddComponent<TextMesh>();
        control.txttimer = Make("timer_text", gui, 4, 4).AddComponent<TextMesh>();
        control.txttimer.text = "TIME:";
        MakeButton("pause_btn", gui, 6, 4);
        control.by_auto_btn = MakeButton("by_auto_btn", gui, 6, -4);
        control.move_btn = MakeButton("move_btn", gui, -6, -4);
        control.life_bar = Make("life_bar", gui, 0, 4);
        Make("life_start", gui, 0, 3);
        control.busted_menu = MakeMenu("Busted_menu", gui);
        control.first_start = MakeMenu("First_start", gui);
        control.pause_menu = MakeMenu("pause_menu", gui, "play_btn", "replay_btn", "exit_btn");
        control.end_menu = MakeMenu("end_menu", gui, "replay_btn", "exit_btn");
        control.win_menu = MakeMenu("win_menu", gui, "next_play_btn", "replay_btn", "exit_btn");

        GameObject dog = MakeBox("POLICEDOG", null, 0, 0);
        dog.tag = "Player";
        dog.AddComponent<Animation>();
        dog.AddComponent<Rigidbody>();
        GameObject head = MakeBox("head", dog, 0, 0, 1.2f);
        head.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
        head.AddComponent<DogHead>();
        GameObject arrow = Make("arrow", dog, 0, 1.5f);
        arrow.AddComponent<Pointer1>();
        Make("arrow_gui", gui, -6, 3).AddComponent<Pointer2>().pointer = arrow.transform;

        GameManager manager = Make("GameManager", null, 0, 0).AddComponent<GameManager>();
        manager.player = dog;
        PlayerController player = Make("Main Camera", null, 0, 5, -8).AddComponent<PlayerController>();
        player.gm = manager;
        player.playerRunSpeed = 5;
        player.playerTurnSpeed = 90;
        Make("soundDogFight", null, 0, 0).AddComponent<AudioSource>();

        agWaypoint[] nodes = new agWaypoint[3];
        for (int i = 0; i < nodes.Length; i++)
        {
            GameObject node = MakeBox("node" + (i + 1), null, i * 8 - 8, 0, 10);
            node.tag = "agNodeAI";
            node.AddComponent<MeshRenderer>();
            nodes[i] = node.AddComponent<agWaypoint>();
        }
        nodes[0].tr1 = nodes[0].tr2 = nodes[2].tr1 = nodes[2].tr2 = nodes[1].transform;
        nodes[1].tr1 = nodes[0].transform;
        nodes[1].tr2 = nodes[2].transform;

        control.goPrisoners = new GameObject[6];
        for (int i = 0; i < control.goPrisoners.Length; i++)
        {
            GameObject prisoner = MakeBox("prisoner" + (i + 1), null, nodes[i % 3].transform.position.x, 0, 10);
            prisoner.tag = "Prisoner";
            prisoner.AddComponent<Animator>();
            prisoner.AddComponent<NavMeshAgent>();
            prisoner.AddComponent<agAI>();
            control.goPrisoners[i] = prisoner;
        }
    }
}
