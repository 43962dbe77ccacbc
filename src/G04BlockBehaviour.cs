using UnityEngine;

public class G04BlockBehaviour : MonoBehaviour {
	private	G04GameManager	gameScript;

	// Use this for initialization
	void Start () {
		gameScript = GameObject.Find("Main Camera").GetComponent<G04GameManager>();
	}
	
	// Update is called once per frame
	void Update () {
		// destroy this block if it made it off screen
		if(rigidbody) {
			if(transform.position.y < -5) {
				// Keeps the manager's drop count equal to the blocks still in play.
				gameScript.DecrementBlockCount();
				Destroy(this.gameObject);
			}
		}
	}
}
