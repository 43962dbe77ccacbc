using UnityEngine;

public class G02ShipBehaviour : MonoBehaviour {
	public GameObject bulletTemplate;
	
	// motion scalar
	public int shipSpeedMod = 0;
	public float maxSpeedX;
	public float maxSpeedY;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// The vertical axis drives X and the horizontal axis drives Y, so input is rotated
		// relative to the keys.
		float shipSpeedX = Input.GetAxis("Vertical") * shipSpeedMod;
		// Clamps the speed into [-maxSpeedX, maxSpeedX] keeping its sign.
		float limitedSpeedX = shipSpeedX < 0 ? Mathf.Max(shipSpeedX, -maxSpeedX) : Mathf.Min(shipSpeedX, maxSpeedX);
		
		float shipSpeedY = -Input.GetAxis("Horizontal") * shipSpeedMod;
		float limitedSpeedY = shipSpeedY < 0 ? Mathf.Max(shipSpeedY, -maxSpeedY) : Mathf.Min(shipSpeedY, maxSpeedY);
		
		// multiply by deltaTime to give smooth movement
		transform.Translate(limitedSpeedX * Time.deltaTime, limitedSpeedY * Time.deltaTime, 0);
		
		// test fire
		if(Input.GetKeyDown(KeyCode.LeftControl)) {
			Shoot();
		}
	}
	
	void Shoot() {
		// instantiate a bullet at the ship's position
		Instantiate(bulletTemplate, transform.position, bulletTemplate.transform.rotation);
	}
}
