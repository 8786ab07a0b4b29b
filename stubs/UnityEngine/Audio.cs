// Stand-in for the Unity engine (UnityEngine): audio sources, clips and the listener's volume; rigid bodies,
// colliders and collisions, whose contacts the host reports.
namespace UnityEngine {

	public class AudioClip : Object { }

	public class AudioSource : Component {
		public AudioClip clip;
		public bool mute;
		public float pitch = 1;

		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }

		public void Stop() { isPlaying = false; }

		public void PlayOneShot(AudioClip clip, float volumeScale) { }
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public class Collider : Component { }

	public class Collision {
		public GameObject gameObject;
	}

	public class Rigidbody : Component {
		public Vector3 velocity;

		/// <summary>
		/// A force over one fixed step changes the velocity of a unit mass.
		/// </summary>
		public void AddForceAtPosition(Vector3 force, Vector3 position) { velocity = velocity + force * Time.deltaTime; }
	}
}
