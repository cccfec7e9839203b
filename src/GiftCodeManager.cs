/*
 * Redeems numeric codes typed into an input field. Each known code grants coins, and some also set
 * the pet's level directly. A redeemed code is stored in PlayerPrefs under its own decimal text,
 * so it cannot be redeemed twice.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GiftCodeManager : MonoBehaviour {

    public InputField codeInput;
    public Text message;

    public void SetCode()
    {
        
        int code;
        // Text that does not parse leaves code at 0, which falls through to the wrong-code case.
        int.TryParse(codeInput.text, out code);

        // This check comes before the switch, so a used code is reported as used even though it is
        // valid.
        if (IsUsedCode(code))
        {
            message.text = "USED CODE";        
            return;
        }

        switch (code)
        {
            case 5001:
                message.text = "5000 coins";
                GameData.instance.AddCoins(5000);
                break;

            case 1000:
                message.text = "10000 coins";
                GameData.instance.AddCoins(10000);
                break;

            case 101000:
                message.text = "Level 10 + 10000 coins";
                GameData.instance.AddCoins(10000);
                // The level is set outright rather than added, and levelBar is left unchanged;
                // entering a lower-level code after a higher one lowers the level.
                GameData.instance.pet.level = 10;
                break;
            case 101005:
                message.text = "Level 15 + 10000 coins";
                GameData.instance.AddCoins(10000);
                GameData.instance.pet.level = 15;
                break;

            case 102000:
                message.text = "Level 20 + 10000 coins";
                GameData.instance.AddCoins(10000);
                GameData.instance.pet.level = 20;
                break;

            case 101030:
                message.text = "Level 30 + 10000 coins";
                GameData.instance.AddCoins(10000);
                GameData.instance.pet.level = 30;
                break;

            case 104030:
                message.text = "Level 40 + 10000 coins";
                GameData.instance.AddCoins(10000);
                GameData.instance.pet.level = 40;
                break;

            case 501010:
                message.text = "Level 50 + 10000 coins";
                GameData.instance.AddCoins(10000);
                GameData.instance.pet.level = 50;
                break;

            case 307010:
                message.text = "Level 70 + 10000 coins";
                GameData.instance.AddCoins(10000);
                GameData.instance.pet.level = 70;
                break;

            default:
                message.text = "WRONG CODE";
                // Unknown codes return here, so they are never marked as used and can be tried
                // again.
                return;
        }

        // Only codes that matched a case reach this line.
        PlayerPrefs.SetInt(code.ToString(), 1);



    }

    public bool IsUsedCode(int code)
    {
        if (PlayerPrefs.GetInt(code.ToString()) == 1)
            return true;

        return false;
    }

    public void ReloadScene()
    {
        // GameData survives this reload because it is marked DontDestroyOnLoad.
        SceneManager.LoadScene("Main");
    }


}
