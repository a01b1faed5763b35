// The prefab table: each Resources.Load path and pool prefab whose object must carry project
// components (shared/notes/flow.md sections 3 and 4), with the references between project objects
// a prefab holds and the array lengths the code indexes. Buttons a player reaches by `click` are
// wired here as the editor would wire Button.onClick; everything else is left to the engine's
// blank placeholders.
using System;
using System.Reflection;
using Pathfinding;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

static class Prefabs
{
    // Pool prefabs live at these paths; the scene's SpawnPool lists them by name.
    internal const string PoolPath = "Pool/";
    internal static readonly string[] Pool = { "Family", "Customer", "Target", "Bus", "Truck", "VipCar", "ScattersMoneyShow", "ScattersDiamondShow", "ButtonFlash1" };

    internal static void Register()
    {
        UI("Load/UI_Load", go => go.AddComponent<Loadprogress>());
        UI("Image/ProfitBanner", go => go.AddComponent<UI_ProfitBanner>());
        UI("MainMenu/UI_mainMenu", MainMenu);
        UI("Offline/UI_offline", Offline);
        UI("Cashier/UI_Cashier", Cashier);
        UI("Area/UI_Area", Area);
        UI("Office/UI_office", Office);
        UI("Parking/UI_Parking", go => Btn(go, "BT_Back", go.AddComponent<UI_Parking>().Back));
        UI("Task/UI_task", go =>
        {
            UI_Task t = go.AddComponent<UI_Task>();
            Btn(go, "BT_Back", t.Close);
            t.getReward = Btn(go, "getReward", t.GetReward);
            // The prefab's number, read before the first mission is shown.
            t.maxText = go.transform.Find("maxText").GetComponent<Text>();
            t.maxText.text = "0";
        });
        UI("OtherAD/UI_OtherAd", go => Choice(go, go.AddComponent<UI_OtherAdvertise>().NoThanks, go.GetComponent<UI_OtherAdvertise>().GetReward));
        UI("Fast_customer/UI_fast_cashier", go => Choice(go, go.AddComponent<FastCahier>().NoThanks, go.GetComponent<FastCahier>().GetReward));
        UI("Quick_checkOut/UI_quick_checkOut", go => Choice(go, go.AddComponent<UI_Quick_checkOut>().NoThanks, go.GetComponent<UI_Quick_checkOut>().WatchVideo));
        UI("VIP/UI_VIP", go => Choice(go, go.AddComponent<UI_VIP>().NoThanks, go.GetComponent<UI_VIP>().GetReward));
        UI("Extra_customer/UI_extra_customer", go => Choice(go, go.AddComponent<UI_ExtraCustomer>().NoThanks, go.GetComponent<UI_ExtraCustomer>().GetReward));
        UI("Advertising/UI_Advertising", go => Choice(go, go.AddComponent<UIAdvertising>().NoThanks, go.GetComponent<UIAdvertising>().VideoClick));
        UI("Teach/UI_Teach", go => go.GetComponent<Button>().onClick.AddPersistentListener(go.AddComponent<UI_Teach>().Click));
        UI("FamilySystem/FamilySystem", FamilySystem);
        UI("CreateRole/UI_CreateRole", RolePanel);
        // Panels whose scripts come later: the script named after the prefab, once it exists.
        foreach (string path in new[] { "EpicUpdate/UI_epicUpdate", "Manager/UI_manager", "Settings/UI_Setting", "Stastistics/UI_stastistics", "NewCity/UI_NewCity" })
            UI(path, go => { Type t = ScriptNamed(go.name); if (t != null) go.AddComponent(t); });

        Engine.RegisterPrefab("Prefabs/people/Salesperson", () => new GameObject("Salesperson", typeof(Salesperson)));
        // The parking lot of each grade: a click on it opens the parking panel.
        for (int i = 1; i <= 9; i++)
            Engine.RegisterPrefab("Prefabs/parking/parking_lvl_" + i, () => new GameObject("parking", typeof(UIOpenClick)));

        PoolPrefab("Family", go =>
        {
            Family f = go.AddComponent<Family>();
            f.car_model = new[] { Model("FamilyCar") };
            f.Customer = Resources.Load<GameObject>(PoolPath + "Customer");
        });
        PoolPrefab("Customer", go => go.AddComponent<Customer>());
        PoolPrefab("Bus", go => go.AddComponent<Bus>().Bus_model = new[] { Model("BusModel") });
        PoolPrefab("Truck", go => go.AddComponent<Truck>());
        PoolPrefab("VipCar", go =>
        {
            go.AddComponent<PathfindSimple>();
            go.AddComponent<RichAI>();
            go.AddComponent<BoxCollider>();
            VipCar v = go.AddComponent<VipCar>();
            v.silengzhu = go.transform.Find("silengzhui").gameObject;
            v.car_model = new[] { Model("VipCarModel") };
        });
        // Markers and effects: blank objects; their named children are blank placeholders.
        foreach (string name in new[] { "Target", "ScattersMoneyShow", "ScattersDiamondShow", "ButtonFlash1" })
            PoolPrefab(name, go => { });
    }

    static void UI(string path, Action<GameObject> fill) => Prefab("Prefabs/UI/" + path, fill);

