using UnityEngine;

public class G02GameManager : MonoBehaviour {
	public GameObject enemyTemplate;

	// spawning of enemy ships
	private float spawnTimer;
	public float spawnTickPeriod = 0.5f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// Checks for a spawn every spawnTickPeriod seconds; a 10% roll per tick at 0.5 s gives
		// about one enemy every 5 s.
		if(spawnTimer >= spawnTickPeriod) {
			// reset timer
			spawnTimer = 0;
			// 10% chance to spawn an enemy ship
			if(Random.Range(0, 100) < 10) {
				// The int overload of Random.Range excludes the maximum, so spawn heights are
				// whole numbers from -8 to 7.
				Instantiate(enemyTemplate, new Vector3(20, Random.Range(-8, 8), 0), enemyTemplate.transform.rotation);
			}
		}
		else {
			spawnTimer += Time.deltaTime;
		}
		
	}
}
