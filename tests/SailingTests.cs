/*
 * Checks pointer sailing for the player ship, the alternative control on a bare object, the
 * on-screen steering aids, and swipe measurement. Tests move and press the simulated pointer, run
 * the clock, and read position, yaw, heel, sounds and UI positions.
 */
using UnityEngine;
using Xunit;

public class SailingTests : GameTest
{
    [Fact]
    public void HoldingTheButtonSailsAndTurnsTowardThePointer()
    {
        Game();
        GameObject ship = Player;
        // Pressed right of centre for a second, the ship sails ahead and turns past 20 degrees,
        // with its model heeled 5 degrees and the wheel turned.
        Input.MovePointer(Screen.width * 0.75f, Screen.height / 2);
        Input.Press();
        Host.Run(1);
        Assert.True(ship.transform.position.z > 2);
        Assert.True(Yaw(ship.transform.forward) > 20);
        Assert.True(ship.GetComponent<AudioSource>().isPlaying);
        Quaternion heel = Quaternion.Euler(-5, 90, 0), model = ship.GetComponent<movement>().shipModdle.transform.localRotation;
        Assert.Equal(heel.x, model.x, 3);
        Assert.Equal(heel.w, model.w, 3);
        Assert.True(GameObject.Find("wheel").transform.right.y < -0.5f);

        Input.Release();
        Host.Run(0.1f);
        Assert.False(ship.GetComponent<AudioSource>().enabled);
    }

    [Fact]
    public void AlternativeControlSteersFromTheBottomQuarterAndBacksOnTwoTouches()
    {
        var ship = new GameObject("ship");
        var body = ship.AddComponent<Rigidbody>();
        var control = ship.AddComponent<movement1>();
        control.thrust = 10;
        control.rotSpeed = 0.1f;
        control.sailSoundEffect = Host.Prefab(new GameObject("sail") { tag = "sail" });
        // Pressed low at x 740 with rotSpeed 0.1, half a second moves the ship and turns it to
        // about 10 degrees, with one sail sound object that goes on release.
        Input.MovePointer(740, 100);
        Input.Press();
        Host.Run(0.5f);
        Assert.True(Vector3.Distance(ship.transform.position, Vector3.zero) > 0.2f);
        Assert.Equal(10, Yaw(ship.transform.forward), 1);
        Assert.Single(GameObject.FindGameObjectsWithTag("sail"));
        Input.Release();
        Host.Run(0.1f);
        Assert.Empty(GameObject.FindGameObjectsWithTag("sail"));

        // Two touches cut the forward speed by more than 5 within a second.
        Input.SetTouchCount(2);
        float ahead = body.velocity.z;
        Host.Run(1);
        Assert.True(body.velocity.z < ahead - 5);
    }
}

public class SteeringAidTests : GameTest
{
    [Fact]
    public void AidsFollowThePointerInTheBottomQuarter()
    {
        Game();
        // In the bottom quarter the indicator and tracker follow x 300, with the tracker and
        // marker at y 480 and no turn buttons; higher up the indicator stays put and the buttons
        // appear.
        Input.MovePointer(300, 100);
        Host.Run(0.5f);
        Assert.Equal(300, GameObject.Find("steeringIndicator").transform.position.x);
        Assert.Equal(new Vector3(300, 480, 0), GameObject.Find("fingerTracker").transform.position);
        Assert.Null(GameObject.Find("leftButton"));
        Assert.Null(GameObject.Find("rightButton"));
        Assert.Equal(480, GameObject.Find("lineMarker").transform.position.y);

        Input.MovePointer(900, 1000);
        Host.Frame();
        Assert.Equal(300, GameObject.Find("steeringIndicator").transform.position.x);
        Assert.NotNull(GameObject.Find("leftButton"));
        Assert.NotNull(GameObject.Find("rightButton"));
    }

    [Fact]
    public void SwipeIsMeasuredAndItsDistanceKeptOnRelease()
    {
        var swipe = new GameObject("swipe").AddComponent<swipDetection>();
        Input.MovePointer(100, 100);
        Input.Press();
        Host.Frame();
        Input.MovePointer(200, 300);
        Host.Frame();
        // A 100 by 200 pixel drag reads as 4 and 8; on release the distance becomes the square
        // root of 16 plus 64, about 8.944.
        Assert.Equal(4, swipe.swipeAmmountX);
        Assert.Equal(8, swipe.swipeAmmountY);
        Assert.Equal(0, swipe.swipeDistance);
        Input.Release();
        Host.Frame();
        Assert.Equal(8.944f, swipe.swipeDistance, 3);
    }
}
