/*
 * Plays level 1, and level 11 once, through the engine loop to check guards, the player, coins,
 * the camera, the vision cone and small effect scripts. Most tests call Level1 first so the guards
 * exist, then move the player or destroy guards to set up a case. Guards are found by the enemy
 * tag and the player by name, both looked up afresh on each use so destroyed guards drop out.
 * TakeDown reaches a takedown through input alone, tapping the first guard each frame until the
 * saved kill count rises.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class PlayTests : Game
{
    static GameObject[] Guards => GameObject.FindGameObjectsWithTag("enemy");
    static GameObject Player => GameObject.Find("player");


    /// <summary>Taps on a guard until the player reaches it.</summary>
    static void TakeDown()
    {
        // The saved enemy count is the takedown signal, and Until stops on the first frame that it
        // grows.
        int kills = Data.GetDataEnemy();
        Program.Until(() =>
        {
            Program.Tap(Guards.First());
            return Data.GetDataEnemy() > kills;
        });
    }

    [Fact]
    public void GuardsSpawnByLevelBandAndTheLevelIsWonOnceWhenNoneAreLeft()
    {
        Level1();
        // Level 1 spawns three guards. The counter text shows the total after " / ", with nothing
        // before it.
        Assert.Equal(3, Guards.Length);
        Assert.Equal(" / 3", GameUI.ins.enemyNumtext.text);
        foreach (var g in Guards) Object.Destroy(g);
        // A full second with no guards must log the completion once, not once per frame.
        Program.Run(1);
        Assert.True(GameUI.ins.Win.activeSelf);
        Assert.Single(log.ToString().Split("\n"), l => l.Contains("TalkingData OnCompleted"));

        // Level 11 spawns four plain guards and two shield guards, six in all.
        Data.SaveDataLevel(11);
        GameUI.ins.StartGame1();
        Program.Until(() => Program.scene == "Level11");
        Engine.Frame();
        Assert.Equal(4, Guards.Count(g => g.name == "guard(Clone)"));
        Assert.Equal(2, Guards.Count(g => g.name == "shield guard(Clone)"));
        Assert.Equal(" / 6", GameUI.ins.enemyNumtext.text);
        // No map data ships for level 11: SetExcel throws on it, as its comment says.
        Assert.Contains("at SetExcel.SetMap", log.ToString());
        // Clearing the log keeps Dispose from failing on the exception expected here.
        log.GetStringBuilder().Clear();
    }

    [Fact]
    public void GuardsPatrolWaypointsAndStopAndTurnRedOnSeeingThePlayer()
    {
        Level1();
        // With the player far away, the guard keeps patrolling until its Target changes.
        Player.transform.position = new Vector3(100, 1, 100);
        var guard = Guards.First().GetComponent<Enemy>();
        var first = guard.Target;
        Program.Until(() => guard.Target != first);
        // Patrol speed is 1.5, and waypoints carry tags starting with Enemypos.
        Assert.Equal(1.5f, guard.GetComponent<NavMeshAgent>().speed);
        Assert.StartsWith("Enemypos", first.gameObject.tag);

        // Three units straight ahead puts the player in the guard's forward view.
        Player.transform.position = guard.transform.position + guard.transform.forward * 3;
        Engine.Frame();
        // Spotting turns the light red, stops the agent, sets Attack and sets the speed to
        // EnemySpeed.
        Assert.Equal(Color.red, guard.SpotLight.color);
        Assert.True(guard.GetComponent<NavMeshAgent>().isStopped);
        Assert.True(guard.GetComponent<Animator>().GetBool("Attack"));
        Assert.Equal(guard.EnemySpeed, guard.GetComponent<NavMeshAgent>().speed);

        // A side ray, 25 degrees off forward, sees the player too.
        var other = Guards.Last().GetComponent<Enemy>();
        Player.transform.position = other.transform.position + Quaternion.Euler(0, 25, 0) * other.transform.forward * 5;
        Engine.Frame();
        Assert.Equal(Color.red, other.SpotLight.color);
    }

    [Fact]
    public void GuardsSentToADeathMarkerLookThreeSecondsThenPatrolAgain()
    {
        Level1();
        Player.transform.position = new Vector3(100, 1, 100);
        // Die removes the first guard, so after the frame Guards.First is a survivor that walks to
        // the DiePos marker.
        Guards.First().GetComponent<Enemy>().Die();
        Engine.Frame();
        var guard = Guards.First().GetComponent<Animator>();
        // The guard arrives, stops and plays Idle1, still at 2.5 s. By 3.1 s it runs again, and
        // the marker is gone.
        Program.Until(() => guard.GetBool("Idle1"));
        Assert.True(guard.GetComponent<NavMeshAgent>().isStopped);
        Program.Run(2.5f);
        Assert.True(guard.GetBool("Idle1"));
        Program.Run(0.6f);
        Assert.True(guard.GetBool("Run"));
        Assert.Null(GameObject.FindGameObjectWithTag("DiePos"));
    }

    [Fact]
    public void AnimationEventsFireRaiseTheShieldAndMark()
    {
        Level1();
        var guard = Guards.First().GetComponent<Enemy>();
        // OnFire shows the bullet and ends the game at once, and the bullet is hidden again within
        // 1.6 s.
        guard.OnFire();
        Assert.True(guard.bullet.activeSelf);
        Assert.True(GameUI.ins.gameover.activeSelf);
        Program.Run(1.6f);
        Assert.False(guard.bullet.activeSelf);
        guard.bullet.SetActive(true);
        // OnCease_fire hides the bullet immediately.
        guard.OnCease_fire();
        Assert.False(guard.bullet.activeSelf);

        var at = guard.transform.position;
        var back = at - guard.transform.forward;
        // SetDunPai shows the shield and moves the guard one unit back along its forward.
        guard.SetDunPai();
        Assert.True(guard.DunPai.activeSelf);
        Assert.True(Vector3.Distance(back, guard.transform.position) < 0.01f);
        var forward = guard.transform.forward;
        guard.SetRot();
        Assert.NotEqual(forward, guard.transform.forward);
        // SetCircle spawns a circle clone, and SetWenHao places a wenhao clone at height 10.
        guard.SetCircle();
        guard.SetWenHao();
        Assert.NotNull(GameObject.Find("circle(Clone)"));
        Assert.Equal(10, GameObject.Find("wenhao(Clone)").transform.position.y);

        var marker = Object.Instantiate(guard.DiePos, new Vector3(2, 1, 30), Quaternion.identity);
        // SetDiepos routes the agent to the marker, so the remaining distance equals the flat
        // distance to (2, 30), checked to three decimals.
        guard.SetDiepos();
        var agent = guard.GetComponent<NavMeshAgent>();
        Assert.Equal(Vector3.Distance(new Vector3(2, 0, 30), new Vector3(guard.transform.position.x, 0, guard.transform.position.z)), agent.remainingDistance, 3);
    }

    [Fact]
    public void TakingAGuardDownLeavesOneMarkerACoinAndAlertsTheGuardsNearby()
    {
        Level1();
        // One takedown removes the guard and counts it once. It leaves one DiePos marker, a coin
        // and a circleEnemy effect.
        TakeDown();
        Assert.Equal(2, Guards.Length);
        Assert.Equal(1, GameUI.ins.DieEnmeyNum);
        Assert.Single(GameObject.FindGameObjectsWithTag("DiePos"));
        Assert.NotNull(GameObject.Find("coin(Clone)"));
        Assert.NotNull(GameObject.Find("circleEnemy(Clone)"));
        // Guards within 17 units of the player switch to speed 5, and each gets its own wenhao
        // clone.
        var near = Guards.Where(g => Vector3.Distance(g.transform.position, Player.transform.position) < 17).ToArray();
        Assert.All(near, g => Assert.Equal(5, g.GetComponent<NavMeshAgent>().speed));
        Assert.Equal(near.Length, GameObject.FindGameObjectsWithTag("Untagged").Count(o => o.name == "wenhao(Clone)"));
        // After a second takedown there are two kills, but still only one marker.
        TakeDown();
        Assert.Equal(2, Data.GetDataEnemy());
        Assert.Single(GameObject.FindGameObjectsWithTag("DiePos"));
    }

    [Fact]
    public void CoinsFlyToThePlayerAndAreSavedAndStayWithNoPlayer()
    {
        Level1();
        var prefab = Guards.First().GetComponent<Enemy>().jiangli;
        foreach (var g in Guards) Object.Destroy(g);
        // Reward.Coin is compared against its value here, so coins gained earlier in the session
        // don't count.
        int session = Reward.Coin;
        // A coin 3 units away reaches the player within 0.6 s and is gone 0.5 s later. It adds 1
        // to the saved coins and 1 to the session count.
        var coin = Object.Instantiate(prefab, Player.transform.position + new Vector3(3, 0, 0), Quaternion.identity);
        Program.Run(0.6f);
        Assert.True(Vector3.Distance(coin.transform.position, Player.transform.position) < 0.01f);
        Program.Run(0.5f);
        Assert.Null(GameObject.Find("coin(Clone)"));
        Assert.Equal(1, Data.GetDataCoin());
        Assert.Equal(1, Reward.Coin - session);

        // With no player, a coin neither moves nor pays out.
        Object.Destroy(Player);
        var stays = Object.Instantiate(prefab, new Vector3(5, 0.3f, 5), Quaternion.identity);
        int coins = Data.GetDataCoin();
        Program.Run(1);
        Assert.Equal(new Vector3(5, 0.3f, 5), stays.transform.position);
        Assert.Equal(coins, Data.GetDataCoin());
    }

    [Fact]
    public void ThePlayerMovesWhereTappedOrTouchedAndRunsUntilThere()
    {
        Level1();
        foreach (var g in Guards) Object.Destroy(g);
        var agent = Player.GetComponent<NavMeshAgent>();
        var animator = Player.GetComponent<Animator>();
        // Two frames after tapping cell20, the agent has distance left, run is set and the player
        // faces +x.
        Program.Tap(GameObject.Find("cell20"));
        Engine.Frame();
        Engine.Frame();
        Assert.True(agent.remainingDistance > 0);
        Assert.True(animator.GetBool("run"));
        Assert.True(Player.transform.forward.x > 0);
        // The frame after remainingDistance reaches 0 switches the animator from run to idle.
        Program.Until(() => agent.remainingDistance == 0);
        Engine.Frame();
        Assert.True(animator.GetBool("idle"));
        Assert.False(animator.GetBool("run"));

        // A single touch at cell200's screen point, taken from mousePosition, also starts a move.
        Input.mousePosition = Camera.main.WorldToScreenPoint(GameObject.Find("cell200").transform.position);
        Input.touches = new Touch[1];
        Engine.Frame();
        Assert.True(agent.remainingDistance > 0);
    }

    [Fact]
    public void TheCameraFollowsThePlayerWithinItsBounds()
    {
        Level1();
        var cam = Camera.main.transform;
        // With the player at (40, 80), the camera is clamped to x 11.7 and z 30 and stays at
        // height 32.5.
        Player.transform.position = new Vector3(40, 1, 80);
        Program.Run(2);
        Assert.Equal(new Vector3(11.7f, 32.5f, 30), cam.position);
        // With the player at (9, 12), the camera settles at (9, 32.5, 20), 8 units further along
        // z. It eases there and comes within 0.05 in 3 s.
        Player.transform.position = new Vector3(9, 1, 12);
        Program.Run(3);
        Assert.True(Vector3.Distance(new Vector3(9, 32.5f, 20), cam.position) < 0.05f);
    }

    [Fact]
    public void TheVisionConeIsOneSharedFanMesh()
    {
        Level1();
        // Every guard gets a DrawSectorSolid, yet only one object named mesh exists.
        foreach (var g in Guards) g.AddComponent<DrawSectorSolid>();
        Engine.Frame();
        var mesh = GameObject.Find("mesh");
        Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), o => o.name == "mesh");
        var fan = mesh.GetComponent<MeshFilter>().mesh;
        // 102 vertices and 100 triangles fit a fan of a centre plus 101 arc points.
        Assert.Equal(102, fan.vertices.Length);
        Assert.Equal(100 * 3, fan.triangles.Length);
        // One frame later the mesh it was holding is destroyed and compares equal to null, so the
        // fan is rebuilt each frame. The material is white at alpha 0.2.
        Engine.Frame();
        Assert.True(fan == null);
        Assert.Equal(new Color(1, 1, 1, 0.2f), mesh.GetComponent<MeshRenderer>().material.color);
    }

    [Fact]
    public void DebugRaysDrawALineForEachRayThatHits()
    {
        var laser = new GameObject("laser");
        laser.AddComponent<Lasermaster>();
        // With nothing to hit, no line is drawn. A 20-unit-wide wall 5 units ahead gives three
        // DrawLine lines.
        Engine.Frame();
        Assert.DoesNotContain("DrawLine", log.ToString());
        var wall = new GameObject("wall").AddComponent<Collider>();
        wall.transform.position = new Vector3(0, 0, 5);
        wall.size = new Vector3(20, 1, 1);
        Engine.Frame();
        Assert.Equal(3, log.ToString().Split('\n').Count(l => l.StartsWith("DrawLine")));
    }

    [Fact]
    public void SmallEffectsExpireOrSetWhatTheySay()
    {
        Level1();
        var guard = Guards.First().GetComponent<Enemy>();
        guard.SetWenHao();
        Object.Instantiate(guard.circleEnemy, Vector3.up, Quaternion.identity);
        var shield = new GameObject("shield");
        shield.AddComponent<EnemyDunPai>().dunpai = guard.DunPai;
        guard.DunPai.SetActive(true);
        // circleEnemy is gone by 0.4 s. The wenhao clone outlasts 0.4 s but is gone by 1.1 s, when
        // EnemyDunPai has hidden the shield too.
        Program.Run(0.4f);
        Assert.Null(GameObject.Find("circleEnemy(Clone)"));
        Assert.NotNull(GameObject.Find("wenhao(Clone)"));
        Program.Run(0.7f);
        Assert.Null(GameObject.Find("wenhao(Clone)"));
        Assert.False(guard.DunPai.activeSelf);

        var diePos = guard.gameObject.AddComponent<DiePos>();
        // While huodong is set, DiePos stops the guard and sets Attack. Clearing it resumes the
        // agent with Run.
        diePos.huodong = true;
        Engine.Frame();
        Engine.Frame();
        Assert.True(guard.GetComponent<NavMeshAgent>().isStopped);
        Assert.True(guard.GetComponent<Animator>().GetBool("Attack"));
        diePos.huodong = false;
        Engine.Frame();
        Assert.False(guard.GetComponent<NavMeshAgent>().isStopped);
        Assert.True(guard.GetComponent<Animator>().GetBool("Run"));

        var setPos = new GameObject("pos").AddComponent<SetPos>();
        setPos.transform.parent = Player.transform;
        setPos.x = 1;
        // SetGuiWeiPos puts the object at the player's position plus 1 on x.
        SetPos.ins.SetGuiWeiPos();
        Assert.Equal(Player.transform.position + new Vector3(1, 0, 0), setPos.transform.position);

        Time.timeScale = 0;
        // SetBtnUI sets timeScale back to 1 from 0.
        new GameObject("teach").AddComponent<TeachingBarrierUI>().SetBtnUI();
        Assert.Equal(1, Time.timeScale);

        var bar = new GameObject("UIjinbi") { tag = "UIjinbi" };
        var move = new GameObject("coin icon").AddComponent<SetMove>();
        // On its first frame, SetMove takes the object tagged UIjinbi as its mubiao.
        Engine.Frame();
        Assert.Same(bar, move.mubiao);
    }
}
