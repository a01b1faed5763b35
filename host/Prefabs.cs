// The prefab table: each Resources.Load path and pool prefab whose object must carry project
// components, with the references between project objects a prefab holds and the array lengths
// the code indexes. Buttons a player reaches by `click` are wired here as the editor would wire
// Button.onClick; everything else is left to the engine's blank placeholders.
using System;
using System.Reflection;
using Pathfinding;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Register builds the whole table in one pass. GameHost runs it after Scenes.Register and before
/// the boot scene loads, so every scene is loaded after these paths are registered.
/// </summary>
static class Prefabs
{
    // Pool prefabs live at these paths; the scene's SpawnPool lists them by name.
    internal const string PoolPath = "Pool/";
    /// <summary>
    /// Scenes.MainGame loads each name here under PoolPath into the SpawnPool, so every entry needs
    /// a PoolPrefab registration below, and all nine have one. The car and bus bodies made by Model
    /// also live under PoolPath but are not in this list.
    /// </summary>
    internal static readonly string[] Pool = { "Family", "Customer", "Target", "Bus", "Truck", "VipCar", "ScattersMoneyShow", "ScattersDiamondShow", "ButtonFlash1" };

    internal static void Register()
    {
        // Each UI call names a path under Prefabs/UI/ and a fill that adds the panel component and
        // wires its children. The fill runs inside the prefab's factory, not at this line.
        UI("Load/UI_Load", go => go.AddComponent<Loadprogress>());
        UI("Image/ProfitBanner", go => go.AddComponent<UI_ProfitBanner>());
        UI("MainMenu/UI_mainMenu", MainMenu);
        UI("Offline/UI_offline", Offline);
        UI("Cashier/UI_Cashier", Cashier);
        UI("Area/UI_Area", Area);
        UI("Office/UI_office", Office);
        UI("Parking/UI_Parking", Parking);
        UI("Task/UI_task", go =>
        {
            UI_Task t = go.AddComponent<UI_Task>();
            Btn(go, "BT_Back", t.Close);
            t.getReward = Btn(go, "getReward", t.GetReward);
            // The prefab's number, read before the first mission is shown.
            t.maxText = go.transform.Find("maxText").GetComponent<Text>();
            t.maxText.text = "0";
        });
        // Argument order matters in these pop-ups. The first argument adds the component and takes
        // its decline method, and only then does GetComponent find that same component for the
        // accept method.
        UI("OtherAD/UI_OtherAd", go => Choice(go, go.AddComponent<UI_OtherAdvertise>().NoThanks, go.GetComponent<UI_OtherAdvertise>().GetReward));
        UI("Fast_customer/UI_fast_cashier", go => Choice(go, go.AddComponent<FastCahier>().NoThanks, go.GetComponent<FastCahier>().GetReward));
        UI("Quick_checkOut/UI_quick_checkOut", go => Choice(go, go.AddComponent<UI_Quick_checkOut>().NoThanks, go.GetComponent<UI_Quick_checkOut>().WatchVideo));
        UI("VIP/UI_VIP", go => Choice(go, go.AddComponent<UI_VIP>().NoThanks, go.GetComponent<UI_VIP>().GetReward));
        UI("Extra_customer/UI_extra_customer", go => Choice(go, go.AddComponent<UI_ExtraCustomer>().NoThanks, go.GetComponent<UI_ExtraCustomer>().GetReward));
        UI("Advertising/UI_Advertising", go => Choice(go, go.AddComponent<UIAdvertising>().NoThanks, go.GetComponent<UIAdvertising>().VideoClick));
        // Here the panel root is itself the button, and its click calls UI_Teach.Click.
        UI("Teach/UI_Teach", go => go.GetComponent<Button>().onClick.AddPersistentListener(go.AddComponent<UI_Teach>().Click));
        UI("FamilySystem/FamilySystem", FamilySystem);
        // The same wiring as CreateRole below, which builds this panel outside the prefab table
        // for the CreateRole scene.
        UI("CreateRole/UI_CreateRole", RolePanel);
        UI("NewCity/UI_NewCity", go =>
        {
            UI_NewCity n = go.AddComponent<UI_NewCity>();
            Btn(go, "BT_NewCity", n.NewCity);
            Btn(go, "BT_Back", n.Back);
        });
        UI("Settings/UI_Setting", go =>
        {
            UI_Setting t = go.AddComponent<UI_Setting>();
            // Btn returns the Button, so the chain reaches each toggle's Text child and stores it
            // in musicText or soundText.
            t.musicText = Btn(go, "BT_Music", t.Music).transform.Find("Text").GetComponent<Text>();
            t.soundText = Btn(go, "BT_Sound", t.SoundEffect).transform.Find("Text").GetComponent<Text>();
            Btn(go, "BT_Back", t.Back);
        });
        UI("Stastistics/UI_stastistics", go =>
        {
            UI_stastistics t = go.AddComponent<UI_stastistics>();
            t.content = go.transform.Find("Scroll View/Viewport/Content");
            // The row template, shown by the panel on each copy.
            t.grid = go.transform.Find("grid").gameObject;
            // The grid component sits on the template, so every copy made from it carries one. The
            // template is then hidden.
            t.grid.AddComponent<UI_Stastistics_Grid>();
            t.grid.SetActive(false);
            Btn(go, "BT_Back", t.Back);
        });
        UI("EpicUpdate/UI_epicUpdate", go => Btn(go, "BT_Back", go.AddComponent<UI_epicUpdate>().Back));
        UI("Manager/UI_manager", go => Btn(go, "BT_Back", go.AddComponent<UI_manager>().Back));

        // Built without Prefab's naming and fill: the object is always called Salesperson and gets
        // only the Salesperson component.
        Engine.RegisterPrefab("Prefabs/people/Salesperson", () => new GameObject("Salesperson", typeof(Salesperson)));
        // The parking lot of each grade: a click on it opens the parking panel.
        for (int i = 1; i <= 9; i++)
            Engine.RegisterPrefab("Prefabs/parking/parking_lvl_" + i, () => new GameObject("parking", typeof(UIOpenClick)));

        PoolPrefab("Family", go =>
        {
            Family f = go.AddComponent<Family>();
            // car_model gets a one-element array. Model registers the FamilyCar body and returns
            // its loaded prefab.
            f.car_model = new[] { Model("FamilyCar") };
            // The Customer pool prefab, loaded by path at the time this fill runs.
            f.Customer = Resources.Load<GameObject>(PoolPath + "Customer");
        });
        PoolPrefab("Customer", go => go.AddComponent<Customer>());
        // An assignment serves as the lambda body. It adds Bus and sets its one-element Bus_model
        // in the same expression.
        PoolPrefab("Bus", go => go.AddComponent<Bus>().Bus_model = new[] { Model("BusModel") });
        PoolPrefab("Truck", go => go.AddComponent<Truck>());
        PoolPrefab("VipCar", go =>
        {
            // The Pathfinding library's RichAI and its helper components go on before VipCar, so
            // they are already on the object when VipCar is added.
            go.AddComponent<PathfindSimple>();
            go.AddComponent<RichAI>();
            go.AddComponent<BoxCollider>();
            VipCar v = go.AddComponent<VipCar>();
            // The child silengzhui is stored in the field silengzhu.
            v.silengzhu = go.transform.Find("silengzhui").gameObject;
            v.car_model = new[] { Model("VipCarModel") };
        });
        // Markers and effects: blank objects; their named children are blank placeholders.
        foreach (string name in new[] { "Target", "ScattersMoneyShow", "ScattersDiamondShow", "ButtonFlash1" })
            PoolPrefab(name, go => { });
    }

