// Plays the Unity engine's part for the scripts in src/: builds the scenes in code, runs the frames
// and takes the player's input as typed lines, one command a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// What the scene files hold: each scene's objects, their fields and their buttons' onClick.
/// </summary>
public static class Scenes
{
    /// <summary>Registers MainMenu, then Mission1 to Mission8, in that build order.</summary>
    public static void Register()
    {
        // MainMenu goes in first, so each scene's build index is its position in the list:
        // MainMenu is 0 and Mission i is i.
        SceneManager.AddScene("MainMenu", MainMenu);
        for (int i = 1; i <= 8; i++)
        {
            // All eight missions share one builder, so they differ only in the scene name that the
            // scripts read.
            SceneManager.AddScene("Mission" + i, Mission);
        }
    }

    /// <summary>
    /// The GameObject constructor adds the new object to GameObject.all, so GameObject.Find reaches
    /// it by name. The object starts active, so the component's Awake runs inside AddComponent.
    /// </summary>
    static T Add<T>(string name) where T : Component
    {
        return new GameObject(name).AddComponent<T>();
    }

    /// <summary>
    /// Gives each public field of the script that holds a GameObject or a component a new object
    /// named after the field, after prefix; an array gets four. GameObjects start hidden unless named
    /// in shown.
    /// </summary>
    static void Fill(MonoBehaviour script, string prefix, params string[] shown)
    {
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            // An array field is filled through its element type, so a Button[] field gets Buttons.
            Type type = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
            // Fields of other types, such as ints and strings, keep the values the builder set.
            if (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type))
            {
                continue;
            }
            // The array is created with the element type, so SetValue rejects anything else.
            Array objects = Array.CreateInstance(type, field.FieldType.IsArray ? 4 : 1);
            for (int i = 0; i < objects.Length; i++)
            {
                // The prefix keeps same-named fields of different scripts apart. For example,
                // prefix "GunEquip3." and field LockImage give "GunEquip3.LockImage", and an array
                // field uiTohide gives uiTohide0 to uiTohide3.
                GameObject o = new GameObject(prefix + field.Name + (field.FieldType.IsArray ? "" + i : ""));
                // An object is hidden before any component is added, so a hidden GameObject field
                // gets no Awake. Component fields always sit on shown objects.
                o.SetActive(type != typeof(GameObject) || shown.Contains(field.Name));
                objects.SetValue(type == typeof(GameObject) ? o : o.AddComponent(type), i);
            }
            // A plain field takes element 0 of the one-element array.
            field.SetValue(script, field.FieldType.IsArray ? objects : objects.GetValue(0));
        }
    }

    /// <summary>A button for each public handler of the script, named after it. SetStyle's passes "Standard".</summary>
    static void Buttons(MonoBehaviour script)
    {
        // DeclaredOnly leaves out the methods inherited from MonoBehaviour, so only the script's
        // own public methods become buttons.
        foreach (MethodInfo method in script.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
        {
            // Every parameter receives the string "Standard", whatever its declared type.
            object[] args = method.GetParameters().Select(p => (object)"Standard").ToArray();
            // The method runs through reflection, so an exception inside it arrives wrapped, which
            // is why Main prints the inner exception.
            Add<Button>(method.Name).onClick.AddListener(() => method.Invoke(script, args));
        }
    }

    static void MainMenu()
    {
        BuyGun6 shop = Add<BuyGun6>("BuyGun6");
        shop.WeaponPrice = 100;
        Fill(shop, "", "priceTextGameObject", "LockPanal");
        // Parenting makes the button a child of the shop, so the shop's GetComponentInChildren
        // reaches it. DontDestroyOnLoad would keep only a root object, not this child.
        shop.BuyButton.transform.SetParent(shop.transform);
        shop.BuyButton.onClick.AddListener(shop.buyGun);
        // The clip is a fresh object, and the click-sound check compares the AudioSource clip with
        // this same reference.
        shop.BuyButton.gameObject.AddComponent<ClickSound>().sound = new AudioClip();

        foreach (Type slot in new[] { typeof(GunEquip1), typeof(GunEquip2), typeof(GunEquip3), typeof(GunEquip4), typeof(GunEquip5), typeof(GunEquip6), typeof(GearEquip1), typeof(GearEquip2) })
        {
            MonoBehaviour equip = (MonoBehaviour)new GameObject(slot.Name).AddComponent(slot);
            // LockImage starts shown on every slot. The slot name as prefix keeps the eight slots'
            // identically named fields apart for GameObject.Find.
            Fill(equip, slot.Name + ".", "LockImage");
            // Each slot type needs a public GunButton field. Otherwise GetField returns null and
            // this line throws.
            Button button = (Button)slot.GetField("GunButton").GetValue(equip);
            button.interactable = false;
            // foreach gives each iteration its own equip variable, so each button reaches its own
            // slot. SendMessage goes through PlayerLoop.Call, which also finds private methods.
            button.onClick.AddListener(() => equip.gameObject.SendMessage("ShowEquipedText"));
        }

        GameAd_script ad = Add<GameAd_script>("GameAd_script");
        ad.GameUrl = "https://example.com/game";
        // No names are passed as shown, so every GameObject field of the promo starts hidden.
        Fill(ad, "");
        Buttons(ad);
    }

    static void Mission()
    {
        LevelManager level = Add<LevelManager>("LevelManager");
        // Five is the kill count the mission checks expect to fill the objective, shown as "5 /
        // 5".
        level.randomEnimes = 5;
        Fill(level, "", "FadeInImage", "EnemySpawner", "soundeffect1", "soundeffect2");
        // The button starts disabled, and the mission checks expect it enabled once the kills are
        // done.
        level.Objective2Button.interactable = false;
        Buttons(level);
        // The collider object is not in the shown list, so these components get no Awake when
        // added here.
        level.Objective2Collider.AddComponent<Collider>();
        level.Objective2Collider.AddComponent<Objective2Collision_script>();

        CameraControl camera = Add<CameraControl>("MainCamera");
        // Camera.main looks for an active object with this tag and a Camera component, and Do gets
        // the player through it.
        camera.gameObject.tag = "MainCamera";
        camera.gameObject.AddComponent<Camera>();
        Fill(camera, "", "weaponObj", "playerObj");
        // The Player tag is what Objective2Collision_script's OnTriggerEnter checks for.
        camera.playerObj.tag = "Player";
        camera.playerObj.AddComponent<FPSPlayer>();
        camera.playerObj.AddComponent<Collider>();
        // Weapon numbers 1 and 10 with 30 and 0 rounds are the starting figures the grenade check
        // reads.
        camera.weaponObj.AddComponent<PlayerWeapons>().weaponOrder = new[] { Weapon("Gun", 1, 30), Weapon("Grenades", 10, 0) };

        HealthButton_Script health = Add<HealthButton_Script>("HealthButton_Script");
        Fill(health, "");
        health.HealthButton.onClick.AddListener(health.addhealth);
        Fill(Add<Gernade_Script>("Gernade_Script"), "");

        Fill(Add<DetectEnemyCamera_script>("DetectEnemyCamera_script"), "");
        // The enemy is built directly, so it keeps a plain name. It starts 20 units down the z
        // axis from the origin.
        GameObject enemy = new GameObject("Enemy") { tag = "Flesh" };
        enemy.AddComponent<Collider>();
        enemy.transform.position = new Vector3(0, 0, 20);

        Fill(Add<EnemyKilled_ScorePopup>("EnemyKilled_ScorePopup"), "");
    }

    static GameObject Weapon(string name, int weaponNumber, int ammo)
    {
        WeaponBehavior weapon = Add<WeaponBehavior>(name);
        weapon.weaponNumber = weaponNumber;
        weapon.ammo = ammo;
        return weapon.gameObject;
    }
}

