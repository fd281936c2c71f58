// Stand-in for Unity's engine API (rendering, particle, animation, audio and physics components).
// Nothing is drawn, heard or simulated: they hold the values set on them. Written from the game's
// callers; this is not the real Unity library.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		public float duration = 5f;
		public float startLifetime = 5f;
		public float startSize = 1f;
		public Color startColor = Color.white;
		public float emissionRate = 10f;
		public bool enableEmission = true;
		public float gravityModifier;
		public int particleCount { get; private set; }
		public void Play(bool withChildren = true) { }
		public void Stop(bool withChildren = true) { }
		public void Emit(int count) { particleCount += count; }
	}

	public class Renderer : Component
	{
		Material mat;
		public Material material { get { return mat ?? (mat = new Material()); } set { mat = value; } }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 1f;
		Matrix4x4? customProjection;

		float aspect => (float)Screen.width / Screen.height;

		public Matrix4x4 projectionMatrix
		{
			get { return customProjection ?? Matrix4x4.Scale(new Vector3(1f / (orthographicSize * aspect), 1f / orthographicSize, 1f)); }
			set { customProjection = value; }
		}

		public void ResetProjectionMatrix() { customProjection = null; }

		// Orthographic camera: the screen spans 2 * orthographicSize vertically around the camera.
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float x = (p.x / Screen.width * 2f - 1f) * orthographicSize * aspect;
			float y = (p.y / Screen.height * 2f - 1f) * orthographicSize;
			return transform.TransformPoint(new Vector3(x, y, p.z));
		}
	}

	// No animation runs here: triggers and states are accepted and nothing moves.
	public class Animator : Behaviour
	{
		public float speed = 1f;
		public void SetTrigger(string name) { }
		public void Play(string stateName, int layer) { }
		public void StopPlayback() { }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public void Play() { }
	}

	public class AudioListener : Behaviour { }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float mass = 1f;
		public bool useGravity = true;
		public bool isKinematic;
		// A force acting for one physics step changes the velocity; no simulation moves the body.
		public void AddForce(Vector3 force) { if (!isKinematic) velocity += force / mass * Time.fixedDeltaTime; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider { }

	public class CharacterController : Collider
	{
		public bool isGrounded { get; }
		public void Move(Vector3 motion) { transform.position += motion; }
	}

	public class Collision
	{
		public GameObject gameObject { get; }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
	}
}
