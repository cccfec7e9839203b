/*
 * Moves a hazard dot in a straight line across the board and removes it once it is far out. Its
 * heading is fixed once, in Start, from which side of a ±5 box it spawned on.
 */
using UnityEngine;

public class DotEnemy : MonoBehaviour {

    private string direction;

    [Range(0,10)] // Rango del valor
    public float speed;
    
    // Use this for initialization
	void Start () {
        if (transform.position.y > 5)
        {
            direction = "down";
        }
        if (transform.position.y < -5)
        {
            direction = "up";
        }
        // The checks run in order and later ones overwrite earlier ones, so a dot at x -6, y 6
        // goes right, not down. A dot inside the box on both axes keeps a null direction and never
        // moves.
        if (transform.position.x < -5)
        {
            direction = "right";
        }
        if (transform.position.x > 5)
        {
            direction = "left";
        }
    }
	

	// Update is called once per frame
	void Update () {

        // Se desplaza en la direccion que toque
        if (direction == "down")
        {
            transform.Translate(Vector2.down * Time.deltaTime * speed);
        }
        if (direction == "up" )
        {
            transform.Translate(Vector2.up * Time.deltaTime * speed);
        }
        if (direction == "right")
        {
            transform.Translate(Vector2.right * Time.deltaTime * speed);
        }
        if (direction == "left")
        {
            transform.Translate(Vector2.left * Time.deltaTime * speed);
        }

        // Se destruye a si mismo al salir de la pantalla
        if (transform.position.x > 15 || transform.position.x < -15 || transform.position.y > 15 || transform.position.y < -15)
        {
            Destroy(gameObject);
        }

	}
}
