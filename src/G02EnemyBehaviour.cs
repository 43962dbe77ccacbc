using UnityEngine;

public class G02EnemyBehaviour : MonoBehaviour {
	public int shipSpeed = 10;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Moves left in local space every frame; nothing here removes the enemy once it leaves the
		// screen.
		transform.Translate(-shipSpeed * Time.deltaTime, 0, 0);
		
	}
}
