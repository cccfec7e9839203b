/*
 * Holds the settings of one skin. On Awake it marks the skin purchased if its indexPosition
 * appears in the pet's '#'-separated skinsPurchased list; for example "2#5#" covers indices 2 and
 * 5.
 */
using UnityEngine;

public class SkinData : MonoBehaviour {
	
	public string description;
	public int CostSkin;
	public int LevelToUnlock;
	public int indexPosition;
	public bool isEvolution;
	public bool isPurchased;

	
	public  void Awake()
	{
		string[] wordsPurchased  = GameData.instance.pet.skinsPurchased.Split('#');
		for (int i = 0; i < wordsPurchased.Length; i++) 
		{
			if(wordsPurchased[i] == indexPosition.ToString())
			{
				isPurchased = true;
				return;
			}
		}
	}
}
