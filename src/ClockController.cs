/*
 * Drives an analog clock and a digital readout from the local system time on every frame. The
 * `twentyFour` flag, which `SceneController` toggles, chooses between a 12-hour text format with
 * AM/PM and a 24-hour one.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ClockController : MonoBehaviour
{
    private float hoursToDegrees = 30f;
    private float minutesToDegrees = 6f;
    private float secondsToDegrees = 6f;
    [SerializeField] private Transform hours;
    [SerializeField] private Transform minutes;
    [SerializeField] private Transform seconds;
    [SerializeField] private Text digitalText;
    public bool twentyFour;
    
    void Update()
    {
        TimeSpan nowTime = DateTime.Now.TimeOfDay;
        // Each hand's angle is the elapsed time in its unit times degrees per unit, negated so the
        // hand turns clockwise. For example, at 15:30 TotalHours is 15.5, giving -465°, which
        // points the same way as -105°: halfway between 3 and 4.
        hours.localRotation = Quaternion.Euler(0, 0, (float)nowTime.TotalHours * -hoursToDegrees);
        minutes.localRotation = Quaternion.Euler(0, 0, (float)nowTime.TotalMinutes * -minutesToDegrees);
        seconds.localRotation = Quaternion.Euler(0, 0, (float)nowTime.TotalSeconds * -secondsToDegrees);

        if (!twentyFour)
        {
            digitalText.text = DateTime.Now.ToString("h:mm:ss tt");
        }
        else
        {
            digitalText.text = DateTime.Now.ToString("HH:mm:ss");
        }
        
    }
}
