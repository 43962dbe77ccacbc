using UnityEngine;

/// <summary>
/// Each tile stores its own grid position so a click can ask the manager to flip its neighbours by
/// row and column.
/// </summary>
public class G01TileBehaviour : MonoBehaviour {
	// tile layout
	public int rowIndex;
	public int colIndex;

	public bool isOn;

	// reference to the game logic script
	private G01TileManager tileManagerScript;

	// flip animation
	private int mFlipsPending = 0;
	private float mAngleFlipped = 0f;

	// Use this for initialization
	void Start () {
		// Assumes a scene object named "GameLogicObject" carrying the tile manager; Find runs once
		// here, not per frame.
		tileManagerScript = GameObject.Find("GameLogicObject").GetComponent<G01TileManager>();
	}
	
	// Update is called once per frame
	void Update () {

		// handle animation
		if(mFlipsPending > 0) {
			// find out what the amount to move this frame is
			float angleToFlip = Time.deltaTime * 200;
			// flip the appropriate amount
			transform.Rotate(angleToFlip, 0, 0);
			// record the angle flipped
			mAngleFlipped += angleToFlip;
			
			// cap it off at 180
			if(mAngleFlipped >= 180) {
				// Rotates back by the overshoot so each flip lands on exactly 180 degrees, then
				// starts the next queued flip from zero.
				transform.Rotate(180 - mAngleFlipped, 0, 0);
				mFlipsPending--;
				mAngleFlipped = 0;
			}
		}
	}

	void OnMouseDown() {
		// play the sound
		audio.Play();

		// flip the tile we've clicked on
		FlipTile();
		// flip the ones next to it
		tileManagerScript.TriggerAdjacentFlips(rowIndex, colIndex);
	}

	// public method to flip the tiles, for flipping adjacent tiles
	public void FlipTile() {
		// add one to the flip to trigger animation
		mFlipsPending++;
		// flip the switch so it stays flipped
		isOn = !isOn;
	}
	
	public bool IsTileOn() {
		return isOn;
	}
}
