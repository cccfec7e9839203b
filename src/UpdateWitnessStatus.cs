/*
 * Shows the ten achievement entries. For each index i, a witnessStatus[i] of 1 shows the text
 * witness[i] and enables child 2 only; any other value shows witness[i] followed by " (!)" and
 * enables child 1 only. The fields witness1 to witness10 map to indices 0 to 9.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdateWitnessStatus : MonoBehaviour
{

	public GameObject witness1;
	public GameObject witness2;
	public GameObject witness3;
	public GameObject witness4;
	public GameObject witness5;
	public GameObject witness6;
	public GameObject witness7;
	public GameObject witness8;
	public GameObject witness9;
	public GameObject witness10;

	// Use this for initialization
	void Start ()
	{
        // Runs once when the panel starts. RefreshStatus is public, so other code can run it
        // again.
        this.RefreshStatus();
	}

    /// <summary>
    /// Each witness object needs at least three children: child 0 carries the Text, child 1 is the
    /// pending marker and child 2 is the done marker. Both pet arrays need at least ten entries.
    /// </summary>
    public void RefreshStatus()
    {
        // The first entry reads index 0, and each later block is offset by one, so witness7 uses
        // index 6.
        if (GameData.instance.pet.witnessStatus[0] == 1)
	    {
		    this.witness1.transform.GetChild(0).gameObject.GetComponent<Text>().text = GameData.instance.pet.witness[0];
		    this.witness1.transform.GetChild(2).gameObject.SetActive(true);
		    this.witness1.transform.GetChild(1).gameObject.SetActive(false);
	    }
	    else
	    {
            // Only the value 1 counts as done, so 0 or any other value takes this pending branch
            // and appends " (!)".
            this.witness1.transform.GetChild(0).gameObject.GetComponent<Text>().text = GameData.instance.pet.witness[0] + " (!)";
            this.witness1.transform.GetChild(1).gameObject.SetActive(true);
            this.witness1.transform.GetChild(2).gameObject.SetActive(false);
        }

	    // Same pattern for index 1: a status of 1 shows the plain text and child 2.
	    if (GameData.instance.pet.witnessStatus[1] == 1)
        {
            this.witness2.transform.GetChild(0).gameObject.GetComponent<Text>().text = GameData.instance.pet.witness[1];
            this.witness2.transform.GetChild(2).gameObject.SetActive(true);
            this.witness2.transform.GetChild(1).gameObject.SetActive(false);
	    }
	    else
	    {
            this.witness2.transform.GetChild(0).gameObject.GetComponent<Text>().text = GameData.instance.pet.witness[1] + " (!)";
            this.witness2.transform.GetChild(1).gameObject.SetActive(true);
            this.witness2.transform.GetChild(2).gameObject.SetActive(false);
        }

	    if (GameData.instance.pet.witnessStatus[2] == 1)
        {
            this.witness3.transform.GetChild(0).gameObject.GetComponent<Text>().text = GameData.instance.pet.witness[2];
            this.witness3.transform.GetChild(2).gameObject.SetActive(true);
            this.witness3.transform.GetChild(1).gameObject.SetActive(false);
	    }
	    else
	    {
            this.witness3.transform.GetChild(0).gameObject.GetComponent<Text>().text = GameData.instance.pet.witness[2] + " (!)";
            this.witness3.transform.GetChild(1).gameObject.SetActive(true);
            this.witness3.transform.GetChild(2).gameObject.SetActive(false);
        }

	    if (GameData.instance.pet.witnessStatus[3] == 1)
        {
            this.witness4.transform.GetChild(0).gameObject.GetComponent<Text>().text = GameData.instance.pet.witness[3];
            this.witness4.transform.GetChild(2).gameObject.SetActive(true);
            this.witness4.transform.GetChild(1).gameObject.SetActive(false);
	    }
	    else
	    {
            this.witness4.transform.GetChild(0).gameObject.GetComponent<Text>().text = GameData.instance.pet.witness[3] + " (!)";
            this.witness4.transform.GetChild(1).gameObject.SetActive(true);
            this.witness4.transform.GetChild(2).gameObject.SetActive(false);
        }

	    if (GameData.instance.pet.witnessStatus[4] == 1)
        {
            this.witness5.transform.GetChild(0).gameObject.GetComponent<Text>().text = GameData.instance.pet.witness[4];
            this.witness5.transform.GetChild(2).gameObject.SetActive(true);
            this.witness5.transform.GetChild(1).gameObject.SetActive(false);
	    }
	    else
	    {
            this.witness5.transform.GetChild(0).gameObject.GetComponent<Text>().text = GameData.instance.pet.witness[4] + " (!)";
            this.witness5.transform.GetChild(1).gameObject.SetActive(true);
            this.witness5.transform.GetChild(2).gameObject.SetActive(false);
        }

	    // Index 5 drives witness6.
	    if (GameData.instance.pet.witnessStatus[5] == 1)
        {
            this.witness6.transform.GetChild(0).gameObject.GetComponent<Text>().text = GameData.instance.pet.witness[5];
            this.witness6.transform.GetChild(2).gameObject.SetActive(true);
            this.witness6.transform.GetChild(1).gameObject.SetActive(false);
	    }
	    else
	    {
            this.witness6.transform.GetChild(0).gameObject.GetComponent<Text>().text = GameData.instance.pet.witness[5] + " (!)";
            this.witness6.transform.GetChild(1).gameObject.SetActive(true);
            this.witness6.transform.GetChild(2).gameObject.SetActive(false);
        }

	    if (GameData.instance.pet.witnessStatus[6] == 1)
        {
            this.witness7.transform.GetChild(0).gameObject.GetComponent<Text>().text = GameData.instance.pet.witness[6];
            this.witness7.transform.GetChild(2).gameObject.SetActive(true);
            this.witness7.transform.GetChild(1).gameObject.SetActive(false);
	    }
	    else
	    {
            this.witness7.transform.GetChild(0).gameObject.GetComponent<Text>().text = GameData.instance.pet.witness[6] + " (!)";
            this.witness7.transform.GetChild(1).gameObject.SetActive(true);
            this.witness7.transform.GetChild(2).gameObject.SetActive(false);
        }

	    if (GameData.instance.pet.witnessStatus[7] == 1)
        {
            this.witness8.transform.GetChild(0).gameObject.GetComponent<Text>().text = GameData.instance.pet.witness[7];
            this.witness8.transform.GetChild(2).gameObject.SetActive(true);
            this.witness8.transform.GetChild(1).gameObject.SetActive(false);
	    }
	    else
	    {
            this.witness8.transform.GetChild(0).gameObject.GetComponent<Text>().text = GameData.instance.pet.witness[7] + " (!)";
            this.witness8.transform.GetChild(1).gameObject.SetActive(true);
            this.witness8.transform.GetChild(2).gameObject.SetActive(false);
        }

	    if (GameData.instance.pet.witnessStatus[8] == 1)
        {
            this.witness9.transform.GetChild(0).gameObject.GetComponent<Text>().text = GameData.instance.pet.witness[8];
            this.witness9.transform.GetChild(2).gameObject.SetActive(true);
            this.witness9.transform.GetChild(1).gameObject.SetActive(false);
	    }
	    else
	    {
            this.witness9.transform.GetChild(0).gameObject.GetComponent<Text>().text = GameData.instance.pet.witness[8] + " (!)";
            this.witness9.transform.GetChild(1).gameObject.SetActive(true);
            this.witness9.transform.GetChild(2).gameObject.SetActive(false);
        }

	    // The last block reads index 9, so arrays with fewer than ten entries throw here or
	    // earlier.
	    if (GameData.instance.pet.witnessStatus[9] == 1)
        {
            this.witness10.transform.GetChild(0).gameObject.GetComponent<Text>().text = GameData.instance.pet.witness[9];
            this.witness10.transform.GetChild(2).gameObject.SetActive(true);
            this.witness10.transform.GetChild(1).gameObject.SetActive(false);
	    }
	    else
		{
            this.witness10.transform.GetChild(0).gameObject.GetComponent<Text>().text = GameData.instance.pet.witness[9] + " (!)";
            this.witness10.transform.GetChild(1).gameObject.SetActive(true);
            this.witness10.transform.GetChild(2).gameObject.SetActive(false);
        }
    }
}
