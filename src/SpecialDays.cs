/*
 * Shows the Christmas tree only on 24 December; only the month and day are compared, so the year
 * plays no part.
 */
using UnityEngine;
using System;
public class SpecialDays : MonoBehaviour
{
	public GameObject treeChristmas;
    void Start()
    {
		DateTime christmas = new DateTime(2016, 12, 24);
		if(DateTime.Today.Month == christmas.Month && DateTime.Today.Day == christmas.Day)
			treeChristmas.SetActive(true);
	}

}
