/*
 * Shows a short-lived score popup that rises from where a point was collected and removes itself
 * after half a second.
 */
using UnityEngine;
using DG.Tweening;

public class PlusOne : MonoBehaviour {

    private GameObject player; // referencia al jugador
    private float verticalValue; // referancia el valor vertical


    // Use this for initialization
    void Start () {
        // Se busca al jugador, se mueve y luego se destruye, el oject debe ser prefab
        player = GameObject.Find("DotPlayer");
        // Requires an object named DotPlayer that carries GameControllerSwipe. Rising at 2 ×
        // verticalValue units per second for 0.5 s moves it about verticalValue in total.
        verticalValue = player.GetComponent<GameControllerSwipe>().verticalValue; // aqui se saca el valor vertical
        Destroy(gameObject, 0.5f); // se destruye tras medio segundo
    }
	

	// Update is called once per frame
	void Update () {
        // se mueve hacia arriba con el valor de altura que se le saco del jugador, casi llegando a chocar con otros puntajes
        transform.Translate(new Vector2(0, 1 * verticalValue) * Time.deltaTime * 2); 
        


    }
}
