/*
 * An enemy of the grid game. It joins the manager's list in Start, and on each enemy turn the
 * manager calls MoveEnemy, which steps one cell toward the player. If the player is in the way the
 * enemy attacks instead, and the player loses playerDamage food.
 */
using UnityEngine;

namespace Completed
{
	public class Enemy : MovingObject
	{
		public int playerDamage;				//Food points the player loses at each attack.
		/// <summary>
		/// When left empty, the player's manager is used.
		/// </summary>
		public RogueLikeGameManager rogueLikeGameManager;

		private Animator animator;
		private Transform target;				//The player, which the enemy walks toward.

		protected override void Start ()
		{
			Player player = GameObject.FindGameObjectWithTag ("Player").GetComponent<Player> ();
			target = player.transform;

			if (rogueLikeGameManager == null)
				rogueLikeGameManager = player.rogueLikeGameManager;

			rogueLikeGameManager.AddEnemyToList (this);

			animator = GetComponent<Animator> ();

			base.Start ();
		}

		public void MoveEnemy ()
		{
			int xDir = 0;
			int yDir = 0;

			// In the player's column the step is up or down; otherwise it is sideways.
			if (Mathf.Abs (target.position.x - transform.position.x) < 0.5f)
				yDir = target.position.y > transform.position.y ? 1 : -1;
			else
				xDir = target.position.x > transform.position.x ? 1 : -1;

			AttemptMove<Player> (xDir, yDir);
		}

		protected override void OnCantMove <T> (T component)
		{
			Player hitPlayer = component as Player;

			hitPlayer.LoseFood (playerDamage);

			animator.SetTrigger ("enemyAttack");
		}
	}
}