    static void UI(string path, Action<GameObject> fill) => Prefab("Prefabs/UI/" + path, fill);

    static void PoolPrefab(string name, Action<GameObject> fill) => Prefab(PoolPath + name, fill);

    /// <summary>
    /// Shared by UI and PoolPrefab. The factory makes a fresh object named after the last path
    /// segment and runs fill on it, so each call of the factory yields new components. For
    /// "Prefabs/UI/Task/UI_task" the name is "UI_task". A path with no slash gives LastIndexOf -1,
    /// so the whole path becomes the name.
    /// </summary>
    static void Prefab(string path, Action<GameObject> fill) =>
        Engine.RegisterPrefab(path, () =>
        {
            GameObject go = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
            fill(go);
            return go;
        });

    // A car or bus body: a prefab of its own, played through its Animation.
    static GameObject Model(string name)
    {
        // Registration comes first so that the Load on the next line finds this path. The body is
        // a bare object with an Animation.
        Engine.RegisterPrefab(PoolPath + name, () => new GameObject(name, typeof(Animation)));
        return Resources.Load<GameObject>(PoolPath + name);
    }

    // The Button at path under go (made if missing), calling call on click.
    static Button Btn(GameObject go, string path, UnityAction call)
    {
        // The lookup path is relative to go, such as "BG/BT_Task" for the main menu. The wired
        // Button is returned so that callers can store it.
        Button b = go.transform.Find(path).GetComponent<Button>();
        b.onClick.AddPersistentListener(call);
        return b;
    }

