/*
 * Controls the pet's model and its actions. On a later launch Start loads the saved pet straight
 * away; on a first run nothing is spawned until invokeCthulhu creates the hatch, whose PetBorn
 * then calls LoadPetInit. The action methods set pet.state, which PetAnimatorStatus reads every
 * frame, and then start a timer that puts the pet back to idle.
 */
using UnityEngine;
using System.Collections;

public class PetControl : MonoBehaviour
{
    public Pet pet;
	public Transform evolutionContainer;
	public GameObject invokePanel;
	public GameObject petBorn;
	public GameObject[] evolutions;

	public Animator animator;
	public InterfaceUpdateData interfaceUpdateData;

	private GameObject _actualPetObject;

    void Start()
    {
        pet = GameData.instance.pet;

		// On a first run the model appears only after the hatch finishes, so nothing is spawned
		// here.
		if (!GameData.instance.isFirstTime) {
			pet.StartLiving ();
			LoadPetInit ();
			interfaceUpdateData.RefreshData ();
		}
    }

	public void invokeCthulhu()
	{	
		GameObject.Find("MainGameControl").GetComponent<GameStartSetup>().DisableInterface();
		_actualPetObject = Instantiate (petBorn, petBorn.transform.position, petBorn.transform.rotation);
		_actualPetObject.transform.SetParent (evolutionContainer,false);
		// Stores in PlayerPrefs that the game has started, so later launches skip the hatch, and
		// clears the session's first-time flag too.
		PlayerPrefs.SetInt ("isInitializeGame", 1);
		GameData.instance.isFirstTime = false;
		interfaceUpdateData.RefreshData ();
	}

	/// <summary>
	/// A selected skin wins. Otherwise the level indexes evolutions directly, clamped to index 4:
	/// level 2 gives evolutions[2] and level 7 gives evolutions[4]. So the evolutions array must
	/// hold at least five entries.
	/// </summary>
	public void LoadPetInit()
	{	
		pet = GameData.instance.pet;
		int maxEvolutions=4;
		if(GameData.instance.pet.isSelectedSomeSkin==1)
		{
			_actualPetObject = Instantiate (evolutions[GameData.instance.pet.SelectedSkin], evolutions[GameData.instance.pet.SelectedSkin].transform.position, evolutions[GameData.instance.pet.SelectedSkin].transform.rotation);
		}
		else if(pet.level<=maxEvolutions)
		{
			_actualPetObject = Instantiate (evolutions [pet.level], evolutions [pet.level].transform.position, evolutions [pet.level].transform.rotation);
		}
		else{
			Debug.Log(maxEvolutions);
			_actualPetObject = Instantiate (evolutions [maxEvolutions], evolutions [maxEvolutions].transform.position, evolutions [maxEvolutions].transform.rotation);
		}
		// Passing false for worldPositionStays keeps the prefab's local layout under the
		// container.
		_actualPetObject.transform.SetParent (evolutionContainer,false);
		animator =_actualPetObject.GetComponent<Animator>();
	}

	public void Clean()
	{
		pet.poopOnScreen = 0;
	}

	/// <summary>
	/// Toggles between idle and sleeping. A sick pet refuses and shows negativeAnswer for 3
	/// seconds. Any other state is left unchanged.
	/// </summary>
	public void Sleep()
	{
		if(pet.sick == 1){
			pet.state = Pet.enState.negativeAnswer;
			StartCoroutine(GoToIdleInSeconds(3));
			return;
		}
		else{			
			if(pet.state == Pet.enState.idle)
			{				
				pet.state = Pet.enState.sleeping;
			}
			else if(pet.state == Pet.enState.sleeping)
			{
				pet.state = Pet.enState.idle;
			}	
		}	
	}

	public void Bath()
	{
		pet.state = Pet.enState.bathing;
		pet.stinkOnScreen = 0;
		StartCoroutine(GoToIdleInSeconds(3));
	}

	public void Eating()
	{
		pet.state = Pet.enState.eating;		
		StartCoroutine(GoToIdleInSeconds(3));
	}

	public void Playing()
	{	
		pet.state = Pet.enState.playing;	
		// Playing also advances the level bar, through the InterfaceUpdateData on the object named
		// Interface.
		GameObject.Find("Interface").GetComponent<InterfaceUpdateData>().LevelBarIncreace();		
		StartCoroutine(GoToIdleInSeconds(3));
	}

	public void Healing()
	{
		pet.state = Pet.enState.healing;		
		StartCoroutine(GoToIdleInSeconds(3));
	}

	public void Negative()
	{
		pet.state = Pet.enState.negativeAnswer;		
		StartCoroutine(GoToIdleInSeconds(2));
	}

	public void Touch()
	{
		pet.state = Pet.enState.touching;	
		pet.AddHappiness(1);
		StartCoroutine(GoToIdleInSeconds(1));
	}

	/// <summary>
	/// After the delay the pet goes back to idle whatever state was set in the meantime, sleeping
	/// included.
	/// </summary>
	IEnumerator GoToIdleInSeconds(int seconds)
	{
		yield return new WaitForSeconds(seconds);
		pet.state = Pet.enState.idle;
	}

}
