using UnityEngine;
using System.Collections;

/// <summary>
/// Lights-out style puzzle: clicking a tile flips it and its four orthogonal neighbours; progress
/// is the share of tiles on.
/// </summary>
public class G01TileManager : MonoBehaviour {
	// for standalone periods
	public bool standalone = false;

	public int tilesWide = 8;
	public int tilesHigh = 8;
	public float tileSpaceBorder = 0.1f;

	public GameObject tileTemplate;

	// metrics to track the game
	private ArrayList mTileGrid;
	
	// Labels
	Rect progressLabelRect;
	private string progressString;


	// Use this for initialization
	void Start () {
		progressLabelRect = new Rect(0, 0, Screen.width, 50);
		
		LayoutTileGrid();
		UpdateProgress();
	}
	
	// Update is called once per frame
	void Update () {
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
	}

	void LayoutTileGrid() {
		mTileGrid = new ArrayList();
		
		// use a loop nested in another to make the grid
		// rows are the y axis
		// columns are the x axis
		for(int curRow = 0; curRow < tilesHigh; curRow++) {
			// for each row, we will need a column
			mTileGrid.Add( new ArrayList() );
			// Centres the grid on the origin. With tilesHigh 8, scale 1 and border 0.1, row 0 sits
			// at (0 - 4 + 0.5) * 1.2 = -4.2.
			float yPos = (curRow - (tilesHigh/2) + 0.5f) * (tileTemplate.transform.localScale.y + tileSpaceBorder * 2);
			for(int curCol = 0; curCol < tilesWide; curCol++) {
				// Integer division in tilesWide/2 means an odd width is not centred exactly; 7
				// wide gives columns from -2.5 to 3.5 steps.
				float xPos = (curCol  - (tilesWide/2) + 0.5f) * (tileTemplate.transform.localScale.x + tileSpaceBorder * 2);
				GameObject newTile = Instantiate(tileTemplate, new Vector3(xPos, yPos, 0), tileTemplate.transform.rotation) as GameObject;
				G01TileBehaviour tileScript = newTile.GetComponent<G01TileBehaviour>();
				// The indices must match the ArrayList position, since TriggerAdjacentFlips looks
				// neighbours up by them.
				tileScript.rowIndex = curRow;
				tileScript.colIndex = curCol;
				// add the tile to the array
				((ArrayList)mTileGrid[curRow]).Add(newTile);
			}
		}
	}
	
	void UpdateProgress() {
		int totalOn = 0;
		
		// loop through the grid
		for(int curRow = 0; curRow < tilesHigh; curRow++) {
			for(int curCol = 0; curCol < tilesWide; curCol++) {
				GameObject gridObj = (GameObject)((ArrayList)mTileGrid[curRow])[curCol];
				G01TileBehaviour gridScript = gridObj.GetComponent<G01TileBehaviour>();
				if(gridScript.IsTileOn()) {
					totalOn++;
				}
			}
		}
		
		// calculate percentage
		float percentOn = (float)(totalOn) / (tilesHigh * tilesWide) * 100 + 0.01f; // extra to prevent "0 complete"
		
		
		// Only an all-off grid lands here, since one tile of 64 already gives about 1.57.
		if(percentOn < 0.1f) {
			progressString = "0.0% complete";
		}
		else {
			progressString = percentOn.ToString("#.#") + "% complete";
		}
	}
	
	/// <summary>
	/// Edge checks skip neighbours outside the grid, so corner tiles flip only two neighbours.
	/// </summary>
	public void TriggerAdjacentFlips(int flippedTileRow, int flippedTileCol) {
		// flip the space above
		if(flippedTileRow > 0) {
			GameObject aboveObj = (GameObject)((ArrayList)mTileGrid[flippedTileRow-1])[flippedTileCol];
			G01TileBehaviour aboveScript = aboveObj.GetComponent<G01TileBehaviour>();
			aboveScript.FlipTile();
		}
		
		// flip the space to the left
		if(flippedTileCol > 0) {
			GameObject leftObj = (GameObject)((ArrayList)mTileGrid[flippedTileRow])[flippedTileCol-1];
			G01TileBehaviour leftScript = leftObj.GetComponent<G01TileBehaviour>();
			leftScript.FlipTile();
		}
		
		// flip the space to the right
		if(flippedTileCol < tilesWide - 1) {
			GameObject rightObj = (GameObject)((ArrayList)mTileGrid[flippedTileRow])[flippedTileCol+1];
			G01TileBehaviour rightScript = rightObj.GetComponent<G01TileBehaviour>();
			rightScript.FlipTile();
		}
		
		// flip the space below
		if(flippedTileRow < tilesHigh - 1) {
			GameObject belowObj = (GameObject)((ArrayList)mTileGrid[flippedTileRow+1])[flippedTileCol];
			G01TileBehaviour belowScript = belowObj.GetComponent<G01TileBehaviour>();
			belowScript.FlipTile();
		}
		
		// update the progress for the game
		UpdateProgress();
	}
}
