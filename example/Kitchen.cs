// The host's scene data: what Unity keeps in its scene and prefab files (objects, names, tags, layers, children,
// inspector fields and button targets), built in code. No game logic lives here.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Kitchen
{
    /// <summary>
    /// Height of the player's view camera above the floor, and the eye height that Aim measures
    /// from.
    /// </summary>
    const float ViewHeight = 5;

    public static void Register()
    {
        // Creates Application.persistentDataPath before anything else runs; CreateDirectory does
        // nothing when the folder already exists.
        Directory.CreateDirectory(Application.persistentDataPath);
        // Only the builders are stored here; each one runs inside Engine.Frame once its scene has
        // been asked to load.
        Engine.RegisterScene("Main", BuildMain);
        Engine.RegisterScene("Game", BuildGame);
        // Each prefab is kept by name and by its Resources path, and its lambda builds a fresh
        // copy on every Instantiate, with ItemSave added by Saved.
        Engine.Prefab("Potato", "Food/Potato", () => Saved(Food<vegetables>("Potato", "土豆", 3, 300)));
        Engine.Prefab("Lemon", "Food/Lemon", () => Saved(Food<vegetables>("Lemon", "柠檬", 2, 80)));
        Engine.Prefab("Salmon", "Food/Salmon", () => Saved(Food<Food>("Salmon", "三文鱼柳", 4, 200)));
        Engine.Prefab("PotPivot", "Ware/Pot", () => Saved(Ware<Pot>("Pot", "锅", ContainerType.Pan)));
        Engine.Prefab("FryingPanPivot", "Ware/FryingPan", () => Saved(Ware<Container>("FryingPan", "煎锅", ContainerType.FryingPan)));
        Engine.Prefab("BowlPivot", "Ware/Bowl", () => Saved(Ware<Container>("Bowl", "碗", ContainerType.Bowl)));
        Engine.Prefab("DishPivot", "Ware/Dish", () => Saved(Ware<dish>("Dish", "盘子", ContainerType.Dish)));
    }

    // the point seen from the start view turned by yaw and tilted down by pitch (degrees), h away along the floor
    static Vector3 Aim(float yaw, float pitch, float h)
    {
        // Converts degrees to radians. Aim(0, 0, 5) is (0, 5, 5), straight ahead at eye height,
        // and Aim(90, 0, 5) is (5, 5, 0). A positive pitch lowers the point by h·tan(pitch), so
        // Aim(0, 45, 2) is (0, 3, 2).
        double y = yaw * Math.PI / 180, p = pitch * Math.PI / 180;
        return new Vector3((float)(h * Math.Sin(y)), (float)(ViewHeight - h * Math.Tan(p)), (float)(h * Math.Cos(y)));
    }
    // the same, where that line is at height y
    static Vector3 OnTop(float yaw, float pitch, float y) => Aim(yaw, pitch, (ViewHeight - y) / (float)Math.Tan(pitch * Math.PI / 180));

    /// <summary>
    /// A null parent makes a root object; the position is set after parenting and is a world
    /// position.
    /// </summary>
    static GameObject Obj(string name, Transform parent, Vector3 position = default)
    {
        GameObject o = new GameObject(name);
        o.transform.SetParent(parent);
        o.transform.position = position;
        return o;
    }

    /// <summary>
    /// Adds the collider with its size, and also sets the object's tag and its layer, which is
    /// looked up by name.
    /// </summary>
    static T Box<T>(GameObject o, Vector3 size, string tag, string layer) where T : Collider, new()
    {
        T c = o.AddComponent<T>();
        c.size = size;
        o.tag = tag;
        o.layer = LayerMask.NameToLayer(layer);
        return c;
    }

    static GameObject Button(string name, Transform parent, UnityAction onClick)
    {
        GameObject o = Obj(name, parent);
        o.AddComponent<Button>().onClick.AddListener(onClick);
        return o;
    }

    static Text Text(string name, Transform parent) => Obj(name, parent).AddComponent<Text>();

    /// <summary>
    /// Deactivates the object before returning it, so Engine's AwakePending leaves the scripts on
    /// it and below it unawoken until something shows it.
    /// </summary>
    static GameObject Hidden(GameObject o)
    {
        o.SetActive(false);
        return o;
    }

    static GameObject Saved(GameObject o)
    {
        (o.transform.childCount > 0 && o.transform.GetChild(0).GetComponent<Container>() ? o.transform.GetChild(0).gameObject : o).AddComponent<ItemSave>();
        return o;
    }

    static int Layer(string name) => LayerMask.NameToLayer(name);

    // ---- items ----

    // an item: its script and a Rigidbody, tagged with what it is, on the item layer
    static T Item<T>(string name, string tag, string itemName, Transform parent, Vector3 position = default) where T : Item, new()
    {
        GameObject o = Obj(name, parent, position);
        o.tag = tag;
        o.layer = Layer("item");
        o.AddComponent<Rigidbody>();
        T item = o.AddComponent<T>();
        item.itemName = itemName;
        // The item layer is set on both the object and the script's own layer field.
        item.layer = Layer("item");
        return item;
    }

    static GameObject Food<T>(string name, string itemName, int slices, int weight) where T : UnContainer, new()
    {
        // Foods are built as untagged-parent roots tagged uncontainer; callers move them into
        // place afterwards.
        T f = Item<T>(name, "uncontainer", itemName, null);
        f.texPath = name;
        f.isCanBeCut = true;
        f.weight = weight;
        f.gameObject.AddComponent<ItemList>();
        f.gameObject.AddComponent<Temperature>();
        for (int i = 0; i < slices; i++)
        {
            // Slices sit 0.4 apart around the food's centre: three slices give x = −0.4, 0 and
            // 0.4. Each is an untagged, convex MeshCollider on the item layer.
            GameObject s = Obj(i.ToString(), f.transform, new Vector3((i - (slices - 1) / 2f) * 0.4f, 0, 0));
            Box<MeshCollider>(s, new Vector3(0.35f, 1, 1), "Untagged", "item").convex = true;
        }
        return f.gameObject;
    }

    // a container under its pivot; its first child is the body
    static GameObject Ware<T>(string name, string itemName, ContainerType type) where T : Container, new()
    {
        // The pivot name is the ware name plus Pivot, the same names Register gives the ware
        // prefabs, and the container is its one child, which Saved relies on.
        GameObject pivot = new GameObject(name + "Pivot");
        T c = Item<T>(name, "container", itemName, pivot.transform);
        c.containerType = type;
        c.lst = new List<UnContainer>();
        c.gameObject.AddComponent<ItemList>();
        Box<BoxCollider>(Obj("Body", c.transform), new Vector3(0.9f, 0.8f, 0.9f), "Untagged", "item");
        // Only the Pan type, used for the pot, gets a hidden water child with a renderer.
        if (type == ContainerType.Pan)
        {
            Hidden(Obj("water", c.transform, new Vector3(0, -0.7f, 0))).AddComponent<MeshRenderer>();
        }
        return pivot;
    }

    static GameObject Place(GameObject o, Transform parent, Vector3 position)
    {
        o.transform.SetParent(parent);
        o.transform.position = position;
        return o;
    }

    static void Knife(Transform parent, Vector3 position)
    {
        // Tagged knief; the Blade collider and the Cutter trigger are children, with the Cutter
        // 0.5 below the knife.
        Knief k = Item<Knief>("Knief", "knief", "菜刀", parent, position);
        Box<BoxCollider>(Obj("Blade", k.transform, position), new Vector3(0.3f, 0.5f, 1.2f), "Untagged", "item");
        GameObject cutter = Obj("Cutter", k.transform, position + new Vector3(0, -0.5f, 0));
        // The Cutter starts with isCut false and is a trigger collider on the trigger layer.
        cutter.AddComponent<Cutter>().isCut = false;
        Box<BoxCollider>(cutter, new Vector3(0.2f, 0.2f, 0.2f), "Untagged", "trigger").isTrigger = true;
    }

    static void Seasoning<T>(string name, string itemName, string texPath, Transform parent, Vector3 position) where T : Seasoning, new()
    {
        T s = Item<T>(name, "seasoning", itemName, parent, position);
        s.gameObject.AddComponent<Animation>();
        s.texPath = texPath;
        // Every seasoning, oil included, gets an Animation, an effect child with a ParticleSystem
        // and an offset of 0.5; texPath comes from the caller, e.g. salt or oil.
        s.offset = 0.5f;
        Box<BoxCollider>(Obj("Body", s.transform, position), new Vector3(0.5f, 1, 0.5f), "Untagged", "item");
        s.effect = Obj("effect", s.transform, position).AddComponent<ParticleSystem>();
    }

    static void Ladle(Transform parent, Vector3 position)
    {
        SoupLadle l = Item<SoupLadle>("SoupLadle", "supeLadle", "汤勺", parent, position);
        l.waterColor = new Color(0.9f, 0.7f, 0.3f);
        Box<BoxCollider>(Obj("Body", l.transform, position), new Vector3(0.4f, 1, 0.4f), "Untagged", "item");
        // The ladle's water child starts hidden; its tag is supeLadle.
        Hidden(Obj("water", l.transform, position)).AddComponent<MeshRenderer>();
    }

    // ---- stations ----

    static GameObject Table(string name, Vector3 center, Vector3 size)
    {
        // A table is an empty root whose Top child holds the collider, sized as the whole table
        // and tagged tabel on the item layer.
        GameObject table = Obj(name, null, center);
        Box<BoxCollider>(Obj("Top", table.transform, center), size, "tabel", "item");
        return table;
    }

    static T Utensil<T>(string name, string tag, CookingPattern pattern, float yaw) where T : CookingUtensil, new()
    {
        // All stations share pitch 16 and height 3.25, so h = 1.75 / tan 16° ≈ 6.1 along the
        // floor; only the yaw differs.
        Vector3 at = OnTop(yaw, 16, 3.25f);
        // Each station sits under its own root Stand object at the same point.
        GameObject o = Obj(name, Obj(name + "Stand", null, at).transform, at);
        Box<BoxCollider>(o, new Vector3(1.6f, 0.5f, 1.6f), tag, "utensil");
        T u = o.AddComponent<T>();
        u.pattern = pattern;
        return u;
    }

    static void Lamp(Transform parent)
    {
        Obj("lamp", parent, parent.position).AddComponent<MeshRenderer>().materials = new[] { new Material(), new Material() };
    }

    // ---- scenes ----

    static void BuildMain()
    {
        // The title scene: a canvas holding the Main script. Only Start gets a listener here,
        // while Contact and More get bare Buttons.
        GameObject canvas = Obj("Canvas", null);
        GameObject o = Obj("Main", canvas.transform);
        Main main = o.AddComponent<Main>();
        main.loading = Hidden(Obj("loading", o.transform));
        main.loading.AddComponent<Image>();
        Button("Start", o.transform, main.BtnStart);
        main.Contact = Obj("Contact", o.transform).AddComponent<Button>();
        main.More = Obj("More", o.transform).AddComponent<Button>();
    }

    /// <summary>
    /// Runs inside Engine.Frame with the build count raised, so no Awake runs until the whole scene
    /// exists and every field below is assigned.
    /// </summary>
    static void BuildGame()
    {
        GameObject ctrl = Obj("GameCtrl", null);
        ctrl.AddComponent<CameraController>();
        GameObject floor = Obj("Dimian", null);
        floor.AddComponent<MeshRenderer>();
        // Light0 is at (−2, 10, 0) and Light1 at (2, 10, 0); SwitchCtrl gets them below by these
        // names.
        for (int i = 0; i < 2; i++) Obj("Light" + i, null, new Vector3(i * 4 - 2, 10, 0));

        // the kitchen
        Transform items = Obj("Items", null).transform;
        Table("Board", new Vector3(0, 1.5f, 2), new Vector3(6, 3, 3.8f));
        // OnTop(0, 36, 3.5) ≈ (0, 3.5, 2.06), just above the Board, whose top is at y 3.
        Place(Food<vegetables>("Potato", "土豆", 3, 300), items, OnTop(0, 36, 3.5f));
        Knife(items, OnTop(30, 32, 3.5f));
        Seasoning<Seasoning>("Salt", "盐", "salt", items, OnTop(-30, 32, 3.5f));
        Ladle(items, OnTop(60, 32, 3.5f));
        Seasoning<Liquid>("Liquid", "葵花籽油", "oil", items, OnTop(-45, 40, 3.5f));

        Table("Shelf", new Vector3(-3.3f, 1.5f, 0), new Vector3(3, 3, 4));
        // The wares stand at pitch 28 and height 3.4, h ≈ 1.6 / 0.532 ≈ 3.0, at yaws −60 to −120,
        // toward negative x and the Shelf.
        Place(Ware<Pot>("Pot", "锅", ContainerType.Pan), items, OnTop(-80, 28, 3.4f));
        Place(Ware<Container>("FryingPan", "煎锅", ContainerType.FryingPan), items, OnTop(-100, 28, 3.4f));
        Place(Ware<Container>("Bowl", "碗", ContainerType.Bowl), items, OnTop(-120, 28, 3.4f));
        Place(Ware<dish>("Dish", "盘子", ContainerType.Dish), items, OnTop(-60, 28, 3.4f));

        Table("Table", new Vector3(0, 1.5f, -3), new Vector3(3, 3, 3));
        // Aim(150, 0, 5) is (2.5, 5, −4.33); lowering it by 3.5 puts the table's centre at y 1.5,
        // like the other tables. The Pass script goes on its Top child.
        GameObject pass = Table("PassTable", Aim(150, 0, 5) - new Vector3(0, 3.5f, 0), new Vector3(2, 3, 2));
        pass.transform.GetChild(0).gameObject.AddComponent<Pass>();
        // PassPanel sits 1.5 above the pass table's centre, level with its top, and is handed to
        // PlayerCtrl below.
        Transform passPanel = Obj("PassPanel", pass.transform, pass.transform.position + new Vector3(0, 1.5f, 0)).transform;

        // Stations stand at yaws 70, 90, 110 and 130; the gas cooker and the water pool both use
        // Stew.
        GasCooker gas = Utensil<GasCooker>("GasCooker", "gasCooker", CookingPattern.Stew, 70);
        Lamp(gas.transform);
        Obj("fire", gas.transform, gas.transform.position).AddComponent<ParticleSystem>();
        ToastOven toast = Utensil<ToastOven>("ToastOven", "toast", CookingPattern.Bake, 90);
        // The oven's lamp is a bare hidden object, while Lamp gives the gas cooker and decoct oven
        // a renderer with two materials.
        Hidden(Obj("lamp", toast.transform, toast.transform.position));
        DecoctOven decoct = Utensil<DecoctOven>("DecoctOven", "decoct", CookingPattern.Fry, 110);
        Lamp(decoct.transform);
        WaterPool pool = Utensil<WaterPool>("WaterPool", "waterPool", CookingPattern.Stew, 130);
        Obj("water", pool.transform, pool.transform.position).AddComponent<ParticleSystem>();

        // goods and names must stay index-aligned: entry i pairs a prefab name with the item name
        // shown for it.
        string[] goods = { "Potato", "Lemon", "Salmon", "Pot", "FryingPan", "Bowl", "Dish" };
        string[] names = { "土豆", "柠檬", "三文鱼柳", "锅", "煎锅", "碗", "盘子" };
        Transform shop = Obj("Shop", null).transform;
        for (int i = 0; i < goods.Length; i++)
        {
            // A negative pitch raises the point: Aim(140, −20, 6) has y = 5 + 6·tan 20° ≈ 7.18,
            // and the stands run from yaw 140 to 200.
            GameObject g = Obj("Sell" + goods[i], shop, Aim(140 + i * 10, -20, 6));
            Box<BoxCollider>(g, new Vector3(0.8f, 0.8f, 0.8f), "Untagged", "sell");
            // The first three entries, the foods, get Sell, and the wares get SellWare. Prices run
            // 5 + 3i, so 5, 8, 11, 14, 17, 20, 23; the weight is 200 for foods and 500 for wares.
            Sell s = i < 3 ? g.AddComponent<Sell>() : g.AddComponent<SellWare>();
            s.sellItem = names[i];
            s.path = goods[i];
            s.price = 5 + i * 3;
            s.weight = i < 3 ? 200 : 500;
        }

        Trash trash = Obj("Trash", null, Aim(-140, 24, 3.5f)).AddComponent<Trash>();
        // The Bin child holds the collider, tagged trash on the switch layer.
        Box<BoxCollider>(Obj("Bin", trash.transform, trash.transform.position), Vector3.one, "trash", "switch");
        Door door = Obj("Door", null, Aim(-90, 0, 8)).AddComponent<Door>();
        Box<BoxCollider>(door.gameObject, new Vector3(0.3f, 6, 3), "door", "switch");
        door.RotateAngle = new Vector3(0, 90, 0);
        Vector3 drawerAt = Aim(-160, 24, 4);
        Drawer drawer = Obj("Drawer", Obj("Cabinet", null, drawerAt).transform, drawerAt).AddComponent<Drawer>();
        Box<BoxCollider>(drawer.gameObject, new Vector3(1.2f, 1.2f, 1.2f), "drawer", "switch");
        // Points from the drawer back toward the origin along the floor, 0.8 long: drawerAt ≈
        // (−1.37, 3.22, −3.76) gives ≈ (0.27, 0, 0.75).
        drawer.EndValue = new Vector3(-drawerAt.x, 0, -drawerAt.z).normalized * 0.8f;

        // the player
        GameObject player = Obj("Player", null);
        PlayerCtrl pc = player.AddComponent<PlayerCtrl>();
        player.AddComponent<PlayerMove>();
        player.AddComponent<NavMeshAgent>();
        // The view child sits at ViewHeight and is tagged MainCamera, which is how Camera.main,
        // used by CameraController, finds it.
        GameObject view = Obj("view", player.transform, new Vector3(0, ViewHeight, 0));
        view.tag = "MainCamera";
        view.AddComponent<Camera>();
        Obj("hand", player.transform, new Vector3(0, 3, 1));
        pc.item_par = items;
        pc.PassPanel = passPanel;

        GameObject switches = Obj("Switches", null);
        SwitchCtrl sc = switches.AddComponent<SwitchCtrl>();
        // Ware switch i below stands at yaw 70 + 20i, the same yaw as the station at index i here:
        // gas 70, toast 90, decoct 110, pool 130.
        sc.AllWareArr = new[] { gas.gameObject, toast.gameObject, decoct.gameObject, pool.gameObject };
        // Found by name, so this depends on the lights created above.
        sc.lightArr = new[] { GameObject.Find("Light0"), GameObject.Find("Light1") };
        Transform wares = Obj("WareSwitches", switches.transform).transform;
        for (int i = 0; i < 4; i++) Box<BoxCollider>(Obj("Switch" + i, wares, Aim(70 + i * 20, 28, 5)), new Vector3(0.5f, 0.5f, 0.5f), "wareSwitch", "Default");
        Transform lights = Obj("LightSwitches", switches.transform).transform;
        // Light switches sit at yaws −20 and 20; pitch −30 puts them above eye height, at y ≈ 7.9.
        for (int i = 0; i < 2; i++) Box<BoxCollider>(Obj("Switch" + i, lights, Aim(i * 40 - 20, -30, 5)), new Vector3(0.4f, 0.4f, 0.4f), "lightSwitch", "Default");

        // the screen
        Transform canvas = Obj("Canvas", null).transform;
        UICtrl ui = ctrl.AddComponent<UICtrl>();
        ui.center = Obj("Center", canvas).transform;
        // Creates one child per CENTER_TYPE name in declaration order, with only Point shown;
        // UICenterCtrl picks children by the enum's value, so the two orders must match.
        foreach (string type in Enum.GetNames(typeof(CENTER_TYPE))) Obj(type, ui.center).SetActive(type == "Point");
        ui.itemPanel = Hidden(Obj("ItemPanel", canvas));
        ui.txt_name = Text("Name", ui.itemPanel.transform);
        ui.txt_info = Text("Info", ui.itemPanel.transform);
        ui.seasoningPar = Obj("List", ui.itemPanel.transform).transform;
        // A prefab with no path: UICtrl instantiates it for each seasoning row, but Resources.Load
        // cannot find it.
        ui.SeasoningPre = Engine.Prefab("SeasoningUI", null, SeasoningRow);

        pc.CloseBtn = Button("CloseBtn", canvas, pc.Btn_Close);
        Button("ActionBtn", canvas, pc.ButtonClick);
        Button("OperateBtn", canvas, sc.Btn_Operation);
        GameObject stick = Obj("JoyStick", canvas, new Vector3(150, 150, 0));
        JoyStick js = stick.AddComponent<JoyStick>();
        js.bg = (RectTransform)stick.transform;
        // The stick's own transform serves as the background rect, 200 by 200, and the Stick child
        // starts on the same point.
        js.bg.sizeDelta = new Vector2(200, 200);
        js.content = Obj("Stick", stick.transform, stick.transform.position).transform;
        Obj("ViewPanel", canvas).AddComponent<TouchPanel>();
        Transform order = Obj("Order", canvas).transform;

        // Hidden, so CookBook's Awake waits until the book is first shown.
        CookBook cb = Hidden(Obj("CookBook", canvas)).AddComponent<CookBook>();
        cb.menuTexture = Obj("Picture", cb.transform).AddComponent<Image>();
        cb.menuName = Text("Name", cb.transform);
        cb.menuSeasoning = Text("Seasoning", cb.transform);
        cb.menuCooking = Text("Cooking", cb.transform);
        Button("CloseBtn", cb.transform, cb.Close);

        // One card template is shared by Menu and GameManager.
        GameObject greens = Engine.Prefab("Greens", null, Card);
        Menu menu = BuildMenu(canvas, cb, greens);
        Button("MenuBtn", canvas, () => menu.gameObject.SetActive(true));
        GreenTip greenTip = Obj("GreenTip", canvas).AddComponent<GreenTip>();
        greenTip.GreenTipFrame = Frame("GreenTipFrame", greenTip.transform);
        SkinTip skinTip = Obj("SkinTip", canvas).AddComponent<SkinTip>();
        skinTip.TipFrame = Frame("TipFrame", skinTip.transform);

        GameManager gm = ctrl.AddComponent<GameManager>();
        gm.CB = cb;
        gm.Greens = greens;
        gm.Greens_par = order;
        gm.Dimian = floor;
        ctrl.AddComponent<SaveCtrl>();
    }

    static Menu BuildMenu(Transform canvas, CookBook cb, GameObject greens)
    {
        GameObject o = Hidden(Obj("Menu", canvas));
        Menu menu = o.AddComponent<Menu>();
        menu.CB = cb;
        menu.GreensPre = greens;
        menu.cookBook = Obj("CookBookPanel", o.transform);
        menu.GreensPar = Obj("GreensPar", menu.cookBook.transform).transform;
        menu.skin = Hidden(Obj("SkinPanel", o.transform));
        Skin skin = menu.skin.AddComponent<Skin>();
        skin.skin = Obj("skins", menu.skin.transform).transform;
        Transform thumbs = Obj("Thumbs", menu.skin.transform).transform;
        for (int i = 0; i < 3; i++)
        {
            // Copies i because a C# for variable is shared by all iterations; without n, every
            // lambda would see 3.
            int n = i;
            GameObject s = Obj(i.ToString(), skin.skin);
            GameObject mask = Obj("mask", s.transform);
            Obj("AdImage", mask.transform);
            Obj("lock", mask.transform);
            Button("Wear", s.transform, () => skin.ChoosedSkin(n));
            Button("Unlock", s.transform, () => skin.UnlockSkin(n));
            Button(i.ToString(), thumbs, () => skin.ChooseSkin(n));
        }
        menu.btn_CookBookOpen = Obj("CookBookTab", o.transform);
        menu.btn_SkinOpen = Hidden(Obj("SkinTab", o.transform));
        menu.Help = Hidden(Obj("Help", o.transform));
        GameHelp help = menu.Help.AddComponent<GameHelp>();
        // The pages container and each page start hidden; button Page i calls Btn_Click with i.
        help.help = Hidden(Obj("pages", help.transform));
        for (int i = 0; i < 3; i++)
        {
            int n = i;
            Hidden(Obj(i.ToString(), help.help.transform));
            Button("Page" + i, help.transform, () => help.Btn_Click(n));
        }
        Button("CloseBtn", help.transform, help.Btn_Close);
        Button("HelpBtn", o.transform, menu.Btn_Help);
        Button("CookBookBtn", o.transform, menu.Btn_CookBook);
        Button("SkinBtn", o.transform, menu.Btn_Skin);
        Button("ResumeBtn", o.transform, menu.Btn_Resume);
        return menu;
    }

    static GameObject Frame(string name, Transform parent)
    {
        GameObject frame = Hidden(Obj(name, parent));
        // Yes and No get Buttons with no listeners here.
        Obj("YesBtn", frame.transform).AddComponent<Button>();
        Obj("NoBtn", frame.transform).AddComponent<Button>();
        return frame;
    }

    // the recipe card
    static GameObject Card()
    {
        GameObject o = new GameObject("Greens");
        Greens g = o.AddComponent<Greens>();
        // Clicking the card calls Greens.Click, and clicking its lock child calls Unlock.
        o.AddComponent<Button>().onClick.AddListener(g.Click);
        Obj("Picture", o.transform).AddComponent<Image>();
        g.lockObj = Button("lock", o.transform, g.Unlock);
        g.AdObj = Obj("AdObj", o.transform);
        return o;
    }

    static GameObject SeasoningRow()
    {
        // The row that UICtrl.ShowList instantiates and fills through SeasoningUI.Init.
        GameObject o = new GameObject("SeasoningUI");
        SeasoningUI row = o.AddComponent<SeasoningUI>();
        row.img = Obj("Icon", o.transform).AddComponent<Image>();
        row.txt_name = Text("Name", o.transform);
        row.txt_count = Text("Count", o.transform);
        return o;
    }
}
