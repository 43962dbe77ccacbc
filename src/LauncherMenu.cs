/*
 * Shows a launcher screen where two centered buttons load the Game01 and Game04 scenes, and a
 * bottom label explains the Esc key, which quits from here.
 */
using UnityEngine;

public class LauncherMenu : MonoBehaviour {

	private Rect helpLabelRect;
	private Rect button1Rect;
	private Rect button2Rect;

	void Start () {
		// GUI button
		int centerX = Screen.width / 2;
		int centerY = Screen.height / 2;
		int smallerX = Screen.width / 8;
		int smallerY = Screen.height / 8;

		// On an 800x600 screen each button is 100x75 at x 350, the first spanning y 225 to 300 and
		// the second 300 to 375.
		int y = centerY - smallerY;
		button1Rect = new Rect(centerX - smallerX / 2, y, smallerX, smallerY);

		y = y + smallerY;
		button2Rect = new Rect(centerX - smallerX / 2, y, smallerX, smallerY);

		// The label starts 50 pixels above the bottom edge.
		helpLabelRect = new Rect(0, Screen.height - 50, Screen.width, Screen.height);
	}

	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)) {
			Application.Quit();
		}
	}

	void OnGUI() {
		GUI.Label(helpLabelRect, "[Esc] returns here from each game");

		if(GUI.Button(button1Rect, "Flip")) {
			Application.LoadLevel("Game01");
		}

		if(GUI.Button(button2Rect, "Balance")) {
			Application.LoadLevel("Game04");
		}
	}
}