public static class Program
{
    /// <summary>
    /// Holds each object's line from the last Print, so that only changes are printed.
    /// </summary>
    static Dictionary<string, string> printed = new Dictionary<string, string>();

    public static void Main()
    {
        // Invariant culture makes float.Parse read "0.5" with a point and makes the printed floats
        // use one, whatever the machine's locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Register();
        SceneManager.LoadScene("MainMenu");
        // Run(0) still runs one frame, so every Start has run before the first print.
        PlayerLoop.Run(0);
        Print();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // A blank or space-only line is skipped without echo and runs no frame.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            Console.WriteLine("> " + line);
            try
            {
                string refused = Do(words);
                if (refused != null)
                {
                    Console.WriteLine(refused);
                }
            }
            catch (Exception e)
            {
                // Failed parses, unknown scenes and handler exceptions all land here, so one bad
                // line does not end the loop.
                Console.WriteLine("error: " + (e.InnerException ?? e).Message);
            }
            // Each command is followed by one frame and a print of what it changed.
            PlayerLoop.Run(0);
            Print();
        }
    }

    /// <summary>Runs one command; returns why it could not, or null.</summary>
    static string Do(string[] words)
    {
        // This is null when the command has only one word.
        string name = words.ElementAtOrDefault(1);
        GameObject target = GameObject.Find(name ?? "");
        // This is null in any scene without an active MainCamera, such as the main menu.
        GameObject player = Camera.main?.GetComponent<CameraControl>().playerObj;
        switch (words[0])
        {
            case "load": SceneManager.LoadScene(name); return null;
            case "prefs": PlayerPrefs.SetInt(name, int.Parse(words[2])); return null;
            // For example, "wait 0.5" runs Math.Round(0.5 / 0.02) = 25 frames.
            case "wait": PlayerLoop.Run(float.Parse(name)); return null;
            case "kill": LevelManager.EnimesToKill++; return null;
            // There is no floor: "hurt 30" takes 100 hit points to 70, and larger amounts go below
            // zero.
            case "hurt" when player != null: player.GetComponent<FPSPlayer>().hitPoints -= float.Parse(name); return null;
            // The guarded hurt case above has already taken every hurt with a player, so this
            // plain case only meets hurt without one.
            case "hurt": case "enter" when player == null: return "there is no player in this scene";
            case "move": case "enter": case "press": break;
            default: return "unknown command: " + words[0];
        }
        if (target == null)
        {
            return "no object named " + name;
        }
        // Move is checked before visibility, so hidden objects can be placed too.
        if (words[0] == "move")
        {
            target.transform.position = new Vector3(float.Parse(words[2]), float.Parse(words[3]), float.Parse(words[4]));
            return null;
        }
        if (!target.activeSelf)
        {
            return name + " is hidden";
        }
        if (words[0] == "enter")
        {
            // Every component of the target receives the player's Collider, in the way Unity
            // delivers a trigger contact.
            target.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
            return null;
        }
        Button button = target.GetComponent<Button>();
        if (button == null || !button.interactable)
        {
            return name + (button == null ? " is not a button" : " is disabled");
        }
        // Listeners run in the order they were added.
        button.onClick.Invoke();
        return null;
    }

    /// <summary>Prints what changed on screen since the last print, an object a line.</summary>
    static void Print()
    {
        // The scene name and the time scale are tracked like objects, so a scene change or a pause
        // prints too.
        Dictionary<string, string> now = new Dictionary<string, string>
        {
            ["scene"] = SceneManager.GetActiveScene().name,
            ["Time.timeScale"] = "" + Time.timeScale
        };
        foreach (GameObject o in GameObject.all)
        {
            // The Text case sits above Graphic because a Text is also a Graphic. Transforms and
            // other components map to null, which is dropped below.
            IEnumerable<string> parts = o.GetComponents<Component>().Select(c => c switch
            {
                Text text => "\"" + text.text + "\"",
                Graphic graphic => "alpha " + graphic.canvasRenderer.GetAlpha(),
                Button button => button.interactable ? "enabled" : "disabled",
                AudioSource audio => audio.isPlaying ? "playing" : "silent",
                FPSPlayer player => "hitPoints " + player.hitPoints,
                WeaponBehavior weapon => "weapon " + weapon.weaponNumber + " ammo " + weapon.ammo,
                _ => null
            });
            // For example, a shown object whose Text reads Hi gives: shown, "Hi".
            now[o.name] = string.Join(", ", parts.Prepend(o.activeSelf ? "shown" : "hidden").Where(p => p != null));
        }
        foreach (KeyValuePair<string, string> pair in now)
        {
            // A known entry prints when its line has changed. A new entry prints unless it starts
            // hidden, and entries that vanished print nothing.
            if (printed.TryGetValue(pair.Key, out string was) ? was != pair.Value : !pair.Value.StartsWith("hidden"))
            {
                Console.WriteLine(pair.Key + ": " + pair.Value);
            }
        }
        printed = now;
    }
}
