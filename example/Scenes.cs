using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Tilemaps;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        SceneManager.Register("MainMenu", MainMenu);
        SceneManager.Register("MainLevel", MainLevel);
    }

    static void MainMenu()
    {
        new GameObject("PlayButton").AddComponent<LoadSceneOnClick>();
        new GameObject("ExitButton").AddComponent<ExitonClick>();
    }

    static void MainLevel()
    {
        Make("Floor", 0f, -0.5f, 24f, 1f, false);
        GameObject[] prefabs = { Pickup(Item.ItemType.Wrench, "Wrench", 0f), Pickup(Item.ItemType.RepairKit, "RepairKit", 0f), Pickup(Item.ItemType.DiveSuit, "DiveSuit", 0f) };
        foreach (GameObject prefab in prefabs)
            prefab.SetActive(false);
        Pickup(Item.ItemType.DiveSuit, "DiveSuit", 0f);
        SectionLight light = Place("SectionLight", 0f, 4f).AddComponent<SectionLight>();
        light.gameObject.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "darkness" };
        Valve valve1 = Side(1, -1f, prefabs, light, out Outlet outlet1);
        Valve valve2 = Side(2, 1f, prefabs, light, out Outlet outlet2);
        valve1.twinObject = outlet2;
        valve2.twinObject = outlet1;
        Crabs();
        new GameObject("EventManager").AddComponent<EventManager>();
        GameManager manager = new GameObject("GameManager").AddComponent<GameManager>();
        manager.audioSource = manager.gameObject.AddComponent<AudioSource>();
        manager.endGameSound = new AudioClip { name = "endGame" };
        manager.gameOverCanvas = new GameObject("GameOverCanvas").AddComponent<Canvas>();
        manager.player1Text = new GameObject("Player1Text").AddComponent<Text>();
        manager.player2Text = new GameObject("Player2Text").AddComponent<Text>();
    }

    static Valve Side(int n, float side, GameObject[] prefabs, SectionLight light, out Outlet outlet)
    {
        GameObject player = Player("Player" + n, 6f * side, n == 2, prefabs);
        GameManager.Player which = n == 1 ? GameManager.Player.Player1 : GameManager.Player.Player2;
        GameObject water = Make("Water" + n, 6f * side, -1.5f, 11.5f, 2f, true);
        water.AddComponent<Rigidbody2D>().isKinematic = true;
        water.AddComponent<Tilemap>();
        WaterLevel level = water.AddComponent<WaterLevel>();
        level.waterLevelForPlayer = which;
        level.targetHeight = new Vector3(0f, 1.5f, 0f);
        level.flowPerSecond = 0.5f;
        water.AddComponent<WaterFade>().curve = AnimationCurve.Linear(0f, 0f, 1f, 1f);
        Set(Make("Ladder" + n, 10.5f * side, 1.5f, 1f, 3f, true).AddComponent<Ladder>(), "player", player);
        Pickup(Item.ItemType.Wrench, "Wrench" + n, 6f * side);
        Pickup(Item.ItemType.RepairKit, "RepairKit" + n, 9f * side);
        Valve valve = Interactable<Valve>("Valve" + n, 7f * side, "valve", Item.ItemType.Wrench);
        outlet = Interactable<Outlet>("Outlet" + n, 9f * side, "outlet", Item.ItemType.RepairKit);
        outlet.playerOutlet = which;
        outlet.waterFlow = Make("WaterFlow" + n, 9f * side, 1.5f, 0.5f, 2f, true);
        outlet.waterFlow.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "waterFlow" };
        outlet.waterFlow.SetActive(false);
        Interactable<Lightswitch>("Lightswitch" + n, 3f * side, "switch", Item.ItemType.None).myLight = light;
        return valve;
    }

    static GameObject Player(string name, float x, bool controller, GameObject[] prefabs)
    {
        GameObject player = Make(name, x, 0.5f, 1f, 1f, false);
        player.AddComponent<Rigidbody2D>().drag = 3f;
        player.AddComponent<Animator>();
        player.AddComponent<AudioSource>();
        Set(player.AddComponent<PlayerMovement>(), "movementSpeed", 600f, "maxVelocity", 3f, "maxJumpforce", 11f, "controller", controller);
        Set(player.AddComponent<PlayerInventory>(), "WrenchPrefab", prefabs[0], "RepairKitPrefab", prefabs[1], "DiveSuitPrefab", prefabs[2], "controller", controller);
        Set(player.AddComponent<PlayerInteraction>(), "controller", controller);
        return player;
    }

    static void Crabs()
    {
        GameObject crab = Make("Crab", 0f, 0f, 0.5f, 0.5f, false);
        crab.tag = "Enemy";
        crab.AddComponent<Rigidbody2D>();
        crab.SetActive(false);
        Place("CrabDropper", -6f, 6f).AddComponent<CrabDropper>().crab = crab.transform;
    }

    static GameObject Pickup(Item.ItemType type, string name, float x)
    {
        GameObject item = Make(name, x, 0.5f, 0.5f, 0.5f, true);
        item.layer = LayerMask.NameToLayer("ItemPickup");
        item.AddComponent<AudioSource>();
        item.AddComponent<Item>().item = type;
        return item;
    }

    static T Interactable<T>(string name, float x, string look, Item.ItemType requiredItem) where T : Interact, new()
    {
        GameObject thing = Make(name, x, 0.5f, 0.5f, 0.5f, true);
        thing.layer = LayerMask.NameToLayer("Interactable");
        thing.AddComponent<SpriteRenderer>();
        thing.AddComponent<AudioSource>();
        T interact = thing.AddComponent<T>();
        interact.requiredItem = requiredItem;
        interact.onSprite = new Sprite { name = look + "On" };
        interact.offSprite = new Sprite { name = look + "Off" };
        interact.switchSound = new AudioClip { name = look };
        interact.failSound = new AudioClip { name = "fail" };
        return interact;
    }

    static GameObject Place(string name, float x, float y)
    {
        GameObject thing = new GameObject(name);
        thing.transform.position = new Vector3(x, y, 0f);
        return thing;
    }

    static GameObject Make(string name, float x, float y, float width, float height, bool trigger)
    {
        GameObject thing = Place(name, x, y);
        BoxCollider2D box = thing.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return thing;
    }

    static void Set(object target, params object[] fields)
    {
        for (int i = 0; i < fields.Length; i += 2)
            target.GetType().GetField((string)fields[i], BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, fields[i + 1]);
    }
}
