// Does the Unity host's part: builds the clock scene, runs it and routes clicks.
using System;
using System.Reflection;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;

public class ClockScene
{
    /// <summary>
    /// Each public field is matched by name to a private [SerializeField] field of the controllers
    /// in the constructor, so renaming one side silently leaves that reference null.
    /// </summary>
    public ClockController clock = New<ClockController>();
    public SceneController scene;
    public Transform hours = New<Transform>(), minutes = New<Transform>(), seconds = New<Transform>();
    public Transform digitalClock = New<Transform>(), analogClock = New<Transform>();
    public Text digitalText = New<Text>(), modeLabel = New<Text>(), twentyFourLabel = New<Text>();
    public Dropdown hourDropDown = New<Dropdown>(), minuteDropDown = New<Dropdown>(), secondDropDown = New<Dropdown>();
    public GameObject clockTimeModeButton = new GameObject(), alarmBell = new GameObject();
    public GameObject setButton = new GameObject(), alarmOffButton = new GameObject();

    public ClockScene()
    {
        // The SceneController goes on the clock's own GameObject, so a
        // GetComponent<SceneController> call on that object finds it in the stub's component list.
        scene = clock.gameObject.AddComponent<SceneController>();
        foreach (MonoBehaviour script in new MonoBehaviour[] { clock, scene })
        {
            foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance))
            {
                if (field.IsDefined(typeof(SerializeField)))
                {
                    // GetField returns null when this class has no public field of that name, and
                    // the ?. then assigns null. This wiring must finish before Start is sent.
                    field.SetValue(script, GetType().GetField(field.Name)?.GetValue(this));
                }
            }
        }
        digitalClock.gameObject.SetActive(false);
        clockTimeModeButton.SetActive(false);
        alarmBell.SetActive(false);
        alarmOffButton.SetActive(false);
        modeLabel.text = "Digital";
        twentyFourLabel.text = "24";
        // Start runs once, after every reference is wired and the initial faces and labels are
        // set.
        Send("Start");
    }

    private static T New<T>() where T : Component, new()
    {
        return new GameObject().AddComponent<T>();
    }

    private void Send(string message)
    {
        foreach (MonoBehaviour script in new MonoBehaviour[] { clock, scene })
        {
            // The lookup covers non-public instance methods with no parameters, as the calls pass
            // none. A script without the method is skipped, and clock always runs before scene.
            script.GetType().GetMethod(message, BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke(script, null);
        }
    }

    public void Frame()
    {
        Send("Update");
    }

    /// <summary>
    /// Lines other than the four commands are ignored. An "alarm" line needs three numbers after
    /// it, or it throws. For example, "alarm 7 30 0" sets the hour index to 6, the minute to 30 and
    /// the second to 0.
    /// </summary>
    public void Click(string line)
    {
        string[] words = line.Split(' ');
        if (line == "mode")
        {
            scene.ToggleClockMode(modeLabel);
        }
        else if (line == "24")
        {
            scene.Toggle24Clock(twentyFourLabel);
        }
        else if (line == "off")
        {
            scene.AlarmOff();
        }
        else if (words[0] == "alarm")
        {
            hourDropDown.value = int.Parse(words[1]) - 1;
            minuteDropDown.value = int.Parse(words[2]);
            secondDropDown.value = int.Parse(words[3]);
            scene.SetButtonPressed();
        }
    }

    public static void Main()
    {
        new ClockScene().Run();
    }

    private void Run()
    {
        // The loop ends only when a read finishes with null, at end of input. Wait(1000) returns
        // early once a line arrives, so frames come about once a second, or sooner after input.
        for (Task<string> input = Task.Run(Console.ReadLine); !input.IsCompleted || input.Result != null; input.Wait(1000))
        {
            if (input.IsCompleted)
            {
                // The click is applied before Frame, so its effect shows in the same printed line.
                Click(input.Result);
                input = Task.Run(Console.ReadLine);
            }
            Frame();
            // The angle is the negated z taken mod 360 and printed as a whole number, so a z of
            // -450 prints 90. The suffix shows the ringing bell first, otherwise the set alarm
            // time in the long time pattern.
            Console.WriteLine((digitalClock.gameObject.activeSelf ? digitalText.text
                : $"hands {-hours.localRotation.z % 360:0} {-minutes.localRotation.z % 360:0} {-seconds.localRotation.z % 360:0}")
                + (alarmBell.activeSelf ? ", bell ringing" : scene.timeHasBeenSet ? $", alarm {scene.timeSet:T}" : ""));
        }
    }
}
