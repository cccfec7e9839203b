/*
 * Lays out each day's board of the grid game, beside the RogueLikeGameManager. SetupScene removes
 * the previous board and builds a new one under an object named "Board": floor on every cell, a
 * ring of outer walls, then inner walls, food and soda and enemies on random free inner cells, and
 * the exit in the corner opposite the player's start at (0, 0).
 */
using UnityEngine;
using System.Collections.Generic;

namespace Completed
{
	public class BoardManager : MonoBehaviour
	{
		public int columns = 8;
		public int rows = 8;
		public int wallMin = 5, wallMax = 9;	//Bounds, both included, of the inner wall count.
		public int foodMin = 1, foodMax = 5;	//Bounds, both included, of the food and soda count.

		public GameObject exit;
		public GameObject[] floorTiles;
		public GameObject[] wallTiles;
		public GameObject[] foodTiles;			//Food and soda prefabs, told apart by their "Food" and "Soda" tags.
		public GameObject[] enemyTiles;
		public GameObject[] outerWallTiles;

		private Transform boardHolder;
		private List<Vector3> freeCells = new List<Vector3> ();

		public void SetupScene (int level)
		{
			// The previous day's board goes with its holder.
			if (boardHolder != null)
				Destroy (boardHolder.gameObject);

			boardHolder = new GameObject ("Board").transform;

			for (int x = -1; x <= columns; x++)
			{
				for (int y = -1; y <= rows; y++)
				{
					bool edge = x == -1 || y == -1 || x == columns || y == rows;
					Lay (RandomTile (edge ? outerWallTiles : floorTiles), new Vector3 (x, y, 0f));
				}
			}

			// Only inner cells are handed out, so the start and the exit stay free.
			freeCells.Clear ();
			for (int x = 1; x < columns - 1; x++)
				for (int y = 1; y < rows - 1; y++)
					freeCells.Add (new Vector3 (x, y, 0f));

			LayAtRandom (wallTiles, wallMin, wallMax);
			LayAtRandom (foodTiles, foodMin, foodMax);

			// One enemy on day 2, two from day 4, three from day 8, and so on.
			int enemyCount = (int)Mathf.Log (level, 2f);
			LayAtRandom (enemyTiles, enemyCount, enemyCount);

			Lay (exit, new Vector3 (columns - 1, rows - 1, 0f));
		}

		GameObject RandomTile (GameObject[] tiles)
		{
			return tiles[Random.Range (0, tiles.Length)];
		}

		//Lays between min and max tiles, each on a free cell that it then takes.
		void LayAtRandom (GameObject[] tiles, int min, int max)
		{
			int count = Random.Range (min, max + 1);

			for (int i = 0; i < count && freeCells.Count > 0; i++)
			{
				int index = Random.Range (0, freeCells.Count);
				Lay (RandomTile (tiles), freeCells[index]);
				freeCells.RemoveAt (index);
			}
		}

		void Lay (GameObject prefab, Vector3 position)
		{
			GameObject instance = Instantiate (prefab, position, Quaternion.identity);
			instance.transform.SetParent (boardHolder);
		}
	}
}
