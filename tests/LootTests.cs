/*
 * Checks loot from drop to count: pickups taken from the enemy prefab's treasure list and pulled
 * in, the chest click, repair kits, loot lifetime, and where chests lie on water pieces. Drop
 * reads an item by index from the first enemy prefab.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LootTests : GameTest
{
    static GameObject Drop(int index) =>
        Find<World>("world").Water.GetComponent<spawnEnemies>().enemies[0].GetComponent<healthScrypt>().treasure[index];

    [Fact]
    public void LootIsPulledInCountedAndShownAndAClickedChestAddsAHundred()
    {
        Game();
        var loot = Find<treasureManagment>("treasureManagment");
        GameObject coins = Spawn(Drop(0), new Vector3(5, 0, 0));
        Host.Run(0.1f);
        // Five units east, the coins move toward the player within 0.1 s and are collected by 0.6
        // s for a value of 10.
        Assert.True(coins.transform.position.x < 5);
        Host.Run(0.5f);
        Assert.True(coins == null);
        Assert.Equal(10, loot.treasure);
        Assert.Equal("loot:10", loot.monyDisplay.text);
        Assert.Contains(Find<audioManager>("audiomanager").soundsTreasure, s => s.GetComponent<AudioSource>().isPlaying);

        Transform cam = GameObject.FindGameObjectWithTag("MainCamera").transform;
        GameObject chest = Spawn(Find<World>("world").Water.GetComponent<spawnChest>().chest, cam.position + cam.forward * 20);
        // The chest sits 20 ahead of the camera, so a click at the screen centre lands on it and
        // adds 100, giving 110.
        Input.MovePointer(Screen.width / 2, Screen.height / 2);
        Input.Press();
        Host.Frame();
        Assert.Equal(110, loot.treasure);
        Assert.NotNull(GameObject.Find("chestSound(Clone)"));
        Host.Frame();
        Assert.True(chest == null);
        Assert.Equal("loot:110", loot.monyDisplay.text);
        Host.Frame();
        // The display pops to size 19 and red 1, then returns to 14 and red 0 within 0.1 s.
        Assert.Equal((19, 1f), (loot.monyDisplay.fontSize, loot.monyDisplay.color.r));
        Host.Run(0.1f);
        Assert.Equal((14, 0f), (loot.monyDisplay.fontSize, loot.monyDisplay.color.r));
    }

    [Theory]
    [InlineData(90, 100)]
    [InlineData(70, 90)]
    public void RepairKitAddsHealthUpToTheMaximum(int before, int after)
    {
        Game();
        var health = Player.GetComponent<healthScrypt>();
        health.health = before;
        GameObject kit = Spawn(Drop(1), new Vector3(0, 0, 5));
        Host.Run(0.5f);
        Assert.True(kit == null);
        // Examples: from 70 the kit gives 90, while from 90 it stops at 100.
        Assert.Equal(after, health.health);
        Assert.Equal(0, Find<treasureManagment>("treasureManagment").treasure);
    }

    [Fact]
    public void LootLeftLyingRunsOutOfLife()
    {
        Game();
        GameObject coins = Spawn(Drop(0), new Vector3(0, 0, 200));
        // Coins 200 away are not pulled in; with 0.2 s of life they remain at 0.1 s and are gone
        // by 2.1 s.
        coins.GetComponent<despawnTreasure>().lifeTime = 0.2f;
        Host.Run(0.1f);
        Assert.True(coins != null);
        Host.Run(2);
        Assert.True(coins == null);
    }

    [Fact]
    public void ChestsLieOnThePiecesThatRolledOne()
    {
        World world = Game();
        GameObject[] chests = GameObject.FindGameObjectsWithTag("Chest");
        var rolled = world.waterList.Where(piece => piece.activeSelf).Select(piece => piece.GetComponent<spawnChest>()).ToList();
        Assert.Equal(rolled.Count(c => c.randomChestSpawnNumber == 1), chests.Length);
        Assert.All(chests, chest =>
        {
            spawnChest piece = chest.transform.parent.GetComponent<spawnChest>();
            Assert.Equal(1, piece.randomChestSpawnNumber);
            // Each chest hangs under the piece that rolled 1 and sits 15 above it, at that piece's
            // rolled X and Z offsets.
            Assert.Equal(piece.transform.position + new Vector3(piece.randomChestPositionX, 15, piece.randomChestPositionZ), chest.transform.position);
        });
    }
}
