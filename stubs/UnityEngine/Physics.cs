// A stand-in for the Unity engine: bodies, colliders, the camera and sound, with no collisions and no sound device.
using System;

namespace UnityEngine {
	[Flags]
	public enum RigidbodyConstraints { FreezePositionZ = 1, FreezeRotationX = 2, FreezeRotationY = 4 }

	// The host moves each body every frame; nothing here turns it.
	public class Rigidbody : Component {
		public float mass = 1;
		public bool useGravity = true;
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public RigidbodyConstraints constraints;

		public void AddForce(float x, float y, float z) {
			velocity += new Vector3(x, y, z) * (Time.deltaTime / mass);
		}
	}

	public class BoxCollider : Component {
	}

	public class CharacterController : Component {
		public void Move(Vector3 motion) {
			transform.position += motion;
		}
	}

	// An orthographic view centred on the camera.
	public class Camera : Component {
		public float orthographicSize = 5;

		public Vector3 ScreenToWorldPoint(Vector3 p) {
			float unitsPerPixel = 2 * orthographicSize / Screen.height;
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * unitsPerPixel, c.y + (p.y - Screen.height / 2f) * unitsPerPixel, c.z + p.z);
		}
	}

	public class AudioSource : Component {
		public bool isPlaying;

		public void Play() {
			isPlaying = true;
		}
	}
}
