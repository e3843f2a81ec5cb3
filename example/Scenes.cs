// The two scenes, built in code as their scene files hold them: prefabs under an inactive holder,
// serialized fields set by reflection, blank placeholder sprites, materials and clips, UI rects.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Lobby()
    {
        Audio();
        var heads = Placeholders<Sprite>("head", 2);
        var canvas = Make("Canvas", null, 0, 0, 800, 600);
        var selectHead = Make("SelectHead", canvas, 0, 0, 800, 600);
        var selectTail = Make("SelectTail", canvas, 0, 0, 800, 600);
        var dialog = Make("DialogUnlock", canvas, 0, 0, 400, 300);
        var prefabs = Make("Prefabs", null);

        var btnHead = Make("BtnHead", prefabs, 0, 0, 100, 100);
        Add<UIBtnHead>(btnHead, "imgHead", Add<Image>(btnHead),
            "txtId", Add<Text>(Make("Id", btnHead, 0, -40, 40, 20)),
            "imgLocked", Add<Image>(Make("Lock", btnHead, 0, 0, 40, 40), "sprite", new Sprite { name = "lock" }));
        Add<UISelectHead>(selectHead, "headSpriteArray", heads, "btnHeadPrefab", btnHead,
            "contentRect", Make("Content", selectHead, 0, 0, 800, 200).transform,
            "uiDialogUnlock", Add<UIDialogUnlock>(dialog, "btnByCoin", Btn("BtnByCoin", dialog, -100), "btnByFree", Btn("BtnByFree", dialog, 100)),
            "txtCoin", Add<Text>(Make("Coin", selectHead, 300, 250, 100, 40)));

        var btnTail = Make("BtnTail", prefabs, 0, -150, 100, 60);
        Add<UIBtnTail>(btnTail, "imgTail", Add<Image>(btnTail));
        Add<UISelectTail>(selectTail, "tailSpriteArray", Placeholders<Sprite>("tail", 3), "btnTailPrefab", btnTail,
            "contentRect", Make("TailContent", selectTail, 0, -150, 800, 200).transform,
            "imgHead", Add<Image>(Make("HeadImage", selectTail, -250, 150, 100, 60)), "headsprs", heads,
            "imgChains", new[] { Chain(selectTail, 1), Chain(selectTail, 2) },
            "imgSelectedTails", new[] { Slot(selectTail, 1), Slot(selectTail, 2) },
            "loadEffects", Enumerable.Range(0, 4).Select(i => Make("Effect" + i, selectTail, 0, 100, 0, 0, false)).ToArray());
        Add<LobbyManager>(Make("LobbyManager", null), "selectHead", selectHead, "selectTail", selectTail);

        selectTail.SetActive(false);
        dialog.SetActive(false);
        prefabs.SetActive(false);
    }

    public static void Game()
    {
        Audio();
        Add<EventManager>(Make("EventManager", null));
        var camera = Add<CamFollow>(Make("Camera", null));
        camera.transform.position = new Vector3(0, 0, -10);
        var prefabs = Make("Prefabs", null);

        var theme = Make("Theme", null);
        var maps = new[] { Make("Map0", theme, 0, 0, 0, 0, false), Make("Map1", theme, 0, 0, 0, 0, false) };
        Add<ThemeManager>(theme, "dayBg", Make("DayBg", theme), "nightBg", Make("NightBg", theme), "maps", maps,
            "te2D", maps.Select(m => Add<TerrainEditor2D>(m)).ToArray(),
            "mrMain", maps.Select(m => Add<MeshRenderer>(Make("Main", m))).ToArray(),
            "mrCap", maps.Select(m => Add<MeshRenderer>(Make("Cap", m))).ToArray(),
            "dayMaterials", new[] { new Material { name = "dayMain" }, new Material { name = "dayCap" } },
            "nightMaterials", new[] { new Material { name = "nightMain" }, new Material { name = "nightCap" } });

        var train = Make("Train", null);
        var trainCollider = Make("TrainCollider", train);
        trainCollider.tag = "StarCollider";
        Add<Collider2D>(trainCollider);
        Add<TrainManager>(train, "camFollow", camera, "headParts", Parts("Engine", train, 2, 20),
            "tail01Parts", Parts("WagonA", train, 3, 10), "tail02Parts", Parts("WagonB", train, 3, 0));

        var goods = new[] { Make("Goods0", prefabs), Make("Goods1", prefabs) };
        foreach (var g in goods)
        {
            g.tag = "Goods";
            Add<Collider2D>(g);
        }
        var canvas = Make("Canvas", null, 0, 0, 800, 600);
        var supplies = new[] { 1, 2 }.Select(s => Add<SupplyCtrl>(Make("Supply" + s, canvas, 0, -250, 800, 100), "goods", goods)).ToArray();
        foreach (var s in new[] { 1, 2 })
        {
            var station = Make("Station" + s, null, 100 * s, 0);
            Add<Collider2D>(station);
            Add<Station>(station);
            var supply = supplies[s - 1].gameObject;
            Add<SupplyCtrl>(supply, "shippingPorts", new[] { Make("Port" + s + "_0", station, 100 * s, 5).transform, Make("Port" + s + "_1", station, 100 * s + 5, 5).transform },
                "btnLoadGoods01", Btn("Load" + s + "_0", supply, -300), "btnLoadGoods02", Btn("Load" + s + "_1", supply, -150),
                "btnTurnOn", Btn("End" + s, supply, 300).gameObject);
        }
        Add<SupplyCtrl>(supplies[0].gameObject, "nextSupply", supplies[1].gameObject);
        Add<Collider2D>(Add<Star>(Make("Star", null, 150, 5), "expPrefab", Make("Burst", prefabs)).gameObject);
        Add<Collider2D>(Add<Finish>(Make("Finish", null, 300, 0)).gameObject);

        var dialog = Make("DialogComplete", canvas, 0, 0, 400, 300);
        var ui = Add<UIManager>(canvas, "dialogComplete", dialog, "txtReward", Add<Text>(Make("Reward", dialog, 0, 50, 100, 40)));
        Btn("Next", dialog, 0).onClick.AddListener(ui.NextMission);

        supplies[1].gameObject.SetActive(false);
        dialog.SetActive(false);
        prefabs.SetActive(false);
    }

    static void Audio()
    {
        var audio = Make("Audio", null);
        Add<AudioManager>(audio, "musicSource", Add<AudioSource>(Make("Music", audio), "clip", new AudioClip { name = "music" }),
            "soundSource", Add<AudioSource>(Make("Sound", audio)), "touchStar", new AudioClip { name = "touchStar" },
            "fallFood", new AudioClip { name = "fallFood" }, "selectHead", new AudioClip { name = "selectHead" },
            "dianhan", new AudioClip { name = "dianhan" });
    }

    /// <summary>
    /// A new object under parent; a width makes it a UI rect.
    /// </summary>
    static GameObject Make(string name, GameObject parent, float x = 0, float y = 0, float width = 0, float height = 0, bool active = true)
    {
        var g = new GameObject(name);
        if (width > 0)
        {
            g.AddComponent<RectTransform>().size = new Vector2(width, height);
        }
        g.transform.SetParent(parent?.transform);
        g.transform.position = new Vector3(x, y, 0);
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// The component of type T on g, added if missing, with the given fields set as the scene file
    /// sets them: name, value, name, value...
    /// </summary>
    static T Add<T>(GameObject g, params object[] fields) where T : Component, new()
    {
        var c = g.GetComponent<T>() ?? g.AddComponent<T>();
        for (int i = 0; i < fields.Length; i += 2)
        {
            typeof(T).GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(c, fields[i + 1]);
        }
        return c;
    }

    static T[] Placeholders<T>(string name, int count) where T : Object, new()
    {
        return Enumerable.Range(0, count).Select(i => new T { name = name + i }).ToArray();
    }

    static Button Btn(string name, GameObject parent, float x)
    {
        var g = Make(name, parent, x, parent.transform.position.y, 100, 40);
        Add<Image>(g, "sprite", new Sprite { name = "button" });
        return Add<Button>(g);
    }

    static Image Chain(GameObject parent, int i)
    {
        return Add<Image>(Make("Chain" + i, parent, 200 * i - 450, 100, 20, 10), "enabled", false, "sprite", new Sprite { name = "chain" });
    }

    static Image Slot(GameObject parent, int i)
    {
        return Add<Image>(Make("SelectedTail" + i, parent, 200 * i - 300, 150, 100, 60), "color", new Color());
    }

    static GameObject[] Parts(string name, GameObject train, int count, float x)
    {
        return Enumerable.Range(0, count).Select(i =>
        {
            var g = Make(name + i, train, x);
            Add<Rigidbody2D>(g);
            Add<WheelJoint2D>(g, "motor", new JointMotor2D { motorSpeed = 300, maxMotorTorque = 1000 });
            if (name != "Engine")
            {
                Add<Collider2D>(Add<WareHouse>(g).gameObject);
            }
            return g;
        }).ToArray();
    }
}
