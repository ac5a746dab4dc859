/*
 * These tests run the helper objects in the Level scene: a sign that holds its rotation under a
 * turning parent, a dialog that types its line out, repeating events that ignore time scale, and a
 * command that writes a colour as data.
 */
using UnityEngine;
using Xunit;

public class ToolTests : GameTest
{
    [Fact]
    public void SignStaysUprightUnderTheTurningCar()
    {
        Load("Level");
        Transform sign = GameObject.Find("CarSign").transform;
        Seconds(0.5f);
        // After 25 frames, the parent car has turned between 20 and 30 degrees while the sign
        // stays at zero world rotation.
        Assert.InRange(sign.parent.eulerAngles.y, 20, 30);
        Assert.Equal(Vector3.zero, sign.eulerAngles);
        sign.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
        // GetStayEuler records the current 90 degrees as the angle to hold from now on.
        Send("CarSign", "GetStayEuler");
        Seconds(0.5f);
        Assert.InRange(sign.eulerAngles.y, 89.9f, 90.1f);
    }

    [Fact]
    public void DialogTypesWordByWordOrLetterByLetter()
    {
        Load("Level");
        DialogSingle dialog = Get<DialogSingle>("Dialog");
        Send("Dialog", "getInput");
        Send("Dialog", "OutPutOneByOne");
        Assert.Equal("Next ", dialog.outputText.text);
        // Word mode shows the first word at once and adds the next one after 0.15 seconds.
        Seconds(0.15f);
        Assert.Equal("Next stop: ", dialog.outputText.text);
        Seconds(0.5f);
        // Character mode starts again from the first letter, and 3 seconds is enough to finish the
        // whole line.
        dialog.O_TYPE = DialogSingle.outputType.Character;
        Send("Dialog", "OutPutOneByOne");
        Seconds(0.15f);
        Assert.Equal("N", dialog.outputText.text);
        Seconds(3);
        Assert.Equal("Next stop: the station", dialog.outputText.text);
    }

    [Fact]
    public void EventsRepeatAlsoWhileTimeIsStopped()
    {
        Load("Level");
        int calls = 0;
        Get<FreshIgnoreTimeScale>("Fresh").freshFuns[0].AddListener(() => calls++);
        // Two calls in 2.1 seconds means the first event fires about once a second; it keeps
        // firing at timeScale 0 and stops once its object is destroyed.
        Seconds(2.1f);
        Assert.Equal(2, calls);
        Time.timeScale = 0;
        Seconds(2);
        Assert.Equal(4, calls);
        Object.Destroy(GameObject.Find("Fresh"));
        Seconds(2);
        Assert.Equal(4, calls);
    }

    [Fact]
    public void MenuCommandWritesTheColourAsData()
    {
        Load("Level");
        Send("ColorData", "GetColor");
        // Each channel is written as an integer from 0 to 255, separated by commas.
        Assert.Equal("255,127,63,255", Get<GetColorData>("ColorData").colordata);
    }
}
