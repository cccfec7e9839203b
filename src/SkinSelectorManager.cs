/*
 * Runs the skin shop carousel. indexImagePosition walks through SkinsImages, ShowPositionSkin
 * shows the current skin with its lock, price and description, and SetSkin buys or selects it and
 * reloads Main, where PetControl.LoadPetInit builds the chosen model. skinData always refers to
 * the entry on show.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class SkinSelectorManager : MonoBehaviour
{
	public Animator animator;
	Pet _pet;
	public GameObject NoMoneyPanel;
	public GameObject[] SkinsImages;
	int indexImagePosition;
	public Text description;
	public Text costSkin;
	public GameObject costSkinObject;
	public Text levelToUnlock;
	SkinData skinData;
	public GameObject LockCharacter;
	public GameObject ConfirmBtn;
	public GameObject LockImage;
    void Start()
    { 
		_pet = GameData.instance.pet;
		indexImagePosition =0;
		ShowPositionSkin();
    }
	/// <summary>
	/// An unpurchased skin the player can afford is paid for, its index is added to skinsPurchased
	/// with '#', and it is selected; with 100 coins and a cost of 80, 20 coins remain. An already
	/// purchased skin is only selected. Otherwise NoMoneyPanel appears.
	/// </summary>
	public void SetSkin()
	{
		if(GameData.instance.coins >= skinData.CostSkin && skinData.isPurchased == false)
		{
			GameData.instance.pet.SelectedSkin = indexImagePosition;
			GameData.instance.pet.isSelectedSomeSkin = 1;
			if(skinData.isPurchased == false)
			{
				SkinsImages[indexImagePosition].GetComponent<SkinData>().isPurchased = true;
				GameData.instance.AddCoins(-skinData.CostSkin);
				GameData.instance.pet.skinsPurchased += GameData.instance.pet.SelectedSkin +"#";
			}
			
			SceneManager.LoadScene("Main");
		}
		else if(skinData.isPurchased == true)
		{
			GameData.instance.pet.SelectedSkin = indexImagePosition;
			SceneManager.LoadScene("Main");
		}
		else
		{
			NoMoneyPanel.SetActive(true);		
		}

	}
	/// <summary>
	/// Stops at the last entry. Otherwise it hides the previous image before showing the new one.
	/// </summary>
	public void ShowNextSkin()
	{
		if( indexImagePosition == SkinsImages.Length-1 )
		{
			return;
		}
		indexImagePosition+=1;
		if(SkinsImages[indexImagePosition-1] !=null)
		{
			SkinsImages[indexImagePosition-1].SetActive(false);		
		}
		ShowPositionSkin();
	}

	/// <summary>
	/// Hides the entry one past the new index, then shows the current one.
	/// </summary>
	public void ShowPreviousSkin()
	{
		if(indexImagePosition > 0)
		{
			indexImagePosition-=1;
		}
		if(indexImagePosition+1 < SkinsImages.Length && SkinsImages[indexImagePosition+1] !=null)
		{
			SkinsImages[indexImagePosition+1].SetActive(false);		
		}
		ShowPositionSkin();
	}

	/// <summary>
	/// A skin is unlocked when LevelToUnlock is at most the pet's level, so a level 3 pet unlocks
	/// skins that need 3 or less. For a locked skin the confirm button is hidden, so it cannot be
	/// chosen.
	/// </summary>
	public void ShowPositionSkin()
	{
		skinData = SkinsImages[indexImagePosition].GetComponent<SkinData>();
		if( skinData.LevelToUnlock <= _pet.level)
		{
			LockCharacter.SetActive(false);
			ConfirmBtn.SetActive(true);
			LockImage.SetActive(false);
			levelToUnlock.enabled = false;
			SkinsImages[indexImagePosition].SetActive(true);
		}
		else{
			LockCharacter.SetActive(true);
			levelToUnlock.enabled = true;
			levelToUnlock.text = "Need L" + skinData.LevelToUnlock.ToString();		
			ConfirmBtn.SetActive(false);
			LockImage.SetActive(true);
		}
		if(skinData.isPurchased == true)
		{
			costSkinObject.SetActive(false);
		}
		else
		{			
			costSkinObject.SetActive(true);			
			costSkin.text = skinData.CostSkin.ToString();
		}
		description.text =skinData.description;
	}	

	public bool IsThisSkinUnlok(int index)
	{
		return true;
	}
}
