// The scene table: each scene's root objects with the project components the code needs there,
// added in the order Unity's Script Execution Order would wake them. Everything else is left to
// the engine's blank placeholders.
using PathologicalGames;
using UnityEngine;

static class Scenes
{
    internal const string Boot = "Boot";

    internal static void Register()
    {
        Engine.RegisterScene(Boot, () => new GameObject("GoNext").AddComponent<GoNext>());
        Engine.RegisterScene("LoadData", () => { new GameObject("LoadData").AddComponent<LoadData>(); Canvas(); });
        // The role panel is part of the scene, as a prefab instance placed in it.
        Engine.RegisterScene("CreateRole", () => Prefabs.CreateRole().transform.SetParent(Canvas(), false));
        Engine.RegisterScene("MainGame 1", MainGame);
    }

    // UICalledManager puts the panels under AddUI.Canvas; AddUI's parent holds the button flashes.
    static Transform Canvas()
    {
        GameObject canvas = new GameObject("Canvas", typeof(Canvas));
        AddUI add = new GameObject("AddUI").AddComponent<AddUI>();
        add.transform.SetParent(canvas.transform, false);
        add.Canvas = canvas.transform;
        return canvas.transform;
    }

    static void MainGame()
    {
        GameObject cam = new GameObject("Main Camera", typeof(Camera));
        cam.tag = "MainCamera";
        // Over the market, inside the bounds AndroidTouch keeps the camera in.
        cam.transform.position = new Vector3(50, 50, -50);
        // The camera follows no one until AndroidTouch.SetTransform.
        Engine.LeaveEmpty(typeof(AndroidTouch), "playerTransform");
        cam.AddComponent<AndroidTouch>();
        new GameObject("Sound").AddComponent<Sound>();
        Canvas();
        new GameObject("AstarPath").AddComponent<AstarPath>();

        // One pool for every spawned prefab; spawned families look up their paths on it.
        GameObject family = new GameObject("FamilyManager");
        SpawnPool pool = family.AddComponent<SpawnPool>();
        foreach (string name in Prefabs.Pool)
            pool.prefabs[name] = Resources.Load<GameObject>(Prefabs.PoolPath + name).transform;
        family.AddComponent<FamilyManager>().SpawnPool = pool;
        new GameObject("BusManager").AddComponent<BusManager>();
        TruckManager trucks = new GameObject("TruckManager").AddComponent<TruckManager>();
        trucks.posArray = Points(trucks.transform, "posArray", 4);
        new GameObject("VipCarManager").AddComponent<VipCarManager>();
        new GameObject("CheckerManager").AddComponent<CheckerManager>();

        MarketManager market = new GameObject("MarketManager").AddComponent<MarketManager>();
        Transform m = market.transform;
        market.marekLv1ShopPos = Points(m, "ShopPos/1", 1);
        market.marekLv2ShopPos = Points(m, "ShopPos/2", 2);
        market.marekLv3ShopPos = Points(m, "ShopPos/3", 3);
        market.marekLv4ShopPos = Points(m, "ShopPos/4", 4);
        market.marekLv5ShopPos = Points(m, "ShopPos/5", 5);
        market.marekLv6ShopPos = Points(m, "ShopPos/6", 6);
        market.marekLv7ShopPos = Points(m, "ShopPos/7", 7);
        market.marekLv8ShopPos = Points(m, "ShopPos/8", 8);
        market.marekLv9ShopPos = Points(m, "ShopPos/9", 9);
        market.marekLv10ShopPos = Points(m, "ShopPos/10", 10);
        market.marekLv11ShopPos = Points(m, "ShopPos/11", 11);
        // One place per checkout cashier (at most 8); a click on one opens the checkout panel.
        market.checkerPos = Points(m, "checkerPos", 8);
        foreach (GameObject c in market.checkerPos) c.AddComponent<UIOpenClick>().id = 2;
        // One office per market level; MarketManager shows the current one, a click opens the office.
        foreach (GameObject o in Points(m, "OfficePos", 11))
        {
            o.AddComponent<UIOpenClick>().id = 1;
            o.SetActive(false);
        }
    }

    // Children 1..n under path, as the scene's position markers.
    static GameObject[] Points(Transform parent, string path, int n)
    {
        GameObject[] points = new GameObject[n];
        for (int i = 0; i < n; i++) points[i] = parent.Find(path + "/" + (i + 1)).gameObject;
        return points;
    }
}
