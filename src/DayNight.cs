/*
 * Activates one of three indicator objects from the device's local hour: night before 6 and from
 * 20 on, afternoon from 6 to 8 and from 18 to 20, day from 8 to 18.
 */
using UnityEngine;
using System;

public class DayNight : MonoBehaviour {

    int theTime;

    public GameObject DayGO;
    public GameObject AfternoonGO;
    public GameObject NightGO;


	void Start () {
        ChangeIndicatorDayOrNight();
	}


    public void ChangeIndicatorDayOrNight()
    {
        // The HH format gives the 24-hour local hour, 0 to 23; for example, 19 selects
        // AfternoonGO.
        theTime = int.Parse( System.DateTime.Now.ToString("HH"));
        Debug.Log("hora: " + theTime);
        if ( theTime >= 0 && theTime < 6 ) // 0-6 Night
        {
            NightGO.SetActive(true);
        }
        else if ( theTime >= 6 && theTime < 8 ) // 6-8 Afternoon
        {
            AfternoonGO.SetActive(true);

        }
        else if ( theTime >= 8 && theTime < 18 ) // 8 - 18 Day
        {
            DayGO.SetActive(true);

        }
        else if (theTime >= 18 && theTime < 20) // 18 -20 Afternoon
        {
            AfternoonGO.SetActive(true);
        }
        else if (theTime >= 20)
        {
            NightGO.SetActive(true);
        }
    }

}
