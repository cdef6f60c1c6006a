/*
 * Handles the clock UI: it swaps between the analog and digital clock objects and mirrors the
 * 12/24-hour choice onto the `ClockController` on the same GameObject. It also builds an alarm
 * time from three dropdowns, then polls it each frame. When that time passes, it hides the setting
 * controls and shows the bell and off button until `AlarmOff` restores them.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public class SceneController : MonoBehaviour
{
    private bool analog = true;
    [SerializeField] private Transform digitalClock;
    [SerializeField] private Transform analogClock;
    [SerializeField] private GameObject clockTimeModeButton;

    [Header("Set Time Properties")]
    [SerializeField] private Dropdown hourDropDown;
    [SerializeField] private Dropdown minuteDropDown;
    [SerializeField] private Dropdown secondDropDown;
    private string hourValue;
    private string minuteValue;
    private string secondValue;
    private bool twentyFour;

    [Header("Alarm Properties")]
    [SerializeField] AudioClip alarmSound;
    [SerializeField] GameObject alarmBell;
    [SerializeField] GameObject setButton;
    [SerializeField] GameObject alarmOffButton;
    
    public bool timeHasBeenSet;
    public DateTime timeSet;

    void Start()
    {

    }
    
    void Update()
    {
        // `timeHasBeenSet` guards the default `timeSet`, and clearing it right after firing means
        // the alarm goes off once per press of Set.
        if(DateTime.Now > timeSet && timeHasBeenSet)
        {
            AlarmOn();
            timeHasBeenSet = false;
        }
    }

    /// <summary>
    /// `buttonText` names the mode a further press would switch to. The 24-hour toggle button is
    /// shown only while the digital clock is active.
    /// </summary>
    public void ToggleClockMode(Text buttonText)
    {
        if (!analog)
        {
            analog = true;
            analogClock.gameObject.SetActive(true);
            digitalClock.gameObject.SetActive(false);
            clockTimeModeButton.SetActive(false);
            buttonText.text = "Digital";
        }
        else
        {
            analog = false;
            analogClock.gameObject.SetActive(false);
            digitalClock.gameObject.SetActive(true);
            clockTimeModeButton.SetActive(true);
            buttonText.text = "Analog";
        }
    }

    public void Toggle24Clock(Text buttonText)
    {
        if (!twentyFour)
        {
            twentyFour = true;
            // `GetComponent` expects a `ClockController` on this same GameObject, whose flag
            // chooses the digital text format.
            GetComponent<ClockController>().twentyFour = twentyFour;
            buttonText.text = "12";
        }
        else
        {
            twentyFour = false;
            GetComponent<ClockController>().twentyFour = twentyFour;
            buttonText.text = "24";
        }
    }

    public void SetButtonPressed()
    {
        Debug.Log("Set Button Pressed");
        
        // Dropdown index 0 maps to hour "01", so index 6 gives "07".
        hourValue = (hourDropDown.value + 1).ToString("00");

        // Minutes and seconds are zero-padded because the "mm" and "ss" patterns in `ParseExact`
        // need two digits. For example, 5 becomes "05".
        if(minuteDropDown.value < 10)
        {
            minuteValue = "0" + minuteDropDown.value.ToString();
        }
        else
        {
            minuteValue = minuteDropDown.value.ToString();
        }

        if(secondDropDown.value < 10)
        {
            secondValue = "0" + secondDropDown.value.ToString();
        }
        else
        {
            secondValue = secondDropDown.value.ToString();
        }

        // Parsing a time alone gives today's date. A time already past moves to tomorrow: setting
        // 07:00:00 at 09:00 targets 07:00 the next day.
        timeSet = DateTime.ParseExact(hourValue + ":" + minuteValue + ":" + secondValue, "HH:mm:ss", CultureInfo.InvariantCulture);
        if (timeSet < DateTime.Now)
        {
            timeSet = timeSet.AddDays(1);
        }
        timeHasBeenSet = true;
    }
   
    /// <summary>
    /// Hiding the dropdowns and Set button while ringing prevents setting a new alarm until
    /// `AlarmOff` shows them again.
    /// </summary>
    public void AlarmOn()
    {
        Debug.Log("Alarm is going off");
        
        hourDropDown.gameObject.SetActive(false);
        minuteDropDown.gameObject.SetActive(false);
        secondDropDown.gameObject.SetActive(false);
        setButton.gameObject.SetActive(false);

        alarmBell.SetActive(true);
        alarmOffButton.SetActive(true);
    }

    public void AlarmOff()
    {
        Debug.Log("Alarm has stopped");
        
        hourDropDown.gameObject.SetActive(true);
        minuteDropDown.gameObject.SetActive(true);
        secondDropDown.gameObject.SetActive(true);
        setButton.gameObject.SetActive(true);

        alarmBell.SetActive(false);
        alarmOffButton.SetActive(false);
    }

}
