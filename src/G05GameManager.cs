using UnityEngine;

public class G05GameManager : MonoBehaviour {
	// for standalone periods
	public bool standalone = false;
	
	// references to scene objects
	private GameObject ball;
	private Vector3	ballStartPos;
	
	// Labels
	Rect goalsLabelRect;
	Rect rateLabelRect;
	Rect helpLabelRect;
	
	// Progress	
	private	int	numGoals;
	private	float timeOfGame;
	
	// Use this for initialization
	void Start () {
		ball = GameObject.Find("Ball");
		// Copies the starting position so each goal can reset the ball to it.
		ballStartPos = new Vector3(ball.transform.position.x, ball.transform.position.y, ball.transform.position.z);
		goalsLabelRect = new Rect(Screen.width/2, Screen.height-90, Screen.width, Screen.height-60);
		numGoals = 0;
		rateLabelRect = new Rect(Screen.width/2, Screen.height-60, Screen.width, Screen.height-30);
		timeOfGame = 0;
		helpLabelRect = new Rect(Screen.width/2, Screen.height-30, Screen.width, Screen.height);
	}
	
	// Update is called once per frame
	void Update () {
		// A ball falling below y -1 counts as a goal and is put back at the start.
		if(ball.transform.position.y < -1) {
			// reset the ball position and stop it, push it in a random direction
			ball.transform.position = new Vector3(ballStartPos.x, ballStartPos.y, ballStartPos.z);
			ball.rigidbody.velocity = new Vector3(0, 0, 0);
			// Small random sideways force with a slight upward push so successive rounds vary.
			ball.rigidbody.AddForce(Random.Range(-1f,1f), .5f, Random.Range(-1f,1f));
			// count a goal score
			numGoals++;
		}
		
		// track time of the game
		timeOfGame += Time.deltaTime;
		
		// reset the level with r key
		if(Input.GetKeyDown(KeyCode.R)){
			Application.LoadLevel("Game05");
		}
		if(Input.GetKeyDown(KeyCode.Escape)) {
			if(standalone) {
				Application.Quit();
			}
			else {
				Application.LoadLevel("Launcher");
			}
		}
	}
	
	void OnGUI() {
		string goalString = numGoals + " goals scored";
		GUI.Label(goalsLabelRect, goalString);

		// Goals per minute; timeOfGame is 0 on the first frame, so the rate can be undefined
		// before any time passes. 3 goals in 90 s shows 2.
		string goalRate = (numGoals * 60 / timeOfGame).ToString("#.#") + " goals/min";
		GUI.Label(rateLabelRect, goalRate);

		GUI.Label(helpLabelRect, "[R] to restart");
	}
}
