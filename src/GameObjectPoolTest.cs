/*
 * Registers heyMan with the pool manager using a count of 10, spawns it twice, destroys the last
 * spawn, then spawns once more.
 */
using UnityEngine;

public class GameObjectPoolTest : MonoBehaviour
{
	public GameObject heyMan;
	
	GameObject test;
	
	void Start ()
	{

		GameObjectPoolManager.AddNewPoolObject (heyMan, 10);

		for (int i = 0; i < 2; i++) {
			test = GameObjectPoolManager.Spawn (heyMan, new Vector3 (0, 1, 1), Quaternion.identity);
		}
		
		
		GameObjectPoolManager.Destroy (test);
		
		test = GameObjectPoolManager.Spawn (heyMan, new Vector3 (0, 1, 1), Quaternion.identity);
		
	}
	
	void Update ()
	{
		
	}
}
