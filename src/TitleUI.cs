/*
 * Sets up the title screen: exactly one of the two sound buttons is shown, chosen by GameManager's
 * soundOn flag, and they call SoundManager to disable or enable sound. The play button sets
 * isGrowable and loads the Game scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TitleUI : MonoBehaviour {
	public Button playButton;
	public Button soundOn,soundOff;

	// Use this for initialization
	void Start () {
		soundOn.gameObject.SetActive(Singleton<GameManager>.GetInstance().soundOn);
		soundOff.gameObject.SetActive(!Singleton<GameManager>.GetInstance().soundOn);

		soundOn.onClick.AddListener(Singleton<SoundManager>.GetInstance().DisableSound);
		soundOff.onClick.AddListener(Singleton<SoundManager>.GetInstance().EnableSound);

		playButton.onClick.AddListener(PlayGame);
	}
		
	/// <summary>
	/// Plays the game.
	/// </summary>
	void PlayGame(){
		Singleton<SoundManager>.GetInstance().MakeClickSound();
		Singleton<GameManager>.GetInstance().isGrowable = true;
		SceneManager.LoadScene("Game");
	}
}
