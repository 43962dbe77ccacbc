/*
 * Each frame, the vertical input axis moves the object along its facing through its
 * CharacterController, and the horizontal axis turns it about its vertical axis.
 */
using UnityEngine;

public class G05PlayerBehaviour : MonoBehaviour {
	public float moveSpeed;
	public float turnSpeed;

	private CharacterController controller;


	void Start() {
		controller = GetComponent<CharacterController>();
	}

	void Update() {
		// Scaling by deltaTime makes moveSpeed a per-second rate.
		float moveAmount = Input.GetAxis("Vertical") * Time.deltaTime * moveSpeed;

		Vector3 moveDirection = transform.forward.normalized * moveAmount;
		controller.Move(moveDirection);

		float rotateAmount = Input.GetAxis("Horizontal") * Time.deltaTime * turnSpeed;
		transform.Rotate(0, rotateAmount, 0);
	}

}
