using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a reset engine, with its own settings file, and loads the example's scenes.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly string prefs = Path.GetTempFileName();

    protected GameTest()
    {
        Host.Reset();
        PlayerPrefs.FilePath = prefs;
        Scenes.Register();
    }

    // No script may have thrown.
    public void Dispose()
    {
        File.Delete(prefs);
        Assert.Empty(Host.Errors);
    }

    protected static void Load(int scene)
    {
        SceneManager.LoadScene(scene);
        Host.Frame();
    }

    // The game scene, its first frames played; ships come 1 time in enemyChance, never at 0.
    protected static World Game(int enemyChance = 0)
    {
        Load(1);
        var world = Find<World>("world");
        world.Water.GetComponent<spawnEnemies>().chanceToHaveEnemie = enemyChance;
        Host.Run(0.1f);
        return world;
    }

    protected static T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

    protected static GameObject PieceAt(World world, Vector3 cell) => world.chunkMap3[world.chunkMap1.IndexOf(cell)];

    protected static GameObject Player => GameObject.FindGameObjectWithTag("Player");

    protected static GameObject Spawn(GameObject prefab, Vector3 position)
    {
        GameObject copy = GameObject.Instantiate(prefab, position, Quaternion.identity);
        copy.SetActive(true);
        return copy;
    }

    // A cannonball as the guns fire it.
    protected static GameObject Shoot(Vector3 from, Vector3 velocity)
    {
        GameObject ball = Spawn(Player.GetComponent<fireing>().cannonball, from);
        ball.GetComponent<Rigidbody>().velocity = velocity;
        return ball;
    }

    protected static float Yaw(Vector3 direction) => (float)(Math.Atan2(direction.x, direction.z) * 180 / Math.PI);
}
