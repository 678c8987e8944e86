using UnityEngine;
using Xunit;

public class CameraTests : GameTest
{
    [Fact]
    public void CameraFollowsBehindAndAimsAtThePlayerAndWhatComesNear()
    {
        World world = Game();
        Host.Run(3);
        Transform cam = GameObject.FindGameObjectWithTag("MainCamera").transform;
        Assert.True(Vector3.Distance(new Vector3(0, 20, -30), cam.position) < 0.1f);
        var aim = cam.GetComponent<PointCamAtTarget>();
        Assert.Equal(3, aim.vectors.FindAll(v => v == Player).Count);
        // Unit vector from the camera at (0, 20, -30) toward (0, 0, 5): (0, -20, 35) divided by
        // its length of about 40.3 gives about (0, -0.496, 0.868).
        Vector3 look = new Vector3(0, -20, 35) / Vector3.Distance(Vector3.zero, new Vector3(0, -20, 35));
        Assert.True(Vector3.Distance(look, cam.forward) < 0.05f);

        GameObject chest = Spawn(world.Water.GetComponent<spawnChest>().chest, new Vector3(10, 0, 10));
        // After one frame the chest, about 14 units from the origin, is in the list, and once it
        // is moved to 200 units away it leaves.
        Host.Frame();
        Assert.Contains(chest, aim.vectors);
        chest.transform.position = new Vector3(200, 0, 0);
        Host.Frame();
        Assert.DoesNotContain(chest, aim.vectors);

        chest.transform.position = new Vector3(50, 0, 0);
        Host.Run(0.1f);
        // The chest has stood 50 units out for a tenth of a second and is then added by hand. The
        // frame after the move to 200 must leave no copy of it.
        aim.vectors.Add(chest);
        chest.transform.position = new Vector3(200, 0, 0);
        Host.Frame();
        Assert.DoesNotContain(chest, aim.vectors);
    }

    [Fact]
    public void LookersTurnToTheirTargetsAndTheFeedbackShakeReturns()
    {
        Load(1);
        Host.Frame();
        // The first frame comes before the player is in the focus list.
        Assert.False(float.IsNaN(Find<PointCamAtTarget>("Main Camera").target.x));
        Game();
        var look = new GameObject("look");
        look.transform.position = new Vector3(0, 10, -10);
        look.AddComponent<lookAtPlayer>();
        var turn = new GameObject("turn").AddComponent<rotationToLookAt>();
        turn.transform.position = new Vector3(20, 5, 0);
        turn.target = Player;
        turn.rotationDamponing = 5;
        var shaker = new GameObject("shaker").AddComponent<cameraMovmentFeedback>();
        shaker.transform.localPosition = new Vector3(1, 2, 3);
        Host.Frame();
        shaker.StartCoroutine(shaker.Shake(0.5f, 0.2f));
        Host.Run(0.25f);
        Assert.True(Vector3.Distance(new Vector3(1, 2, 3), shaker.transform.localPosition) < 0.35f);
        Host.Run(2);
        // Assert.Equal goes through Vector3's exact Equals, so the shake must end on exactly (1,
        // 2, 3).
        Assert.Equal(new Vector3(1, 2, 3), shaker.transform.localPosition);
        // (0, -0.7071, 0.7071) is the unit vector from (0, 10, -10) toward the origin.
        Assert.True(Vector3.Distance(new Vector3(0, -0.7071f, 0.7071f), look.transform.forward) < 0.01f);
        // From (20, 5, 0) the expected facing is level along -x, with no tilt down.
        Assert.True(Vector3.Distance(new Vector3(-1, 0, 0), turn.transform.forward) < 0.01f);
    }
}
