// The host's part, which the engine plays in the real game: it builds each scene's objects when
// the scene loads, presses the buttons and taps the screen. It starts the game at the splash
// script Log and plays Level1 until Level2 has loaded.
using System;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Drives one scripted run: Main loads scenes and waits on them through Until, and each load calls
/// Build, which creates that scene's objects from code before its scripts see their first frame.
/// </summary>
public static class Program
{
    /// <summary>
    /// Name of the scene Build last handled; Until compares it before and after each frame to print
    /// on a change, and Main's conditions poll it.
    /// </summary>
    public static string scene;

    static Program()
    {
        // Subscribed in the static constructor, which runs before Main, so the very first load in
        // NewGame is already built.
        SceneManager.sceneLoaded += (s, mode) => Build(s.name);
    }

    public static void Main()
    {
        NewGame(1);
        Print();
        Until(() => scene == "Main");
        GameUI.ins.StartGame1();
        Until(() => scene == "Level1");
        int left = 0;
        // left holds the guard count seen on the previous check, so Print runs only when it
        // changes (say from 3 to 2); each check aims a tap at the first live guard, and the loop
        // ends once the Win object is active.
        Until(() =>
        {
            int now = GameObject.FindGameObjectsWithTag("enemy").Length;
            if (now != left) Print();
            left = now;
            // The tap is used by the Engine.Frame that Until runs right after this call, because
            // Input is cleared at the end of every frame.
            Tap(GameObject.FindGameObjectWithTag("enemy"));
            return GameUI.ins.Win.activeSelf;
        });
        Run(1);
        Print();
        GameUI.ins.StartGame();
        Until(() => scene == "Level2");
        Run(0.1f);
        Print();
    }

    /// <summary>A new game: saved progress cleared, Random seeded, the splash scene loaded.</summary>
    public static void NewGame(int seed)
    {
        // Data and Ads may survive scene loads, so they are removed first; Destroy only queues
        // them, and the Frame below kills them and also unloads the old scene's roots, since Build
        // matches no scene for this load.
        foreach (string kept in new[] { "Data", "Ads" })
            if (GameObject.Find(kept) != null) UnityEngine.Object.Destroy(GameObject.Find(kept));
        SceneManager.LoadScene("");
        Engine.Frame();
        // timeScale is static and outlives scenes, so a value left by an earlier game would carry
        // over.
        Time.timeScale = 1;
        // DeleteAll also rewrites PlayerPrefs.txt, so saved progress is cleared on disk as well as
        // in memory.
        PlayerPrefs.DeleteAll();
        // A fixed seed makes the Random.Range sequence repeat for the same seed.
        UnityEngine.Random.InitState(seed);
        SceneManager.LoadScene("Log");
        // LoadScene only records the name; this frame's end unloads, fires sceneLoaded and so runs
        // Build for Log.
        Engine.Frame();
    }

    public static void Run(float seconds)
    {
        // Steps of 1/30 s, the default of Engine.Frame; float rounding of t decides whether one
        // more step runs, so Run(1) runs 30 or 31 frames.
        for (float t = 0; t < seconds; t += 1 / 30f) Engine.Frame();
    }

    /// <summary>Runs frames until done, printing each scene as it loads; at most 2 minutes.</summary>
    public static void Until(Func<bool> done)
    {
        // 3600 frames of 1/30 s are 120 seconds; done is checked before each frame, so a condition
        // already true runs none, and the scene name is taken first so a load inside the frame
        // prints once.
        for (int i = 0; i < 3600; i++)
        {
            string last = scene;
            if (done()) return;
            Engine.Frame();
            if (scene != last) Print();
        }
        throw new TimeoutException("still in " + scene);
    }

    /// <summary>Taps the screen over a world object for the next frame.</summary>
    public static void Tap(GameObject target)
    {
        // FindGameObjectWithTag gives null once no guard is live, so a null target taps nothing.
        if (target == null) return;
        // With the camera built at (9, 32.5, 10), a guard at x 4, z 8 maps to ((4 - 9) / 0.05 +
        // 540, (8 - 10) / 0.05 + 960) = (440, 920) on the 1080 by 1920 screen.
        Input.mousePosition = Camera.main.WorldToScreenPoint(target.transform.position);
        Input.mouseButtonUp = true;
    }

