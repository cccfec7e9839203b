/*
 * Fills the stats panel once, in Start, from the pet record: name, age, level, weight, ideal
 * weight, a stage label and warning icons. CheckWeight runs first so that weightState is current
 * before the icons read it.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdateStaticsPanel : MonoBehaviour {

	Pet _pet;
	public Text name;
	public Text edad;
	public Text status;
	public Text level;
	public Text weight;
	public Text weightIdeal;
	public GameObject indicator;
	public GameObject weightObese;
	public GameObject weightSkinny;
	public GameObject stink;
	public GameObject poop;
	public GameObject sick;
	

	void Start () {
		_pet = GameData.instance.pet;
		_pet.CheckWeight();
		name.text = _pet.namePet.ToUpper();
		edad.text = _pet.age.ToString();
		level.text = _pet.level.ToString();
		weight.text = _pet.weight.ToString();
		// The ideal weight is the midpoint of weightLow and weightHigh, shown with no decimal
		// places.
		weightIdeal.text = ((_pet.weightHigh + _pet.weightLow )/2).ToString("0");

		// Stage labels are fixed Spanish or English strings, and any stage not listed shows
		// "none".
		switch (GameData.instance.pet.stage) {
		case Pet.enStage.Infancy: status.text = "infante"; break;
		case Pet.enStage.Adolescence: status.text = "adolescente"; break;
		case Pet.enStage.Prime: status.text = "prime"; break;
		case Pet.enStage.Elder: status.text = "sabio"; break;
		case Pet.enStage.God: status.text = "God"; break;
		default: status.text = "none"; break;
		}
		// The indicator appears if any problem exists. Each icon is then switched on separately,
		// so several can show at once, and none is switched off here.
		if (_pet.sick == 1 || _pet.weightState != "correct" || _pet.poopOnScreen == 1 || _pet.stinkOnScreen == 1) {
			indicator.SetActive(true);
			if(_pet.sick == 1)
			{
				sick.SetActive(true);
			}
			if(_pet.weightState == "obese")
			{
				weightObese.SetActive(true);
			}
			if(_pet.weightState == "skinny")
			{
				weightSkinny.SetActive(true);
			}
			if(_pet.poopOnScreen == 1)
			{
				poop.SetActive(true);
			}
			if(_pet.stinkOnScreen == 1)
			{
				stink.SetActive(true);
			}
		}


	}



	
}
