/*
 * Checks the streamed ocean and the quest system that sits on it. The world keeps pools of water
 * and island pieces plus two parallel lists: chunkMap1 holds loaded cell positions and chunkMap3
 * the piece shown at each, joined by index in PieceAt. Tests move the player, run frames, then
 * compare loaded cells, active pieces, quest destinations, directions and boss odds.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WorldTests : GameTest
{
    [Fact]
    public void OceanIsStreamedFromPoolsAroundThePlayer()
    {
        World world = Game();
        Assert.Equal(200, world.waterList.Count);
        Assert.All(world.waterBlockisland003List, piece => Assert.Equal("WaterBlockisland003(Clone)", piece.name));
        Assert.All(world.waterBlockisland0031List, piece => Assert.Equal("WaterBlockisland0031(Clone)", piece.name));
        // Around the origin 16 cells are loaded, a 4 by 4 grid from -80 to 40 in steps of 40.
        Assert.Equal(16, world.chunkMap1.Count);
        foreach (float x in new[] { -80f, -40, 0, 40 })
            foreach (float z in new[] { -80f, -40, 0, 40 })
                Assert.True(PieceAt(world, new Vector3(x, 0, z)).activeSelf);
        GameObject origin = PieceAt(world, Vector3.zero);
        Assert.Equal("Water(Clone)", origin.name);
        Tile[,] tiles = PieceAt(world, new Vector3(40, 0, -40)).GetComponent<Chunk>().tiles;
        Assert.Equal(1600, tiles.Length);
        // Tiles hold world coordinates: cell (40, -40) plus index 39 gives (79, -1), in a 40 by 40
        // grid of 1600.
        Assert.Equal((79, -1), (tiles[39, 39].x, tiles[39, 39].y));

        // At x 400 the origin cell unloads; the active pieces across all eight pools match the
        // loaded cells one for one and all lie at x 320 or more, which is 400 minus 80.
        Player.transform.position = new Vector3(400, 0, 0);
        Host.Run(0.2f);
        Assert.DoesNotContain(Vector3.zero, world.chunkMap1);
        Assert.Equal(new Vector3(400, 0, 0), PieceAt(world, new Vector3(400, 0, 0)).transform.position);
        var pools = new[] { world.questList, world.waterList, world.waterBlockisland001List, world.waterBlockisland0011List, world.waterBlockisland002List,
            world.waterBlockisland0021List, world.waterBlockisland003List, world.waterBlockisland0031List };
        List<GameObject> shown = pools.SelectMany(pool => pool).Where(piece => piece.activeSelf).ToList();
        Assert.Equal(world.chunkMap1.Count, shown.Count);
        Assert.All(shown, piece => Assert.True(piece.transform.position.x >= 320));
    }

    [Theory]
    [InlineData(true, "kraken(Clone)")]
    [InlineData(false, "Quest(Clone)")]
    public void QuestDestinationIsBeyondTheLoadedCellsAndGetsTheQuestOrTheBossPiece(bool boss, string piece)
    {
        World world = Game();
        var quests = Find<Quests>("questManager");
        // Sailed in from the north-east, so the cells on that side are still loaded.
        for (int step = 12; step >= 0; step--)
        {
            // Steps of 10 from (140, 0, 140) down to (20, 0, 20), one frame each.
            Player.transform.position = new Vector3(20 + step * 10, 0, 20 + step * 10);
            Host.Frame();
        }
        Host.Run(0.2f);
        for (int i = 0; i < 40; i++)
        {
            // Forty fresh quests must each pick a cell that is not already loaded.
            quests.MakeQuest();
            Assert.DoesNotContain(quests.destenation, world.chunkMap1);
        }
        // IsBoss decides whether the destination cell gets the kraken piece or the quest piece.
        quests.IsBoss = boss;
        SailToTheDestination();
        Assert.Equal(piece, PieceAt(world, quests.destenation).name);

        // The next one 160 east, while the last one's piece is still loaded, gets its piece too,
        // and every loaded piece stays paired with its cell.
        quests.destenation += new Vector3(160, 0, 0);
        SailToTheDestination();
        Host.Run(0.1f);
        Assert.Equal(piece, PieceAt(world, quests.destenation).name);
        for (int i = 0; i < world.chunkMap1.Count; i++)
            Assert.Equal(world.chunkMap1[i], world.chunkMap3[i].transform.position);

        // Moves the player in 20 equal steps with a frame each, so cells load along the way.
        void SailToTheDestination()
        {
            Vector3 from = Player.transform.position;
            for (int step = 1; step <= 20; step++)
            {
                Player.transform.position = from + (quests.destenation - from) * (step / 20f);
                Host.Frame();
            }
        }
    }
}

public class QuestTests : GameTest
{
    [Fact]
    public void QuestIsMadeAndTravelCountedAndTheBottleGivesTheNext()
    {
        World world = Game();
        var quests = Find<Quests>("questManager");
        // The instructions text joins distance and direction; the marker sits on the destination,
        // which lies on the 40 grid.
        Assert.Equal("Kraken last seen " + quests.distanceToGoal + "M " + quests.directions, Find<Text>("instructionsText").text);
        Assert.Equal(quests.destenation, GameObject.Find("questMarker").transform.position);
        Assert.Equal(0, quests.destenation.x % 40);
        Assert.Equal(0, quests.destenation.z % 40);
        Player.transform.position = new Vector3(0, 0, 30);
        Host.Frame();
        // Thirty units from the origin show as 3m.
        Assert.Equal("3m", Find<Text>("travelText").text);

        quests.IsBoss = false;
        Vector3 first = quests.destenation;
        Player.transform.position = first;
        Host.Run(0.1f);
        GameObject piece = PieceAt(world, first);
        GameObject bottle = piece.GetComponent<spawnBottle>().bottle;
        Assert.False(Find<Canvas>("map-canvas").enabled);
        // Reaching the bottle records the player's position as startPoint, opens the map canvas,
        // hides the bottle and plays the quest sound.
        Player.transform.position = bottle.transform.position;
        Host.Run(0.1f);
        Assert.Equal(Player.transform.position, quests.startPoint);
        Assert.True(Find<Canvas>("map-canvas").enabled);
        Assert.False(bottle.activeSelf);
        Assert.NotNull(GameObject.Find("questSound(Clone)"));

        // Away until the piece is given back to its pool; the next destination reuses that copy,
        // and its bottle gives a quest again.
        Vector3 next = quests.destenation;
        quests.IsBoss = false;
        // Going to first minus twice the offset to next takes the player far enough back that the
        // first piece unloads.
        Player.transform.position = first - 2 * (next - first);
        Host.Run(0.2f);
        Assert.False(piece.activeSelf);
        Player.transform.position = next;
        Host.Run(0.1f);
        // The same piece object is reused at the new cell, and its bottle yields another
        // destination.
        Assert.Same(piece, PieceAt(world, next));
        Player.transform.position = bottle.transform.position;
        Host.Run(0.1f);
        Assert.Equal(Player.transform.position, quests.startPoint);
        Assert.NotEqual(next, quests.destenation);
    }

    [Fact]
    public void QuestsHeadTheirWayAtSnappedDistancesAndNeverStraightBack()
    {
        Game();
        var quests = Find<Quests>("questManager");
        var signs = new Dictionary<string, (int, int)>
        {
            ["North"] = (0, 1), ["N/E"] = (1, 1), ["east"] = (1, 0), ["S/E"] = (1, -1),
            ["South"] = (0, -1), ["S/W"] = (-1, -1), ["West"] = (-1, 0), ["N/W"] = (-1, 1),
        };
        var seen = new HashSet<string>();
        for (int i = 0; i < 100; i++)
        {
            Vector3 before = quests.curentDirection;
            quests.MakeQuest();
            seen.Add(quests.directions);
            // The named direction must match the signs of the two offsets, so N/E means both are
            // positive.
            Assert.Equal(signs[quests.directions], (System.Math.Sign(quests.distanceX), System.Math.Sign(quests.distanceZ)));
            foreach (int distance in new[] { quests.distanceX, quests.distanceZ })
                Assert.Contains(System.Math.Abs(distance), new[] { 0, 160, 200 });
            // A new heading is never the exact reverse of the previous one, and 100 tries reach
            // all eight names.
            Assert.NotEqual(-before, quests.curentDirection);
        }
        Assert.Equal(8, seen.Count);
    }

    [Theory]
    [InlineData(1, true, 4)]
    [InlineData(1000, false, 999)]
    public void BossChanceGrowsEachQuestAndResetsOnABoss(int chance, bool boss, int after)
    {
        Game();
        var quests = Find<Quests>("questManager");
        quests.chanceToBeBoss = chance;
        // The chance reads as one in N: 1 gives a boss for sure and resets to 4, while 1000 misses
        // and drops to 999.
        quests.previousDirection = Vector3.up;
        quests.MakeQuest();
        Assert.Equal(boss, quests.IsBoss);
        Assert.Equal(after, quests.chanceToBeBoss);
    }
}
