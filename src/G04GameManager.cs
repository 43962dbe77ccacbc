using UnityEngine;

public class G04GameManager : MonoBehaviour {
	// for standalone periods
	public bool standalone = false;
	
	public GameObject dropObject1;
	
	// platform
	private GameObject platform;

	// the current object being manipulated
	private GameObject currentObject;
	
	// Labels
	Rect progressLabelRect;
	Rect stabilityLabelRect;
	Rect helpLabelRect;
	
	// Strings to display in GUI
	private	string	progressString;
	private string lastStableString;

	// metrics
	private	int	numDrops;
	private	int	stableDrops;
	private bool isStable;
	
	// Use this for initialization
	void Start () {
		platform = GameObject.Find("Platform");
		
		progressLabelRect = new Rect(0, 0, Screen.width, 50);
		stabilityLabelRect = new Rect(0, 50, Screen.width, 100);
		helpLabelRect = new Rect(0, Screen.height-50, Screen.width, Screen.height);
		
		numDrops = 0;
		isStable = true;

		SpawnNewObject();
	}
	
	// Update is called once per frame
	void Update () {
		// move the current object
		if(currentObject) {
			// leave the z position as is, this way the block will be consistant with the others
			Vector3 newPos = camera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, -camera.transform.position.z));
			currentObject.transform.position = newPos;

			// this will turn the current block into one that falls
			if(Input.GetMouseButtonDown(0)) {
				// Adding a collider and rigidbody only on click keeps the held block from
				// colliding or falling while it follows the mouse.
				currentObject.AddComponent<BoxCollider>();
				currentObject.AddComponent<Rigidbody>();
				currentObject.rigidbody.mass = .1f;
				// Freezing Z position and X/Y rotation keeps the block moving and tipping only
				// within the 2D plane.
				currentObject.rigidbody.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
				numDrops++;
				SpawnNewObject();
			}
		}
		
		// determine stability
		isStable = platform.transform.rigidbody.angularVelocity.magnitude == 0;
		if(isStable) {
			// Records the drop count while the platform is still, so the unstable label can show
			// the last stable total.
			stableDrops = numDrops;
		}
		
		// update game metrics
		UpdateProgress();
		
		// reload the level if the platform falls off screen
		if(Input.GetKeyDown(KeyCode.R) || platform.transform.position.y < -5){
			// Falling below -5 reloads the whole scene, resetting every counter.
			Application.LoadLevel("Game04");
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
		GUI.Label(progressLabelRect, progressString);
		if(isStable) {
			GUI.Label(stabilityLabelRect, "STABLE");
		}
		else {
			lastStableString = "Unstable - last stable with " + stableDrops + " blocks";
			GUI.Label(stabilityLabelRect, lastStableString);
		}
		GUI.Label(helpLabelRect, "[R]: Reset");

	}

	void SpawnNewObject() {
		// spawn a new block over the mouse position, z does not change
		Vector3 spawnPos = camera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, -camera.transform.position.z));
		currentObject = Instantiate(dropObject1, spawnPos, dropObject1.transform.rotation) as GameObject;

	}

	void UpdateProgress() {
		if(numDrops == 0) {
			progressString = "0 blocks dropped";
		}
		else {
			progressString = numDrops + " blocks dropped";
		}

	}
	
	/// <summary>
	/// Called by blocks that fall off screen so the drop count reflects blocks still in play.
	/// </summary>
	public void DecrementBlockCount() {
		numDrops--;
	}
	
}