    // A long-press button (ChangAn) at path: the press and every interval while held raise its
    // event; flash marks the button for the press effect.
    static UnityEvent LongPress(GameObject go, string path, string flash)
    {
        // ChangAn goes on the object at path, and its go field gets the flash child under it, for
        // example "UpdateCashier/BT_update/itemUpdate" for the area panel.
        ChangAn press = go.transform.Find(path).gameObject.AddComponent<ChangAn>();
        press.go = go.transform.Find(path + "/" + flash).gameObject;
        // The long-press event is the private instance field m_OnLongpress. It is read by
        // reflection and returned so the caller can add its own persistent listener.
        return (UnityEvent)typeof(ChangAn).GetField("m_OnLongpress", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(press);
    }

    // A pop-up's two buttons: decline and accept.
    static void Choice(GameObject go, UnityAction no, UnityAction yes)
    {
        // Both buttons sit under BG, and every pop-up passed to Choice is wired with this layout.
        Btn(go, "BG/BT_nothanks", no);
        Btn(go, "BG/BT_watchVideo", yes);
    }

    // The role panel, also placed in the "CreateRole" scene.
    internal static GameObject CreateRole()
    {
        // Built directly rather than through the prefab table. Scenes parents the result under
        // that scene's canvas.
        GameObject go = new GameObject("UI_CreateRole");
        RolePanel(go);
        return go;
    }

    static void RolePanel(GameObject go)
    {
        UI_CreateRole r = go.AddComponent<UI_CreateRole>();
        Btn(go, "BT_male", r.ChooseMale);
        Btn(go, "BT_female", r.ChooseFemale);
        Btn(go, "BT_ok", r.Confirm);
    }

    static void MainMenu(GameObject go)
    {
        UI_MainMenu m = go.AddComponent<UI_MainMenu>();
        // Each menu button is wired and kept in its UI_MainMenu field. The Task button's complete
        // badge starts hidden.
        m.Task = Btn(go, "BG/BT_Task", m.TaskClick);
        go.transform.Find("BG/BT_Task/complete").gameObject.SetActive(false);
        m.NewCity = Btn(go, "BG/BT_NewCity", m.NewCityClick);
        m.Manager = Btn(go, "BG/BT_Manager", m.ManagerClick);
        m.Settings = Btn(go, "BG/BT_Settings", m.SettingsClick);
        m.Stastistics = Btn(go, "BG/BT_Stastistics", m.StastisticsClick);
        m.BuyEpicUpdate = Btn(go, "BG/BT_EpicUpdate", m.BuyEpicUpdateClick);
        m.WatchVideo = Btn(go, "BG/BT_WatchVideo", m.WatchVideoClick);
        m.FamilyButton = Btn(go, "BG/BT_Family", m.FamilySystemClick);
        m.Event = go.transform.Find("Event").gameObject;
        // The four event buttons share CheckEvent and differ only by the id baked into the
        // persistent call: BusEvent 0, ExpressCheckoutEvent 1, FastTrackCashierEvent 2,
        // AdvertisementEvent 3.
        m.BusEvent = EventBtn(go, "Event/BusEvent", m, 0);
        m.ExpressCheckoutEvent = EventBtn(go, "Event/ExpressCheckoutEvent", m, 1);
        m.FastTrackCashierEvent = EventBtn(go, "Event/FastTrackCashierEvent", m, 2);
        m.AdvertisementEvent = EventBtn(go, "Event/AdvertisementEvent", m, 3);
    }

    static Button EventBtn(GameObject go, string path, UI_MainMenu m, int id)
    {
        Button b = go.transform.Find(path).GetComponent<Button>();
        // The int overload stores id as the call's fixed argument, so a click on this button
        // always calls CheckEvent with that one id.
        b.onClick.AddPersistentListener<int>(m.CheckEvent, id);
        return b;
    }

    static void Offline(GameObject go)
    {
        UI_Offline o = go.AddComponent<UI_Offline>();
        o.bt_Back = Btn(go, "BT_Back", o.Back);
        // video keeps the BT_video button's GameObject rather than the Button.
        o.video = Btn(go, "BT_video", o.GetTwoTimesProfit).gameObject;
        Btn(go, "BT_useDiamond", o.GetThreeTimesProfit);
        Btn(go, "BT_noManager", o.NoManager);
        Btn(go, "BT_Manager", o.HaveManager);
        go.transform.Find("ProfitNumText").GetComponent<Text>();
    }

    static void Cashier(GameObject go)
    {
        UICashier c = go.AddComponent<UICashier>();
        Btn(go, "BT_Close", c.Close);
        Transform content = go.transform.Find("Cashier_bg/Scroll View/Viewport/content");
        // addItem is the hire row inside the scroll content. Its bt_employ path is looked up
        // relative to the row, not the panel.
        c.addItem = content.Find("addEmployGrid").gameObject;
        Btn(c.addItem, "bt_employ", c.AddItem);
        c.addItem.transform.Find("bt_employ/GameObject");
        c.addItem.transform.Find("description").GetComponent<Text>();
        go.transform.Find("Cashier_bg/Serverd").GetComponent<Text>();
        // The row template is part of the panel, so its long-press button calls this panel.
        GameObject row = go.transform.Find("cashierPreb").gameObject;
        c.cashierPreb = row;
        foreach (string text in new[] { "cashierEmploy/grade", "cashierEmploy/serialNumber", "perMinText", "waitNum", "bt_update/costText" })
            row.transform.Find(text).GetComponent<Text>();
        // The template's long-press passes the fixed argument 0 to UpdateCashier, and its flash
        // child is the one named GameObject.
        LongPress(row, "bt_update", "GameObject").AddPersistentListener<int>(c.UpdateCashier, 0);
    }

    static void Area(GameObject go)
    {
        UI_Area a = go.AddComponent<UI_Area>();
        Btn(go, "BT_Back", a.Back);
        // Here the long-press calls UpdateCashier with no argument, unlike the cashier row's int
        // call. Hire, salary and paging are plain clicks.
        LongPress(go, "UpdateCashier/BT_update", "itemUpdate").AddPersistentListener(a.UpdateCashier);
        Btn(go, "EmployCashier/BT_update", a.EmployCashier);
        // The hire price's label, which the panel shows and hides by GameObject.Find.
        go.transform.Find("EmployCashier/BT_update/CostText").GetComponent<Text>();
        Btn(go, "SalaryUpdate/BT_update", a.SalaryUpdate);
        Btn(go, "BT_GoLeft", a.GoLeft);
        Btn(go, "BT_GoRight", a.GoRight);
    }

    // UI_Office sits on a child: its Back destroys its parent, the whole panel.
    static void Office(GameObject go)
    {
        GameObject child = go.transform.Find("Office").gameObject;
        UI_Office o = child.AddComponent<UI_Office>();
        Btn(child, "BT_Back", o.Back);
        Btn(child, "BT_Stastistics", o.GoToStastistics);
        // Ten grids, grid2 through grid11. For i = 5, grid5's Button calls Build(5), the field
        // cost5 gets the Text at grid5/Button/cost, and bt5 gets grid5/bt. GetField without flags
        // finds public fields only.
        for (int i = 2; i <= 11; i++)
        {
            Transform grid = child.transform.Find("Scroll View/Viewport/Content/grid" + i);
            grid.Find("Button").GetComponent<Button>().onClick.AddPersistentListener<int>(o.Build, i);
            typeof(UI_Office).GetField("cost" + i).SetValue(o, grid.Find("Button/cost").GetComponent<Text>());
            typeof(UI_Office).GetField("bt" + i).SetValue(o, grid.Find("bt").gameObject);
        }
    }

    static void Parking(GameObject go)
    {
        UI_Parking p = go.AddComponent<UI_Parking>();
        Btn(go, "BT_Back", p.Back);
        p.parkingUpdate = Btn(go, "BT_ParkingUpdate", p.ParkingUpgrade);
        // Both Image references are taken from the upgrade buttons' own objects.
        p.upgradePark = p.parkingUpdate.GetComponent<Image>();
        p.parkingUpdateCost = go.transform.Find("BT_ParkingUpdate/Cost").GetComponent<Text>();
        p.advertiseUpdate = Btn(go, "BT_AdvertiseUpdate", p.AdvertiseUpgrade);
        p.upgradeAd = p.advertiseUpdate.GetComponent<Image>();
        p.adUpdateCost = go.transform.Find("BT_AdvertiseUpdate/Cost").GetComponent<Text>();
    }

    static void FamilySystem(GameObject go)
    {
        UI_FamilySystem f = go.AddComponent<UI_FamilySystem>();
        Btn(go, "bt_back", f.Back);
        Btn(go, "bt_shop", f.OpenShop);
        // canClick keeps the button's GameObject and starts hidden.
        f.canClick = Btn(go, "canClick", f.ClickAddDiamond).gameObject;
        f.canClick.SetActive(false);
        f.canNotClick = go.transform.Find("canNotClick").gameObject;
        // The shop: one button per home item, each passing itself to Update.
        f.shopGameObject = go.transform.Find("Shop").gameObject;
        Btn(go, "Shop/BT_close", f.CloseShop);
        // Each shop button is found under Shop/ relative to the panel, for example "Shop/Room".
        f.RoleButton = ShopBtn(f, "Role");
        f.RoomButton = ShopBtn(f, "Room");
        f.PoolButton = ShopBtn(f, "Pool");
        f.CarButton = ShopBtn(f, "Car");
        f.GreenButton = ShopBtn(f, "Green");
        f.RoleImage = Row<Image>(go, "RoleImage");
        f.RoleImageWomen = Row<Image>(go, "RoleImageWomen");
        f.RoomImage = Row<Image>(go, "RoomImage");
        f.PoolImage = Row<Image>(go, "PoolImage");
        f.CarImage = Row<Image>(go, "CarImage");
        f.GreenImage = Row<Image>(go, "GreenImage");
        // The animation rows are read as Transforms and turned into their GameObjects.
        f.ManAnimation = Array.ConvertAll(Row<Transform>(go, "ManAnimation"), t => t.gameObject);
        f.WomanAnimation = Array.ConvertAll(Row<Transform>(go, "WomanAnimation"), t => t.gameObject);
    }

    static Button ShopBtn(UI_FamilySystem f, string item)
    {
        Button b = f.transform.Find("Shop/" + item).GetComponent<Button>();
        // The Button's own GameObject is the fixed argument, so f.Update receives the clicked
        // item's object.
        b.onClick.AddPersistentListener<GameObject>(f.Update, b.gameObject);
        return b;
    }

    // Six children of one row, one per grade.
    static T[] Row<T>(GameObject go, string path) where T : Component
    {
        // There are always six entries: children "1" to "6" under path fill indices 0 to 5, so
        // RoomImage/3 becomes r[2].
        T[] r = new T[6];
        for (int i = 0; i < 6; i++) r[i] = go.transform.Find(path + "/" + (i + 1)).GetComponent<T>();
        return r;
    }
}
