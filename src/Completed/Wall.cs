/*
 * An inner wall of the grid game. The player chops at it through DamageWall, and once hp is used
 * up the wall is switched off, which frees its cell.
 */
using UnityEngine;

namespace Completed
{
	public class Wall : MonoBehaviour
	{
		public int hp = 3;			//Hit points of the wall.

		public void DamageWall (int loss)
		{
			hp -= loss;

			if (hp <= 0)
				gameObject.SetActive (false);
		}
	}
}