    static void PoolPrefab(string name, Action<GameObject> fill) => Prefab(PoolPath + name, fill);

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
        Engine.RegisterPrefab(PoolPath + name, () => new GameObject(name, typeof(Animation)));
        return Resources.Load<GameObject>(PoolPath + name);
    }

    static Type ScriptNamed(string prefab)
    {
        foreach (Type t in typeof(GameData).Assembly.GetTypes())
            if (string.Equals(t.Name, prefab, StringComparison.OrdinalIgnoreCase) && typeof(MonoBehaviour).IsAssignableFrom(t)) return t;
        return null;
    }

    // The Button at path under go (made if missing), calling call on click.
    static Button Btn(GameObject go, string path, UnityAction call)
    {
        Button b = go.transform.Find(path).GetComponent<Button>();
        b.onClick.AddPersistentListener(call);
        return b;
    }

    // A pop-up's two buttons: decline and accept.
    static void Choice(GameObject go, UnityAction no, UnityAction yes)
    {
        Btn(go, "BG/BT_nothanks", no);
        Btn(go, "BG/BT_watchVideo", yes);
    }

    // The role panel, also placed in the "CreateRole" scene.
    internal static GameObject CreateRole()
    {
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
        m.Task = Btn(go, "BG/BT_Task", m.TaskClick);
        m.NewCity = Btn(go, "BG/BT_NewCity", m.NewCityClick);
        m.Manager = Btn(go, "BG/BT_Manager", m.ManagerClick);
        m.Settings = Btn(go, "BG/BT_Settings", m.SettingsClick);
        m.Stastistics = Btn(go, "BG/BT_Stastistics", m.StastisticsClick);
        m.BuyEpicUpdate = Btn(go, "BG/BT_EpicUpdate", m.BuyEpicUpdateClick);
        m.WatchVideo = Btn(go, "BG/BT_WatchVideo", m.WatchVideoClick);
        m.FamilyButton = Btn(go, "BG/BT_Family", m.FamilySystemClick);
        m.Event = go.transform.Find("Event").gameObject;
        m.BusEvent = EventBtn(go, "Event/BusEvent", m, 0);
        m.ExpressCheckoutEvent = EventBtn(go, "Event/ExpressCheckoutEvent", m, 1);
        m.FastTrackCashierEvent = EventBtn(go, "Event/FastTrackCashierEvent", m, 2);
        m.AdvertisementEvent = EventBtn(go, "Event/AdvertisementEvent", m, 3);
    }

    static Button EventBtn(GameObject go, string path, UI_MainMenu m, int id)
    {
        Button b = go.transform.Find(path).GetComponent<Button>();
        b.onClick.AddPersistentListener<int>(m.CheckEvent, id);
        return b;
    }

    static void Offline(GameObject go)
    {
        UI_Offline o = go.AddComponent<UI_Offline>();
        o.bt_Back = Btn(go, "BT_Back", o.Back);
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
        c.addItem = content.Find("addEmployGrid").gameObject;
        Btn(c.addItem, "bt_employ", c.AddItem);
        c.addItem.transform.Find("bt_employ/GameObject");
        c.addItem.transform.Find("description").GetComponent<Text>();
        go.transform.Find("Cashier_bg/Serverd").GetComponent<Text>();
        // The row template is part of the panel, so its long-press button calls this panel.
        GameObject row = go.transform.Find("cashierPreb").gameObject;
        c.cashierPreb = row;
        foreach (string text in new[] { "cashierEmploy/grade", "cashierEmploy/serialNumber", "perMinText", "waitNum", "bg/waitNum", "bt_update/costText" })
            row.transform.Find(text).GetComponent<Text>();
        row.transform.Find("bt_update/GameObject");
        GameObject update = row.transform.Find("bt_update").gameObject;
        update.GetComponent<Image>();
        ChangAn press = update.AddComponent<ChangAn>();
        UnityEvent longPress = (UnityEvent)typeof(ChangAn).GetField("m_OnLongpress", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(press);
        longPress.AddPersistentListener<int>(c.UpdateCashier, 0);
    }

    static void Area(GameObject go)
    {
        UI_Area a = go.AddComponent<UI_Area>();
        Btn(go, "BT_Back", a.Back);
        Btn(go, "UpdateCashier/BT_update", a.UpdateCashier);
        Btn(go, "EmployCashier/BT_update", a.EmployCashier);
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
        for (int i = 2; i <= 11; i++)
        {
            Transform grid = child.transform.Find("Scroll View/Viewport/Content/grid" + i);
            grid.Find("Button").GetComponent<Button>().onClick.AddPersistentListener<int>(o.Build, i);
            typeof(UI_Office).GetField("cost" + i).SetValue(o, grid.Find("Button/cost").GetComponent<Text>());
            typeof(UI_Office).GetField("bt" + i).SetValue(o, grid.gameObject);
        }
    }

    static void FamilySystem(GameObject go)
    {
        UI_FamilySystem f = go.AddComponent<UI_FamilySystem>();
        f.RoleImage = Row<Image>(go, "RoleImage");
        f.RoleImageWomen = Row<Image>(go, "RoleImageWomen");
        f.RoomImage = Row<Image>(go, "RoomImage");
        f.PoolImage = Row<Image>(go, "PoolImage");
        f.CarImage = Row<Image>(go, "CarImage");
        f.GreenImage = Row<Image>(go, "GreenImage");
        f.ManAnimation = Array.ConvertAll(Row<Transform>(go, "ManAnimation"), t => t.gameObject);
        f.WomanAnimation = Array.ConvertAll(Row<Transform>(go, "WomanAnimation"), t => t.gameObject);
    }

    // Six children of one row, one per grade.
    static T[] Row<T>(GameObject go, string path) where T : Component
    {
        T[] r = new T[6];
        for (int i = 0; i < 6; i++) r[i] = go.transform.Find(path + "/" + (i + 1)).GetComponent<T>();
        return r;
    }
}
