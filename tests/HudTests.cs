/*
 * Checks on-screen and audio feedback in the game scene: the sound pools, the health bar, the
 * aiming sights, pause, and the quest bottle on its water piece. Tests call the managers directly
 * or play frames, then compare colours, slider values, renderer state and time scale.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HudTests : GameTest
{
    [Fact]
    public void SoundsPlayOnAnIdleSourceWithinTheirBoundsAndNothingWhenAllAreBusy()
    {
        Game();
        var audio = Find<audioManager>("audiomanager");
        Assert.Equal(10, audio.soundsTreasure.Count);
        // Each explosion call takes an idle source from the pool of ten.
        AudioSource[] sources = audio.soundsExplotion.Select(s => s.GetComponent<AudioSource>()).ToArray();
        Assert.Equal(10, sources.Length);
        audio.PlayExplotion();
        Assert.Single(sources, s => s.isPlaying);
        // Nine more calls make all ten busy, each with pitch 0.9 to 1.1 and volume 0.7 to 0.9.
        for (int i = 0; i < 9; i++) audio.PlayExplotion();
        Assert.All(sources, s =>
        {
            Assert.True(s.isPlaying);
            Assert.InRange(s.pitch, 0.9f, 1.1f);
            Assert.InRange(s.volume, 0.7f, 0.9f);
        });
        float[] pitches = sources.Select(s => s.pitch).ToArray();
        // With none idle, an eleventh call restarts nothing, so no pitch changes.
        audio.PlayExplotion();
        Assert.Equal(pitches, sources.Select(s => s.pitch));

        GameObject sound = Spawn(Find<TestClickLocationForChest>("testclicklovcationforchest").ColectionSound, Vector3.zero);
        // The collection sound still exists at 0.3 s and is gone by 0.6 s.
        Host.Run(0.3f);
        Assert.True(sound != null);
        Host.Run(0.3f);
        Assert.True(sound == null);
    }

    [Fact]
    public void HealthBarTakesItsMaximumAtOneSecondAndFlashesOnAHit()
    {
        Game();
        var bar = Find<Slider>("healthBar");
        var fill = Find<Image>("fill");
        Assert.Equal(1, bar.maxValue);
        Host.Run(1.3f);
        Assert.Equal((100f, 100f), (bar.maxValue, bar.value));
        Assert.Equal(new Color(0, 1, 0), fill.color);
        // Frames run until the ball from z 5 lands; the fill turns white on the hit and green
        // again 0.25 s later.
        Shoot(new Vector3(0, 0, 5), new Vector3(0, 0, -20));
        while (bar.value == 100) Host.Frame();
        Assert.Equal(99, bar.value);
        Assert.Equal(new Color(1, 1, 1), fill.color);
        Host.Run(0.25f);
        Assert.Equal(new Color(0, 1, 0), fill.color);
    }

    [Fact]
    public void AimGradientShowsWhileAnEnemyIsNearAndHidesAfterItLeaves()
    {
        World world = Game();
        var sights = GameObject.Find("sights").GetComponent<MeshRenderer>();
        GameObject enemy = Spawn(world.Water.GetComponent<spawnEnemies>().enemies[0], new Vector3(0, 0, 30));
        // With both enemy scripts off, the ship stays 30 ahead, so only its distance changes.
        enemy.GetComponent<Enemycontroler>().enabled = false;
        enemy.GetComponent<fireing>().enabled = false;
        Host.Run(0.1f);
        Assert.True(sights.enabled);
        enemy.transform.position = new Vector3(0, 0, 100);
        Host.Run(0.5f);
        Assert.True(sights.enabled);
        // Moved to 100 away, the sights stay on for 0.5 s and are off by 1.1 s.
        Host.Run(0.6f);
        Assert.False(sights.enabled);
    }

    [Fact]
    public void PauseStopsGameTimeAndASecondPauseRestartsIt()
    {
        Game();
        var pause = Find<pauseManager>("pauseManager");
        pause.Pause();
        Assert.True(pause.pauseMenue.activeSelf);
        Assert.Equal(0, Time.timeScale);
        // A held press during pause must not move the ship, which moves once time runs again.
        Input.MovePointer(700, 960);
        Input.Press();
        Host.Run(0.5f);
        Assert.Equal(Vector3.zero, Player.transform.position);
        pause.Pause();
        Assert.False(pause.pauseMenue.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Host.Run(0.5f);
        Assert.True(Player.transform.position.z > 0.1f);
    }

    [Fact]
    public void BottleIsShownEachTimeItsPieceComesBack()
    {
        World world = Game();
        GameObject piece = world.questList[0];
        GameObject bottle = piece.GetComponent<spawnBottle>().bottle;
        Assert.False(bottle.activeSelf);
        piece.SetActive(true);
        Assert.True(bottle.activeSelf);
        bottle.SetActive(false);
        // Hiding the bottle and then cycling its piece off and on shows the bottle again.
        piece.SetActive(false);
        piece.SetActive(true);
        Assert.True(bottle.activeSelf);
    }
}
