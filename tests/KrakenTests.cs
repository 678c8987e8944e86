/*
 * Checks the kraken boss spawned from the world's prefab: turning to face the player, health loss
 * shown on the boss bar with a death flag on its animator, and tentacles that chase the player and
 * stop once the kraken is dead.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class KrakenTests : GameTest
{
    [Fact]
    public void KrakenTurnsToThePlayerAndCannonballsRunItsBarDown()
    {
        World world = Game();
        GameObject kraken = Spawn(world.KrakinnBoss, new Vector3(30, 0, 100));
        var health = kraken.GetComponent<krakenHealth>();
        // Health 2, so two hits take it from 2 to 1 to 0.
        health.health = 2;
        Host.Run(2);
        Assert.Equal(Yaw(Player.transform.position - kraken.transform.position), Yaw(kraken.transform.forward), 5.0);
        // Fired from 10 west at 40 a second, the ball hits within 0.3 s.
        Shoot(kraken.transform.position + new Vector3(-10, 0, 0), new Vector3(40, 0, 0));
        Host.Run(0.3f);
        Assert.Equal(1, health.health);
        Assert.Equal(1, Find<Slider>("bossHealth").value);
        Assert.False(health.anim.GetBool("isDead"));
        Shoot(kraken.transform.position + new Vector3(-10, 0, 0), new Vector3(40, 0, 0));
        Host.Run(0.3f);
        Assert.Equal(0, Find<Slider>("bossHealth").value);
        Assert.True(health.anim.GetBool("isDead"));
    }

    [Fact]
    public void NearestTentacleInRangeChasesThePlayerUntilTheKrakenDies()
    {
        World world = Game();
        GameObject kraken = Spawn(world.KrakinnBoss, new Vector3(0, 0, 100));
        Host.Run(2.5f);
        var tentacles = kraken.GetComponent<krakenControler>().tenticle;
        // Still where the scene places them under the kraken, not drawn toward the origin.
        for (int i = 0; i < 3; i++)
            Assert.True(Vector3.Distance(new Vector3(i * 15 - 15, 0, 12), tentacles[i].transform.localPosition) < 1);
        // Tentacle 1 sits at local (0, 0, 12); putting the player 10 behind it makes it the
        // attacking one, which within 1.1 s is less than 5 away with tenticleY at 1.
        Transform chaser = tentacles[1].transform;
        Player.transform.position = chaser.position + new Vector3(0, 0, -10);
        Host.Frame();
        Assert.Same(chaser.gameObject, kraken.GetComponent<tenticleManager>().atackingTenticle);
        Host.Run(1.1f);
        Assert.True(Vector3.Distance(chaser.position, Player.transform.position) < 5);
        Assert.Equal(1, chaser.GetComponent<tentacleControler>().tenticleY);

        Transform staber = tentacles[0].GetComponent<tentacleControler>().staber.transform;
        Shoot(staber.position + new Vector3(-5, 0, 0), new Vector3(40, 0, 0));
        Host.Run(0.2f);
        Assert.True(staber.position.y > -10);

        // At health 0 the tentacles' local positions stay fixed for 3 s, even after the player
        // moves 5.
        kraken.GetComponent<krakenHealth>().health = 0;
        Vector3[] before = tentacles.ConvertAll(t => t.transform.localPosition).ToArray();
        Player.transform.position += new Vector3(5, 0, 0);
        Host.Run(3);
        Assert.Equal(before, tentacles.ConvertAll(t => t.transform.localPosition).ToArray());
    }
}
