/*
 * Checks the level's two camera scripts by setting inputs or fields, stepping time with Seconds,
 * and asserting angles, positions and preset names. The orbit tests feed ETCInput axes to
 * CameraTouchCtrl. The follow tests call SmoothFollow on CameraRig and read the local positions of
 * its AnchorPoint child and MainCamera grandchild.
 */
using UnityEngine;
using Xunit;

public class CameraTests : GameTest
{
    [Fact]
    public void OrbitCameraTurnsDriftsAndResets()
    {
        Load("Level");
        CameraTouchCtrl orbit = Get<CameraTouchCtrl>("OrbitCamera");
        ETCInput.SetAxis("TX", 10);
        Seconds(1);
        Assert.InRange(orbit.angle.y, 1.9f, 2);
        ETCInput.SetAxis("TX", 0);
        Seconds(1);
        // With the axis back at zero, the yaw keeps moving, from about 2 to about -1 within one
        // second.
        Assert.InRange(orbit.angle.y, -1.1f, -1);
        Assert.InRange(orbit.transform.eulerAngles.x, 1.9f, 2);
        NotificationCenter.DefaultCenter.PostNotification(orbit, "ResetCamera");
        Assert.Equal(Vector3.zero, orbit.angle);
    }

    [Fact]
    public void OrbitPitchStaysBetweenTwoAndEightyNine()
    {
        Load("Level");
        CameraTouchCtrl orbit = Get<CameraTouchCtrl>("OrbitCamera");
        ETCInput.SetAxis("TY", -10000);
        Seconds(0.1f);
        // The exact values show that the pitch is clamped at 89 and at 2, and that a negative TY
        // raises it.
        Assert.Equal(89, orbit.angle.x);
        ETCInput.SetAxis("TY", 10000);
        Seconds(0.1f);
        Assert.Equal(2, orbit.angle.x);
        ETCInput.SetAxis("TY", 0);
    }

    [Fact]
    public void FollowCameraFollowsSwitchesPresetsAndShakes()
    {
        Load("Level");
        SmoothFollow follow = Get<SmoothFollow>("CameraRig");
        Transform anchor = follow.transform.FindChild("AnchorPoint");
        follow.target.position = new Vector3(5, 0, 5);
        Seconds(0.1f);
        Assert.Equal(follow.target.position, follow.transform.position);
        Assert.Equal(new Vector3(0, 3, -10), anchor.localPosition);
        // With false, the anchor jumps to the Near offset at once; the plain call to Far below
        // leaves it strictly between the two offsets after 0.1 s.
        follow.ChangeCameraByName("Near", false);
        Assert.Equal(new Vector3(0, 0, -5), anchor.localPosition);
        follow.ChangeCameraByName("Far");
        Seconds(0.1f);
        Assert.InRange(anchor.localPosition.z, -9.9f, -5.1f);
        follow.ChangeCameraByNameWithFade("Near", 0.5f);
        Seconds(0.4f);
        // The name is still Far at 0.4 s and is Near at 0.6 s of a 0.5 s fade, so the switch is
        // not made at the call.
        Assert.Equal("Far", follow.nowFollowData.name);
        Seconds(0.2f);
        Assert.Equal("Near", follow.nowFollowData.name);
        follow.ShakeCamera(0.5f);
        Seconds(0.2f);
        Assert.NotEqual(Vector3.zero, anchor.FindChild("MainCamera").localPosition);
        Seconds(0.4f);
        Assert.Equal(Vector3.zero, anchor.FindChild("MainCamera").localPosition);
    }

    [Fact]
    public void FollowCameraChangesTargetsAndOverridesPresets()
    {
        Load("Level");
        SmoothFollow follow = Get<SmoothFollow>("CameraRig");
        Transform bus = follow.target;
        Transform car = GameObject.Find("AICar").transform;
        Transform changed = null;
        follow.OnChangeCamera += (target, data) => changed = target;
        follow.ChangeTargetAtNext(car);
        // ChangeTargetAtNext leaves the target unchanged; the car takes over at the next preset
        // change, which passes it to OnChangeCamera and, with false, moves the rig onto it.
        Assert.Equal(bus, follow.target);
        follow.ChangeCameraByName("Far", false);
        Assert.Equal(car, changed);
        Assert.Equal(car.position, follow.transform.position);
        follow.OnChangeTarget += (target, data) => changed = target;
        follow.ChangeTargetNow(bus);
        Assert.Equal(bus, changed);

        SmoothFollowData far = follow.ReturnCamera("Far").Copy();
        far.useLineRotate = true;
        far.rotateSpeed = new Vector3(0, 10, 0);
        far.useLineMove = true;
        far.lineMoveSpeed = new Vector3(0, 1, 0);
        follow.OverrideCamera(far);
        Seconds(1);
        // Over one second the copy's angle offset gains its 10 degrees per second, and its y
        // position offset comes to about 4. The stored Far preset keeps a zero angle offset, so
        // the override acts on the copy.
        Assert.InRange(follow.nowFollowData.angleOffset.y, 9.9f, 10.1f);
        Assert.InRange(follow.nowFollowData.positionOffset.y, 3.9f, 4.1f);
        Assert.Equal(Vector3.zero, follow.ReturnCamera("Far").angleOffset);
        follow.FreshCameraData("Near", far);
        // FreshCameraData stores the given object itself, not a copy, at the Near slot.
        Assert.Same(far, follow.cameraList[1]);
    }

    [Fact]
    public void FollowCameraDampsPositionAndTiltsOnJumps()
    {
        Load("Level");
        SmoothFollow follow = Get<SmoothFollow>("CameraRig");
        Transform bus = GameObject.Find("Bus").transform;
        follow.nowFollowData.usePositionDamping = true;
        follow.nowFollowData.positionDamping = new Vector3(1, 0, 1);
        follow.nowFollowData.useJumpRoateEffect = true;
        bus.GetComponent<Rigidbody>().velocity = new Vector3(0, 10, 0);
        bus.position = new Vector3(10, 0, 0);
        Seconds(0.1f);
        // An x damping of 1 leaves the rig between its old place and the bus at x 10, while y
        // stays level with the rising bus.
        Assert.InRange(follow.transform.position.x, 0.5f, 9);
        Assert.Equal(bus.position.y, follow.transform.position.y, 3);
        Assert.InRange(follow.transform.eulerAngles.x, 1, 20);
    }

    [Fact]
    public void FollowCameraKeepsTheCurrentPresetForAnUnknownName()
    {
        Load("Level");
        Send("CameraRig", "ChangeCameraByName", "Nearest");
        Assert.Contains("没有这个名字的摄像头.", log);
        Assert.Equal("Far", Get<SmoothFollow>("CameraRig").nowFollowData.name);
    }

    [Fact]
    public void FollowCameraComesInFrontOfAWallOnItsLayers()
    {
        Load("Level");
        SmoothFollow follow = Get<SmoothFollow>("CameraRig");
        follow.ChangeCameraByName("Near", false);
        GameObject wall = new GameObject("Wall");
        wall.AddComponent<BoxCollider>().size = new Vector3(4, 4, 0.2f);
        wall.transform.position = new Vector3(0, 0, -2);
        wall.layer = 8;
        Seconds(0.02f);
        // The wall spans z -2.1 to -1.9 (centre -2, half of 0.2 each way), and 1.9 is the distance
        // from the origin to its near face. On layer 0 it is not hit, and the Near distance of 5
        // returns after one step.
        Assert.Equal(1.9f, follow.nowFollowData.distance, 3);
        wall.layer = 0;
        Seconds(0.02f);
        Assert.Equal(5, follow.nowFollowData.distance);
    }
}
