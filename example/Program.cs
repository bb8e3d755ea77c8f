// The example host: it plays the engine's part for the scripts in src/. It builds the scenes in
// code, with blank placeholders for art and sound, runs the frames and takes typed clicks.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds both scenes from code and turns typed lines into frames, triggers and clicks. Start must
/// run before Command, since Command searches Engine.Objects and Engine.Behaviours, which the first
/// Load fills.
/// </summary>
public static class Program
{
    /// <summary>The fixed step of a frame, in seconds.</summary>
    public const float Step = 0.02f;

    /// <summary>
    /// Reads one command per line until input ends or a script sets Engine.quit, and writes each
    /// reply to standard output. Debug.Log writes to standard error, so the replies and the
    /// scripts' log stay apart.
    /// </summary>
    public static void Main()
    {
        Start();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            Console.Write(Command(line));
        }
    }

    /// <summary>
    /// Loads scene 0 and runs its first frame: 0 and 1 are the menu, 2 the offroad level and 3 the
    /// city level.
    /// </summary>
    public static void Start()
    {
        // Indices 0 and 1 build the menu and every other index builds the level objects. Scenes 2
        // and 3 therefore get the same objects, and only Application.loadedLevel, set by Load,
        // differs between them.
        Engine.BuildScene = n => { if (n < 2) { Menu(); } else { Level(); } };
        // Load calls only Awake, on the active objects. Start and the first FixedUpdate and Update
        // come with the frame below, so the menu is fully set up before the first command.
        Engine.Load(0);
        Engine.Frame(Step);
    }

    /// <summary>
    /// Runs one typed command: "wait SECONDS", "trigger NAME", "show", or "NAME [ARG]", a click that
    /// calls the public method NAME of an active script. Returns what it prints.
    /// </summary>
    public static string Command(string line)
    {
        // With a count of 2, the first word is the command and the rest of the line stays whole as
        // its argument: "levelselection 5" gives the command "levelselection" and the argument
        // "5".
        string[] words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string arg = words.Length > 1 ? words[1].Trim() : null;
        if (words.Length == 0)
        {
            return "";
        }
        if (words[0] == "wait")
        {
            // The wait becomes whole frames of Step: "wait 1" runs 50 frames and "wait 3.5" runs
            // 175. Without an argument, float.Parse throws and the exception leaves Command.
            int frames = (int)Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) / Step);
            for (int i = 0; i < frames && !Engine.quit; i++)
            {
                Engine.Frame(Step);
            }
            return "";
        }
        if (words[0] == "trigger")
        {
            // Only an active bus is found. The menu builds nothing tagged "bus", so a trigger
            // there only returns the message.
            GameObject bus = GameObject.FindGameObjectWithTag("bus");
            // Takes the first active object with that name, in creation order. Every level has a
            // "busstop", but only the one under the active level passes activeInHierarchy.
            GameObject other = Engine.Objects.FirstOrDefault(o => o.name == arg && o.activeInHierarchy);
            if (bus == null || other == null)
            {
                return "no active bus or " + arg + "\n";
            }
            // The bus is moved onto the object before the message, so any distance the scripts
            // measure afterwards starts from there. Its child objects move with it, because
            // setting Transform.position carries the children.
            bus.transform.position = other.transform.position;
            Engine.Send(bus, "OnTriggerEnter", other.GetComponent<Collider>());
            return "";
        }
        if (words[0] == "show")
        {
            var text = new StringBuilder();
            foreach (GameObject root in Engine.Objects.Where(o => o.transform.parent == null))
            {
                Show(root.transform, 0, text);
            }
            return text.ToString();
        }
        // The first script in creation order on an active object that declares the method wins.
        // DeclaredOnly keeps inherited members such as Invoke or print from being taken as clicks,
        // and a disabled script still counts.
        foreach (MonoBehaviour script in Engine.Behaviours.Where(b => b.gameObject.activeInHierarchy))
        {
            MethodInfo method = script.GetType().GetMethod(words[0], BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
            if (method != null)
            {
                // Each parameter gets the same argument, converted with the invariant culture:
                // "SwtichCont 2" passes the int 2, and a method without parameters ignores any
                // argument.
                object[] args = method.GetParameters().Select(p => Convert.ChangeType(arg, p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
                Engine.Send(script, words[0], args);
                // A click comes between frames. A scene that it loads runs its first frame before
                // the next command, as the engine shows it before a player can click again.
                if (Engine.EndOfFrame())
                {
                    Engine.Frame(Step);
                }
                return "";
            }
        }
        return "no active script has " + words[0] + "\n";
    }

    /// <summary>
    /// An inactive object is skipped together with its whole subtree. Each level of depth indents
    /// two spaces, and positions print with one decimal, as in "menu (0.0, 0.0, 0.0)".
    /// </summary>
    static void Show(Transform node, int depth, StringBuilder text)
    {
        if (!node.gameObject.activeSelf)
        {
            return;
        }
        text.Append(' ', 2 * depth).Append(node.gameObject.name).Append(' ').Append(node.position);
        Text label = node.GetComponent<Text>();
        if (label != null)
        {
            text.Append(" \"").Append(label.text).Append('"');
        }
        Button button = node.GetComponent<Button>();
        if (button != null)
        {
            text.Append(button.interactable ? " interactable" : " not interactable");
        }
        text.AppendLine();
        foreach (Transform child in node)
        {
            Show(child, depth + 1, text);
        }
    }

    /// <summary>
    /// x and z are offsets from the parent's position at the moment of making, and y is always 0: a
    /// level's busstop at (30, 0, 0) puts its first passenger at (42, 0, 0). SetActive here wakes
    /// nothing, so Awake waits for Load.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true, float x = 0, float z = 0, string tag = "Untagged")
    {
        var made = new GameObject(name);
        made.tag = tag;
        Vector3 origin = Vector3.zero;
        if (parent != null)
        {
            made.transform.parent = parent.transform;
            origin = parent.transform.position;
        }
        made.transform.position = origin + new Vector3(x, 0, z);
        made.SetActive(active);
        return made;
    }

    /// <summary>
    /// One root carries mainmenu, its AudioSource and testing. Every panel is made inactive, so
    /// what shows first is up to the scripts; the buses sit under a separate root.
    /// </summary>
    static void Menu()
    {
        GameObject menu = Make("menu");
        mainmenu m = menu.AddComponent<mainmenu>();
        m.audio = menu.AddComponent<AudioSource>();
        menu.AddComponent<testing>();
        m.Buttonaudiclip = new AudioClip { name = "click" };
        m.mainPanel = Make("mainPanel", menu, false);
        m.TotalCoins = Make("TotalCoins", m.mainPanel).AddComponent<Text>();
        m.settingPanel = Make("settingPanel", menu, false);
        m.soundBtn = Make("soundBtn", m.settingPanel);
        m.soundBtn.AddComponent<Image>();
        m.soundONOff = new[] { new Sprite { name = "soundOn" }, new Sprite { name = "soundOff" } };
        m.quitPanel = Make("quitPanel", menu, false);
        m.BusSelectionPanel = Make("BusSelectionPanel", menu, false);
        m.ScoreText = Make("ScoreText", m.BusSelectionPanel).AddComponent<Text>();
        m.playButtonBus = Make("playButtonBus", m.BusSelectionPanel);
        m.BuyButton = Make("BuyButton", m.BusSelectionPanel, false);
        m.lockButton1 = Make("lockButton1", m.BusSelectionPanel);
        m.lockButton2 = Make("lockButton2", m.BusSelectionPanel);
        // Prices by bus index: buying bus 1 with 600 coins leaves 100, while 400 coins are too
        // few.
        m.BusPrices = new List<int> { 0, 500, 1000 };
        m.notEnoughCoinsPanel = Make("notEnoughCoinsPanel", menu, false);
        m.ModePanel = Make("ModePanel", menu, false);
        m.LevelSelectionPanelOff = Make("LevelSelectionPanelOff", menu, false);
        // Ten locked buttons per mode; with "leveloffroad" at 3, the tests find four of them
        // interactable.
        m.lvlsoff = LevelButtons(m.LevelSelectionPanelOff);
        m.LevelSelectionPanelCity = Make("LevelSelectionPanelCity", menu, false);
        m.lvlsCity = LevelButtons(m.LevelSelectionPanelCity);
        m.LoadingScreenPanel = Make("LoadingScreenPanel", menu, false);
        m.Buses = Make("Buses");
        m.busesrola = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            m.busesrola[i] = Make("bus" + i, m.Buses, false);
        }
    }

    static GameObject LevelButtons(GameObject panel)
    {
        GameObject buttons = Make("levels", panel);
        for (int i = 1; i <= 10; i++)
        {
            Make("level" + i, buttons).AddComponent<Button>().interactable = false;
        }
        return buttons;
    }

    /// <summary>
    /// Both level scenes are built here. Every level, panel and bus starts inactive, so the scripts
    /// choose which level and bus to show. The rain is the camera's first child.
    /// </summary>
    static void Level()
    {
        GameObject game = Make("gamePlay");
        gamePlay g = game.AddComponent<gamePlay>();
        game.AddComponent<AudioSource>();
        g.hornsound1 = new AudioClip { name = "horn1" };
        g.hornsound2 = new AudioClip { name = "horn2" };
        g.hornsound3 = new AudioClip { name = "horn3" };
        g.day_sky = new Material { name = "day" };
        g.evening_sky = new Material { name = "evening" };
        g.rainy_sky = new Material { name = "rainy" };
        g.rcccamera = Make("rcccamera");
        Make("rain", g.rcccamera, false);
        g.controls = Make("controls");
        g.timeObj = Make("timeObj");
        g.crntTime = g.timeObj.AddComponent<Text>();
        g.map_Offroad = Make("map_Offroad");
        g.PauseP = Make("PauseP", null, false);
        g.CompP = Make("CompP", null, false);
        g.FailP = Make("FailP", null, false);

        // Each level: its stop with three waiting passengers, its drop stop with two who get off,
        // and the parts that boarding and dropping switch from level 5 on.
        g.levels = new GameObject[10];
        g.PositionsPer_Levels = new GameObject[10];
        g.No_of_Passenger_Per_Level = Enumerable.Repeat(3, 10).ToArray();
        for (int i = 0; i < 10; i++)
        {
            // Start markers are active roots 5 apart in x: level 3 starts at (10, 0, -40), where
            // the tests expect the chosen bus.
            g.PositionsPer_Levels[i] = Make("start" + (i + 1), null, true, 5 * i, -40);
            GameObject level = g.levels[i] = Make("level" + (i + 1), null, false);
            // PlayerBus.OnTriggerEnter tests these tags, and the trigger command passes this
            // Collider. Each level's children keep the order busstop, dropstop, part2, part3,
            // part4, which the tests read by index.
            GameObject stop = Make("busstop", level, true, 30, 0, "busstop");
            stop.AddComponent<Collider>();
            for (int p = 0; p < 3; p++)
            {
                GameObject waiting = Make("passenger", stop, true, 12 + 2 * p);
                waiting.AddComponent<Animator>();
                waiting.AddComponent<passenger>().speed = 3;
            }
            GameObject drop = Make("dropstop", level, true, -30, 0, "dropstop");
            drop.AddComponent<Collider>();
            Transform droptarget = Make("droptarget", drop, true, 4, 8).transform;
            for (int p = 0; p < 2; p++)
            {
                GameObject leaving = Make("passengerDrop", drop, true, 6 + p);
                leaving.AddComponent<Animator>();
                passengerDrop dropping = leaving.AddComponent<passengerDrop>();
                dropping.droptarget = droptarget;
                dropping.speed = 3;
            }
            for (int part = 2; part <= 4; part++)
            {
                Make("part" + part, level, false);
            }
        }

        g.buses = new GameObject[3];
        for (int b = 0; b < 3; b++)
        {
            // All three buses are tagged "bus", and the trigger command finds whichever one is
            // active. The Rigidbody is what PlayerBus makes kinematic at a stop.
            GameObject bus = g.buses[b] = Make("bus" + b, null, false, 0, 0, "bus");
            PlayerBus player = bus.AddComponent<PlayerBus>();
            bus.AddComponent<RCCCarControllerV2>();
            bus.AddComponent<Rigidbody>();
            player.sideCam = Make("sideCam", bus, false);
            player.upCam = Make("upCam", bus, false);
            player.frontCam = Make("frontCam", bus, false);
            Make("pt", bus, true, 0, 0, "pt");
            Make("pti", bus, true, 4, 0, "pti");
        }

        GameObject car = Make("trafficCar", null, true, 0, 60);
        car.AddComponent<Collider>();
        trafficCar traffic = car.AddComponent<trafficCar>();
        traffic.speed = 5;
        // Four waypoints lie on a square 20 wide, starting from the car's start at (0, 0, 60). The
        // first leg is 10 long and each later leg is 20.
        traffic.cubepositions = new[] { Make("waypoint", null, true, 10, 60), Make("waypoint", null, true, 10, 80), Make("waypoint", null, true, -10, 80), Make("waypoint", null, true, -10, 60) }.Select(w => w.transform).ToArray();
        traffic.wheels = new GameObject[4];
        for (int w = 0; w < 4; w++)
        {
            traffic.wheels[w] = Make("wheel", car);
            traffic.wheels[w].AddComponent<Animator>();
        }

        // The markers are 10 apart in x and the speed is 2; the tests find the mover near x = 4
        // after two seconds and on the end marker after seven.
        test mover = Make("mover", null, true, 0, 20).AddComponent<test>();
        mover.startMarker = Make("startMarker", null, true, 0, 20).transform;
        mover.endMarker = Make("endMarker", null, true, 10, 20).transform;
        mover.speed = 2;
    }
}
