/*
 * Base of the grid game's movers, the player and the enemies. Move checks the next cell with a
 * Linecast on blockingLayer and, when nothing is there, slides into it over moveTime. AttemptMove
 * hands a blocker that carries the asked-for component to OnCantMove.
 */
using UnityEngine;
using System.Collections;

namespace Completed
{
	public abstract class MovingObject : MonoBehaviour
	{
		public float moveTime = 0.1f;			//Time in seconds that a one-cell step takes.
		public LayerMask blockingLayer;			//Layer on which colliders block a step.

		private BoxCollider2D boxCollider;
		private Rigidbody2D rb2D;

		protected virtual void Start ()
		{
			boxCollider = GetComponent<BoxCollider2D> ();
			rb2D = GetComponent<Rigidbody2D> ();
		}

		/// <summary>
		/// Returns true and starts the slide when the next cell is free; otherwise hit holds the
		/// blocker and nothing moves.
		/// </summary>
		protected bool Move (int xDir, int yDir, out RaycastHit2D hit)
		{
			Vector2 start = transform.position;
			Vector2 end = start + new Vector2 (xDir, yDir);

			// Our own collider is off during the cast, so it does not block itself.
			boxCollider.enabled = false;
			hit = Physics2D.Linecast (start, end, blockingLayer);
			boxCollider.enabled = true;

			if (hit.transform != null)
				return false;

			StartCoroutine (Slide (end));
			return true;
		}

		IEnumerator Slide (Vector3 end)
		{
			Vector3 position = transform.position;

			// Nothing moves in the frame of the call, so a second Move in the same frame still
			// starts from this cell and aims at the same one.
			yield return null;

			while ((end - position).sqrMagnitude > Mathf.Epsilon)
			{
				position = Vector3.MoveTowards (position, end, 1f / moveTime * Time.deltaTime);
				rb2D.MovePosition (position);
				yield return null;
			}
		}

		protected virtual void AttemptMove <T> (int xDir, int yDir) where T : Component
		{
			RaycastHit2D hit;

			if (Move (xDir, yDir, out hit))
				return;

			T blocker = hit.transform.GetComponent<T> ();

			if (blocker != null)
				OnCantMove (blocker);
		}

		//Called with the component of type T on whatever blocked the step.
		protected abstract void OnCantMove <T> (T component) where T : Component;
	}
}