    static void Print()
    {
        // Dereferences DataUI.Instance; guards are counted as live objects tagged enemy, so the
        // prefabs under the inactive holder are left out.
        Console.WriteLine("{0}: level {1}, guards left {2}, coins {3}, kills {4}", scene, DataUI.Instance.GetDataLevel(),
            GameObject.FindGameObjectsWithTag("enemy").Length, DataUI.Instance.GetDataCoin(), DataUI.Instance.GetDataEnemy());
    }

    static GameObject Make(string name, string tag = "Untagged", GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        var o = new GameObject(name) { tag = tag };
        // The parent is set before localPosition, so x, y and z are relative to the parent; a null
        // parent makes a root, which the next scene load kills unless it is kept.
        o.transform.parent = parent?.transform;
        o.transform.localPosition = new Vector3(x, y, z);
        return o;
    }

    static Text Label(GameObject ui, string name) => Make(name, parent: ui).AddComponent<Text>();

    /// <summary>
    /// A box 1 wide and 1 deep around the object; a trigger box makes Engine send OnTriggerEnter to
    /// both objects when it starts overlapping another collider.
    /// </summary>
    static void Box(GameObject o, float height, bool trigger)
    {
        var c = o.AddComponent<Collider>();
        c.size = new Vector3(1, height, 1);
        c.isTrigger = trigger;
    }

    public static void Build(string name)
    {
        // Stored before building so Until sees the change; a name other than Log, Main or one
        // starting with Level builds nothing.
        scene = name;
        if (name == "Log") Splash();
        else if (name == "Main") Menu();
        else if (name.StartsWith("Level")) Level();
    }

    static void Splash()
    {
        var data = Make("Data");
        data.AddComponent<AudioSource>();
        // AddComponent runs Awake at once on an active object, so DataUI's Awake sees objUI and
        // objAsd still unset; they are assigned only afterwards, before Start in the next frame.
        var dataUI = data.AddComponent<DataUI>();
        var ads = Make("Ads");
        ads.AddComponent<TopOnManager>();
        ads.AddComponent<TopOnHelper>();
        ads.AddComponent<Android_Unity_Ads>();
        dataUI.objUI = data;
        dataUI.objAsd = ads;
        Make("Log").AddComponent<Log>();
    }

    static void Menu()
    {
        var ui = Make("UI", "UI");
        ui.AddComponent<GameUI>();
        ui.AddComponent<SetTask>();
        ui.AddComponent<GifManager>();
        ui.AddComponent<SetUI>();
    }

