/*
 * Checks what hits cost: a cannonball on the player, a hit that drops the player's health below
 * one, a sunk enemy's loot and removal, and a kraken tentacle strike. Each test fires a ball
 * through Shoot or moves a tentacle's staber, runs the clock, then reads health, the active scene,
 * objects and the camera.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class DamageTests : GameTest
{
    [Fact]
    public void CannonballHitCostsOneAndShakesTheCameraOffItsPathAndBack()
    {
        Game();
        // Three seconds first, so the camera settles on the path it is compared with.
        Host.Run(3);
        Transform cam = GameObject.FindGameObjectWithTag("MainCamera").transform;
        Vector3 path = cam.position;
        // From z 5 at -20 a second, the ball reaches the player at the origin in about 0.25 s.
        GameObject ball = Shoot(new Vector3(0, 0, 5), new Vector3(0, 0, -20));
        Host.Run(0.3f);
        Assert.Equal(99, Player.GetComponent<healthScrypt>().health);
        Assert.False(ball.activeSelf);
        Assert.True(Vector3.Distance(cam.position, path) > 0.1f);
        Host.Run(3);
        Assert.True(Vector3.Distance(cam.position, path) < 0.01f);
    }

    [Fact]
    public void PlayerBelowOneHealthReloadsTheMenu()
    {
        Game();
        Player.GetComponent<healthScrypt>().health = 1;
        Shoot(new Vector3(0, 0, 5), new Vector3(0, 0, -20));
        Host.Run(0.3f);
        // Build index 0 is the menu scene, recognised by its showShip object.
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Assert.NotNull(GameObject.Find("showShip"));
    }

    [Fact]
    public void SunkEnemyStopsDropsItsLootOnceAndGoes()
    {
        World world = Game();
        GameObject enemy = Spawn(world.Water.GetComponent<spawnEnemies>().enemies[0], new Vector3(0, 0, 100));
        enemy.GetComponent<fireing>().enabled = false;
        var health = enemy.GetComponent<healthScrypt>();
        health.health = 1;
        Host.Frame();
        Shoot(enemy.transform.position + new Vector3(-5, 0, 0), new Vector3(40, 0, 0));
        Host.Run(0.2f);
        Assert.False(enemy.GetComponent<Enemycontroler>().enabled);
        // A second hit on the sunk ship must not drop more loot, so the two items come from the
        // first sinking only.
        Shoot(enemy.transform.position + new Vector3(-5, 0, 0), new Vector3(40, 0, 0));
        Host.Run(0.2f);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Untagged").Count(o => o.GetComponent<collectable>() != null));
        float modelY = health.moddle.transform.position.y;
        Assert.True(modelY < -0.5f);
        Host.Run(1);
        Assert.True(enemy == null);
    }

    [Fact]
    public void TentacleStrikeCostsOneHundredAndAnArmTen()
    {
        World world = Game();
        GameObject kraken = Spawn(world.KrakinnBoss, new Vector3(0, 0, 100));
        Transform staber = kraken.GetComponent<krakenControler>().tenticle[1].GetComponent<tentacleControler>().staber.transform;
        var health = Player.GetComponent<healthScrypt>();
        staber.position = Player.transform.position + new Vector3(0, 0, 10);
        Host.Frame();
        staber.position = Player.transform.position;
        Host.Run(0.1f);
        // Health 100 ends at -10: the staber's 100 and an arm's 10 both land.
        Assert.Equal(-10, health.health);
    }
}
