/*
 * Works out a bonus from the pet's living-witness count minus its penalty counters. After a
 * one-second delay it shows the bonus as "+N" for two seconds and adds it to the pet's level bar.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class EvolutionPointsManager : MonoBehaviour {

    public float TotalEvolutionPoints;
    public Text evolutionPointsText;

    public void addEvolutionsPoints()
    {
        StartCoroutine(ShowAndHideEvolutionPointsText());
    }
    
    float generateEvolutionPoints()
    {
        int alertCounter = GameData.instance.pet.weightAlert;
        int witnessCounter = GameData.instance.pet.witnessAliveCounter;
        int poopOnScreen = GameData.instance.pet.poopOnScreen;
        int stinkOnScreen = GameData.instance.pet.stinkOnScreen;

        // The subtraction runs in integers before widening: 8 witnesses, 1 poop, 1 stink and 0
        // alerts give 6, returned as 0.6. Zero or negative totals return 0.
        float points = witnessCounter - (poopOnScreen + stinkOnScreen + alertCounter);

        if (points <= 0)
            return 0;

        return points / 10;
    }
    public IEnumerator ShowAndHideEvolutionPointsText ()
    {
        float evolutionPoints = generateEvolutionPoints();

        evolutionPointsText.text = "+" + evolutionPoints.ToString();

        while (true)
        {

            yield return new WaitForSeconds(1);
            evolutionPointsText.gameObject.SetActive(true);
            GameData.instance.pet.IncreaseLevelBar(evolutionPoints);
            yield return new WaitForSeconds(2);
            evolutionPointsText.gameObject.SetActive(false);

            // This is overwritten with this run's value rather than accumulated; the loop always
            // exits after one pass.
            TotalEvolutionPoints = evolutionPoints;
            break;
            
            
        }
    }

}
