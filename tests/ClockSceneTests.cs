/*
 * Drives a ClockScene only through Frame and Click and checks the result against the wall clock:
 * hand angles, the digital text's 12- or 24-hour form, which parts are shown, and the alarm
 * ringing and being switched off. xUnit builds a fresh instance for each test, so each test starts
 * from a newly constructed scene. Visibility is checked as one digit string, which keeps the
 * expected layouts short.
 */
using System;
using System.Globalization;
using System.Linq;
using Xunit;

public class ClockSceneTests
{
    // Shown or not: analog and digital faces, 12/24 button, dropdowns, Set, bell, off.
    private readonly ClockScene scene = new ClockScene();

    private string Shown()
    {
        // One digit per part in this fixed order, 1 when active. For example, "100111100" means
        // the analog face, the three dropdowns and Set are shown.
        return string.Concat(new[]
        {
            scene.analogClock.gameObject, scene.digitalClock.gameObject, scene.clockTimeModeButton,
            scene.hourDropDown.gameObject, scene.minuteDropDown.gameObject, scene.secondDropDown.gameObject,
            scene.setButton, scene.alarmBell, scene.alarmOffButton,
        }.Select(part => part.activeSelf ? 1 : 0));
    }

    private void AssertShowsNow(string format)
    {
        // Reading the time both before and after Frame lets the test pass when a second ticks over
        // during the frame.
        string before = DateTime.Now.ToString(format);
        scene.Frame();
        Assert.Contains(scene.digitalText.text, new[] { before, DateTime.Now.ToString(format) });
    }

    [Fact]
    public void AnalogHandsShowTheTime()
    {
        scene.Frame();
        double seconds = DateTime.Now.TimeOfDay.TotalSeconds;
        // Expected degrees: the hour hand turns 360 per 43200 s, which is s/120, the minute hand
        // s/10 and the second hand 6 per second. The angles are compared without wrapping at 360.
        Assert.Equal(seconds / 120, -scene.hours.localRotation.z, 0.1);
        Assert.Equal(seconds / 10, -scene.minutes.localRotation.z, 0.1);
        Assert.Equal(seconds * 6, -scene.seconds.localRotation.z, 1.0);
    }

    [Fact]
    public void DigitalTextShows12HourFormUntil24Clicked()
    {
        // The invariant culture makes "tt" yield AM or PM and fixes the separators, so the
        // expected strings match.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        AssertShowsNow("h:mm:ss tt");
        scene.Click("24");
        Assert.Equal("12", scene.twentyFourLabel.text);
        AssertShowsNow("HH:mm:ss");
        scene.Click("24");
        Assert.Equal("24", scene.twentyFourLabel.text);
    }

    [Fact]
    public void ModeSwitchShowsOneFace()
    {
        scene.Click("mode");
        Assert.Equal("011111100", Shown());
        Assert.Equal("Analog", scene.modeLabel.text);
        scene.Click("mode");
        Assert.Equal("100111100", Shown());
        Assert.Equal("Digital", scene.modeLabel.text);
    }

    [Fact]
    public void AlarmSetFromTheDropdownsRingsOnceAfterItsTimeUntilOff()
    {
        scene.Frame();
        DateTime past = DateTime.Now.AddSeconds(-1);
        // The alarm is set one second in the past, such as 10:00:04 when it is now 10:00:05. The
        // time has already passed, so the test expects it for the next day.
        scene.Click($"alarm {past:H m s}");
        Assert.Equal(past.AddDays(1).ToString(), scene.scene.timeSet.ToString());
        scene.Frame();
        Assert.Equal("100111100", Shown());
        // Moving the alarm to now makes the next frame ring: the bell and off button show, while
        // the dropdowns and Set hide.
        scene.scene.timeSet = DateTime.Now;
        scene.Frame();
        Assert.Equal("100000011", Shown());
        scene.Click("off");
        scene.Frame();
        Assert.Equal("100111100", Shown());
    }
}
