/*
 * Exercises ship combat end to end through the engine host: enemy ships placed by water pieces,
 * the player's pooled broadside guns, enemy guns, and two gun components built from scratch. Each
 * test starts the game scene, then places objects, presses keys or moves the pointer, runs frames
 * or seconds, and checks positions, velocities, pool state and timers. Enemy behaviour is isolated
 * by disabling its controller or its guns, so only one system acts at a time.
 */
using System.Linq;
using EZCameraShake;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class EnemyTests : GameTest
{
    [Fact]
    public void ShipsSpawnOnWaterCloseInTurnBroadsideAndGoWhenFarBehind()
    {
        // With a one-in-two roll, an active piece holds a ship only when its emptyNumber came out
        // as 1, so the ship count must equal the number of such pieces.
        World world = Game(2);
        GameObject[] ships = GameObject.FindGameObjectsWithTag("enemy");
        Assert.NotEmpty(ships);
        Assert.Equal(world.waterList.Count(piece => piece.activeSelf && piece.GetComponent<spawnEnemies>().emptyNumber == 1), ships.Length);
        Assert.All(ships, ship => Assert.Same(GameObject.Find("enemyHolder").transform, ship.transform.parent));

        // Spawned 120 east of the player; four seconds later it must have moved more than 10 units
        // and point at the player within 20 degrees of yaw.
        GameObject enemy = Spawn(world.Water.GetComponent<spawnEnemies>().enemies[0], new Vector3(120, 0, 0));
        Host.Run(4);
        Assert.True(Vector3.Distance(enemy.transform.position, new Vector3(120, 0, 0)) > 10);
        Assert.Equal(Yaw(Player.transform.position - enemy.transform.position), Yaw(enemy.transform.forward), 20.0);

        enemy.transform.position = new Vector3(-12, 0, 6);
        Host.Run(1);
        Vector3 toPlayer = Player.transform.position - enemy.transform.position;
        // Broadside check: the gap between heading and bearing to the player must be 90 within 25
        // degrees, so a heading of 0 with the player at yaw 90 gives a gap of 90 and a miss of 0.
        Assert.True(System.Math.Abs(System.Math.Abs(Yaw(enemy.transform.forward) - Yaw(toPlayer)) - 90) < 25);

        // Placed 400 units away, the ship is destroyed within one frame, which Unity's overloaded
        // == null reports.
        enemy.transform.position = new Vector3(0, 0, 400);
        Host.Frame();
        Assert.True(enemy == null);
    }
}

public class CannonTests : GameTest
{
    /// <summary>
    /// Pool balls are deactivated, not destroyed, so only active ones count as in flight.
    /// </summary>
    static int Flying(fireing guns) => guns.bullitList.Count(ball => ball.activeSelf);

    [Fact]
    public void KeyFiresABroadsideFromThePoolWithTheShipsSpeed()
    {
        Game();
        var guns = Player.GetComponent<fireing>();
        Assert.Equal(50, guns.bullitList.Count);
        Assert.All(guns.bullitList, ball => Assert.Same(GameObject.FindGameObjectWithTag("AmunitionPoolHolder").transform, ball.transform.parent));
        Assert.Equal(new Vector3(60, 0.1f, 0.1f), guns.lazerR.transform.localScale);
        Assert.Equal(new Vector3(-30, 0, 0), guns.lazerL.transform.localPosition);
        Player.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 5);

        Input.PressKey(KeyCode.D);
        Host.Frame();
        GameObject ball = guns.bullitList.Single(b => b.activeSelf);
        Assert.Equal(guns.gunsR[0].transform.position, ball.transform.position);
        Host.Frame();
        // Read a frame after the firing frame: 30 across from the right gun plus the ship's 5
        // along z.
        Assert.Equal(30, ball.GetComponent<Rigidbody>().velocity.x, 3);
        Assert.Equal(5, ball.GetComponent<Rigidbody>().velocity.z, 0);
        Assert.Contains(Find<audioManager>("audiomanager").soundsExplotion, s => s.GetComponent<AudioSource>().isPlaying);