    static void Level()
    {
        // The map: 265 cells on a grid, each an obstacle that SetExcel may switch on.
        var map = Make("map");
        // 13 cells a row, 1.5 apart: cell i sits at column i % 13, row i / 13, so cell 27 is at x
        // 1.5, z 3, and 265 cells make 20 full rows plus 5 cells in a 21st.
        for (int i = 0; i < 265; i++)
        {
            var cell = Make("cell" + i, parent: map, x: i % 13 * 1.5f, z: i / 13 * 1.5f);
            cell.AddComponent<NavMeshObstacle>().enabled = false;
            cell.AddComponent<MeshRenderer>();
            Box(cell, 1, false);
        }
        map.AddComponent<SetExcel>();

        var spawn = Make("enemyPos", "enemyPos");
        float[,] spawns = { { 4, 8 }, { 14, 8 }, { 4, 18 }, { 14, 18 }, { 6, 28 }, { 12, 28 } };
        // Six spawn points under enemyPos, one unit up; each row of spawns is an x and z pair.
        for (int i = 0; i < 6; i++) Make("spawn" + i, parent: spawn, x: spawns[i, 0], y: 1, z: spawns[i, 1]);
        var pos = Make("pos", "pos");
        float[,] ways = { { 3, 5 }, { 15, 5 }, { 3, 15 }, { 15, 15 }, { 3, 25 }, { 15, 25 }, { 9, 20 } };
        // Seven trigger waypoints under pos, tagged by index plus one, so way0 gets Enemypos1 at
        // (3, 0.5, 5).
        for (int i = 0; i < 7; i++) Box(Make("way" + i, "Enemypos" + (i + 1), pos, ways[i, 0], 0.5f, ways[i, 1]), 1, true);

        var player = Make("player", "player", x: 9, y: 1, z: 2);
        player.AddComponent<PlayerMove>();
        player.AddComponent<NavMeshAgent>().speed = 8;
        player.AddComponent<Animator>();
        // A trigger box 2 high, so overlapping a guard or a waypoint raises OnTriggerEnter on both
        // sides.
        Box(player, 2, true);

        // The camera looks straight down, so this puts the screen centre over x 9, z 10.
        var cam = Make("Main Camera", "MainCamera", x: 9, y: 32.5f, z: 10);
        cam.AddComponent<Camera>();
        cam.AddComponent<CameraMovement>();

        var ui = Make("UI", "UI");
        var gameUI = ui.AddComponent<GameUI>();
        gameUI.Win = Make("Win", parent: ui);
        // Starts inactive; Main's fight loop ends when a script activates it.
        gameUI.Win.SetActive(false);
        gameUI.gameover = Make("gameover", parent: ui);
        gameUI.gameover.SetActive(false);
        // GameOver sits on an inactive object, so its Awake waits until gameover is first
        // activated.
        var countdown = gameUI.gameover.AddComponent<GameOver>();
        countdown.m_slider = Make("slider", parent: gameUI.gameover).AddComponent<Slider>();
        countdown.m_image = Make("image", parent: gameUI.gameover).AddComponent<Image>();
        gameUI.levelText = Label(ui, "level");
        gameUI.CionText = Label(ui, "coins");
        gameUI.CionText1 = Label(ui, "coins x2");
        gameUI.enemyNumtext = Label(ui, "guards");
        gameUI.dieEnemyNumText = Label(ui, "kills");
        gameUI.X2 = Make("X2", parent: ui);
        gameUI.Cion1 = Make("Cion1", parent: ui);
        gameUI.Cion2 = Make("Cion2", parent: ui);

        // Prefabs sit under an inactive holder, so only their copies play.
        var prefabs = Make("prefabs");
        // Inactive, so guards under it are neither found by tag nor run; Instantiate copies a
        // guard's own active flag and gives the copy no parent, so copies are live.
        prefabs.SetActive(false);
        var addEnemy = Make("AddEnemy").AddComponent<AddEnemy>();
        addEnemy.enemy = new[] { Guard(prefabs, "guard"), Guard(prefabs, "shield guard") };
    }

    static GameObject Guard(GameObject prefabs, string name)
    {
        // Only SpotLight, bullet and DunPai are children of the guard and get copied with it;
        // DiePos, coin, circleEnemy, circle and wenhao are siblings under prefabs, so every copy
        // keeps pointing at these same objects.
        var guard = Make(name, "enemy", prefabs);
        var enemy = guard.AddComponent<Enemy>();
        guard.AddComponent<NavMeshAgent>();
        guard.AddComponent<Animator>();
        Box(guard, 2, false);
        enemy.SpotLight = Make("SpotLight", parent: guard).AddComponent<Light>();
        enemy.bullet = Make("bullet", parent: guard);
        enemy.bullet.SetActive(false);
        enemy.DunPai = Make("DunPai", parent: guard);
        enemy.DunPai.SetActive(false);
        enemy.EnemySpeed = 4;
        enemy.acceleration = 8;
        enemy.angularSpeed = 120;
        enemy.DiePos = Make("DiePos", "DiePos", prefabs);
        Box(enemy.DiePos, 1, true);
        enemy.jiangli = Make("coin", parent: prefabs);
        enemy.jiangli.AddComponent<Reward>();
        enemy.circleEnemy = Make("circleEnemy", parent: prefabs);
        enemy.circleEnemy.AddComponent<circleEnemy>();
        enemy.circle = Make("circle", parent: prefabs);
        enemy.wenhao = Make("wenhao", parent: prefabs);
        enemy.wenhao.AddComponent<SetWenHao>();
        return guard;
    }
}
