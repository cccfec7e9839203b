/*
 * Renames the pet from the input field and then refreshes the interface.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public class UpdatePetName : MonoBehaviour
{
    public InputField namePet;
    public Text placeHolder;

    void Start()
    {
        placeHolder.text = GameData.instance.pet.namePet;
    }

    public void UpdateName()
    {
        // Removes every character except word characters, dots and underscores, so "Mr. Fluffy!"
        // becomes "Mr.Fluffy". If nothing is left, the old name is kept.
        string r = Regex.Replace(namePet.text, "[^\\w\\._]", string.Empty);
        if (r != string.Empty)
        {
            GameData.instance.pet.namePet = r;
        }

        GameObject.Find("Interface").GetComponent<InterfaceUpdateData>().RefreshData();
    }
}