        Input.PressKey(KeyCode.A);
        Host.Frame();
        // The A press right after the D shot adds no ball; once that ball is back in the pool
        // after two seconds, another A press again leaves one ball active.
        Assert.Equal(1, Flying(guns));
        Host.Run(2);
        Assert.False(ball.activeSelf);
        Input.PressKey(KeyCode.A);
        Host.Frame();
        Assert.Equal(1, Flying(guns));
    }

    [Fact]
    public void RaysAbeamButOffTheCentreLineFireByThemselves()
    {
        World world = Game();
        // Facing +x, the enemy at z -20 lies 20 units to starboard and 2.5 units ahead of abeam;
        // its own guns are off, so only the player fires.
        Player.transform.rotation = Quaternion.Euler(0, 90, 0);
        GameObject enemy = Spawn(world.Water.GetComponent<spawnEnemies>().enemies[0], new Vector3(2.5f, 0, -20));
        enemy.GetComponent<fireing>().enabled = false;
        Host.Frame();
        var guns = Player.GetComponent<fireing>();
        GameObject ball = guns.bullitList.Single(b => b.activeSelf);
        Assert.Equal(guns.gunsR[0].transform.position, ball.transform.position);
        Assert.Equal(3, guns.shotTimer, 1);
    }

    [Fact]
    public void EnemyGunsFireAtThePlayerAndABallGoesOnAnyOtherHit()
    {
        World world = Game();
        GameObject enemy = Spawn(world.Water.GetComponent<spawnEnemies>().enemies[0], new Vector3(-20, 0, 0));
        var guns = enemy.GetComponent<fireing>();
        // With the controller off the enemy stays at x -20; two frames later one ball is out, and
        // 0.2 s on it has moved east past x -15 toward the player.
        enemy.GetComponent<Enemycontroler>().enabled = false;
        Host.Frame();
        Host.Frame();
        GameObject ball = guns.bullitList.Single(b => b.activeSelf);
        Host.Run(0.2f);
        Assert.True(ball.transform.position.x > -15);

        GameObject chest = Spawn(world.Water.GetComponent<spawnChest>().chest, new Vector3(0, 0, 60));
        // A ball at z 50 moving 20 a second reaches the chest at z 60 within half a second, then
        // is inactive while the chest remains.
        GameObject shot = Shoot(new Vector3(0, 0, 50), new Vector3(0, 0, 20));
        Host.Run(0.5f);
        Assert.False(shot.activeSelf);
        Assert.True(chest != null);
    }

    [Fact]
    public void AnEmptyPoolFiresNothing()
    {
        Game();
        var guns = Player.GetComponent<fireing>();
        // Every ball is activated and spread 5 apart high above the sea, so the pool has none free
        // when D is pressed.
        for (int i = 0; i < 50; i++)
        {
            guns.bullitList[i].transform.position = new Vector3(i * 5, 500, 0);
            guns.bullitList[i].SetActive(true);
        }
        Input.PressKey(KeyCode.D);
        Host.Frame();
        Assert.Equal(50, Flying(guns));
    }

    [Theory]
    [InlineData(typeof(fireing1))]
    [InlineData(typeof(fireingEnemy))]
    public void InstancingGunsFireOnKeysAndOnADragAboveTheBottomQuarter(System.Type kind)
    {
        var ship = new GameObject("ship");
        ship.AddComponent<Rigidbody>().velocity = new Vector3(0, 0, 2);
        var ball = Host.Prefab(new GameObject("ball") { tag = "cannonBall" });
        ball.AddComponent<Rigidbody>();
        // AddComponent is generic, so the type from the theory data is added through reflection,
        // and its public fields are then set by name.
        var guns = (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(kind).Invoke(ship, null);
        void Set(string field, object value) => kind.GetField(field).SetValue(guns, value);
        Set("cannonball", ball);
        Set("getValocityFrom", ship);
        Set("cannonThrust", 1000);
        Set("shotDelay", 3f);
        Set("gunsL", new System.Collections.Generic.List<GameObject> { new GameObject("gunL") });
        Set("gunsR", new System.Collections.Generic.List<GameObject> { new GameObject("gunR") });
        Input.PressKey(KeyCode.A);
        Host.Run(0.1f);
        GameObject[] shots = GameObject.FindGameObjectsWithTag("cannonBall");
        Assert.Single(shots);
        // The single A shot goes left at 20 and keeps the ship's 2 along z.
        Assert.Equal(new Vector3(-20, 0, 2), shots[0].GetComponent<Rigidbody>().velocity);

        // The press starts at y 100; after the pointer moves up to y 1000, one frame at x 505 adds
        // no ball, while two frames at x 520 add the second.
        Input.MovePointer(500, 100);
        Input.Press();
        Host.Frame();
        Input.MovePointer(505, 1000);
        Host.Frame();
        Assert.Single(GameObject.FindGameObjectsWithTag("cannonBall"));
        Input.MovePointer(520, 1000);
        Host.Frame();
        Host.Frame();
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("cannonBall").Length);
        Assert.Equal(3, (float)kind.GetField("shotTimer").GetValue(guns), 1);
    }
}
