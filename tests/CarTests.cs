/*
 * Checks the AI car's route following and the bus lights in the loaded level. Input is set through
 * the static CrossPlatformInputManager, and time is stepped with Seconds.
 */
using System.Linq;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class CarTests : GameTest
{
    [Fact]
    public void AICarTurnsDrivesAndTakesTheNextPoint()
    {
        Load("Level");
        AICar car = Get<AICar>("AICar");
        Seconds(0.1f);
        // After 0.1 s the yaw is about 12 degrees, and six seconds later the car's point is Road2.
        Assert.InRange(car.transform.eulerAngles.y, 11.9f, 12.1f);
        Assert.InRange(car.transform.position.z, -18.81f, -18.79f);
        Seconds(6);
        Assert.Equal("Road2", car.point.name);
    }

    [Fact]
    public void AICarAtTheLastPointDrivesOnStraight()
    {
        Load("Level");
        AICar car = Get<AICar>("AICar");
        car.point = Get<RoadPoint>("Road3");
        car.transform.position = car.point.transform.position - new Vector3(0, 0, 2);
        Seconds(1);
        Assert.Null(car.point);
        // Starting 2 units short of Road3, within one second point becomes null and the car ends
        // near x 20, z 68.
        Assert.Equal(20, car.transform.position.x, 1);
        Assert.InRange(car.transform.position.z, 67.9f, 68.1f);
    }

    [Fact]
    public void LightsFollowSteeringBrakeAndReverse()
    {
        Load("Level");
        CarLightsCtrl bus = Get<CarLightsCtrl>("Bus");
        CrossPlatformInputManager.SetAxis("Horizontal", 1);
        CrossPlatformInputManager.SetAxis("Vertical", 1);
        Seconds(0.02f);
        Assert.True(bus.rightLight[0].activeSelf);
        Assert.False(bus.leftLight[0].activeSelf);
        CrossPlatformInputManager.SetAxis("Horizontal", -1);
        Seconds(0.02f);
        Assert.True(bus.leftLight[0].activeSelf);
        Assert.False(bus.rightLight[0].activeSelf);
        CrossPlatformInputManager.SetAxis("Vertical", 0);
        CrossPlatformInputManager.SetButtonDown("Jump");
        Seconds(0.02f);
        // With Vertical at 0, the left light is off even though Horizontal is still -1, and
        // braking turns on the brake light.
        Assert.False(bus.leftLight[0].activeSelf);
        Assert.True(bus.breakLight[0].activeSelf);
        CrossPlatformInputManager.SetButtonUp("Jump");
        CrossPlatformInputManager.SetAxis("Vertical", -1);
        bus.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, -5);
        Seconds(2.2f);
        Assert.False(bus.breakLight[0].activeSelf);
        // Splitting on the name and subtracting one counts its occurrences in the log: three while
        // reversing at 5, and none added at speed 1.
        Assert.Equal(3, log.Split("CarBackSound").Length - 1);
        bus.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, -1);
        Seconds(2);
        Assert.Equal(3, log.Split("CarBackSound").Length - 1);
        CrossPlatformInputManager.SetAxis("Horizontal", 0);
        CrossPlatformInputManager.SetAxis("Vertical", 0);
    }
}
