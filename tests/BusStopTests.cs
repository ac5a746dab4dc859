/*
 * Drives the bus-stop flow of the loaded level through the GameTest helpers and checks what is
 * shown and logged over time. After ParkOK reaches BusPark with the Station object, the first
 * passenger has moved at 1.9 s while the second has not. BusStop is shown at 2.2 s. Eight seconds
 * later every passenger has logged boarding in list order, BusStop and OpenBusDoor2 are not shown,
 * and one BusPeopleGoInOver post has arrived. A second test draws every get-in spot from
 * PeoplePositions.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BusStopTests : GameTest
{
    private class Observer : MonoBehaviour
    {
        public int posts;

        void BusPeopleGoInOver(NotificationCenter.Notification note) => posts++;
    }

    [Fact]
    public void PassengersBoardOneByOneThenTheStopGoes()
    {
        Load("Level");
        BusParkMission park = Get<BusParkMission>("BusPark");
        Assert.InRange(park.list.Count, 2, 3);
        Assert.Equal(park.list.Count, Object.FindObjectsOfType<DancePeople>().Length);
        Observer observer = new GameObject("Observer").AddComponent<Observer>();
        NotificationCenter.DefaultCenter.AddObserver(observer, "BusPeopleGoInOver");
        Vector3 first = park.list[0].transform.position;
        Vector3 second = park.list[1].transform.position;
        Send("BusPark", "ParkOK", GameObject.Find("Station"));
        Assert.True(Shown("OpenBusDoor"));
        Seconds(1.9f);
        Assert.NotEqual(first, park.list[0].transform.position);
        Assert.Equal(second, park.list[1].transform.position);
        Seconds(0.3f);
        Assert.True(Shown("BusStop"));
        Seconds(8);
        // Sequence equality also compares counts, so each passenger logs exactly one such line.
        Assert.Equal(park.list.Select(p => p.name + " gets on the bus"), log.Split('\n').Where(l => l.EndsWith("on the bus")));
        Assert.False(Shown("BusStop"));
        Assert.False(Shown("OpenBusDoor2"));
        Assert.Equal(1, observer.posts);
    }

    [Fact]
    public void EachSpotIsHandedOutOnce()
    {
        Load("Level");
        PeoplePositions positions = Get<PeoplePositions>("PeoplePositions");
        Assert.False(Shown("Spot1"));
        Transform[] spots = { positions.RandomGetInPosition(), positions.RandomGetInPosition(), positions.RandomGetInPosition() };
        Assert.Equal(3, spots.Distinct().Count(s => s != null));
        // After three distinct spots, the fourth request gets null.
        Assert.Null(positions.RandomGetInPosition());
        Assert.NotNull(positions.RandomGetOffPosition());
        positions.SearchPositions();
        Assert.Equal(3, positions.emptyGetInPosition.Count);
        Assert.Equal(3, positions.usedGetInPositionList.Count);
    }
}
