// Stand-in for the engine: the components the scripts and the scenes use, without rendering or sound.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public Rigidbody rigidbody
		{
			get { return gameObject.rigidbody; }
		}

		public Renderer renderer
		{
			get { return gameObject.renderer; }
		}

		public AudioSource audio
		{
			get { return GetComponent<AudioSource>(); }
		}

		public string tag
		{
			get { return gameObject.tag; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
	}

	/// <summary>
	/// Position and rotation, kept relative to the parent so children move and turn with it.
	/// </summary>
	public sealed class Transform : Component
	{
		internal Vector3 localPosition;
		internal Quaternion localRotation = Quaternion.identity;
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 forward
		{
			get { return rotation * new Vector3(0, 0, 1); }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 keptPosition = position;
				Quaternion keptRotation = rotation;
				if (parentTransform != null)
				{
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null)
				{
					value.children.Add(this);
				}
				position = keptPosition;
				rotation = keptRotation;
			}
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		/// <summary>
		/// Only direct children are searched, by exact name; Unity's Find also takes a
		/// slash-separated path to deeper descendants.
		/// </summary>
		public Transform FindChild(string name)
		{
			return children.Find(child => child.name == name);
		}

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 direction = worldPosition - position;
			if (direction.magnitude > 1e-5f)
			{
				rotation = Quaternion.LookRotation(direction);
			}
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			rotation = rotation * Quaternion.Euler(new Vector3(xAngle, yAngle, zAngle));
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion turn = Quaternion.AngleAxis(angle, axis);
			position = point + turn * (position - point);
			rotation = turn * rotation;
		}
	}

	/// <summary>
	/// Moves its object by the velocity each fixed step; no gravity.
	/// </summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	/// <summary>
	/// A sphere around its object's position.
	/// </summary>
	public class Collider : Component
	{
		/// <summary>
		/// Unity's base Collider has no radius (SphereCollider has it); here every collider is a
		/// sphere.
		/// </summary>
		public float radius = 0.5f;
		public bool isTrigger;
	}

	public class Collision
	{
		public Collider collider { get; internal set; }

		public GameObject gameObject
		{
			get { return collider.gameObject; }
		}
	}

	public class Renderer : Component
	{
		Material ownMaterial;

		/// <summary>
		/// Each renderer gets a material of its own on first use.
		/// </summary>
		public Material material
		{
			get { return ownMaterial ?? (ownMaterial = new Material()); }
		}
	}

	public class Material
	{
		public Color color = Color.white;
	}

	public class AudioSource : Component
	{
		public bool isPlaying { get; private set; }

		/// <summary>
		/// Nothing plays, so isPlaying stays true until Stop, whereas Unity clears it when the clip
		/// ends.
		/// </summary>
		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	/// <summary>
	/// Starts in Idle; a trigger becomes the state at the animator step after Update.
	/// </summary>
	public class Animator : Component
	{
		string state = "Idle";
		string trigger;

		public void SetTrigger(string name)
		{
			trigger = name;
		}

		/// <summary>
		/// layerIndex is ignored, so all layers report one state, unlike Unity's per-layer states.
		/// </summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo(state);
		}

		internal void Step()
		{
			if (trigger != null)
			{
				state = trigger;
				trigger = null;
			}
		}
	}

	public struct AnimatorStateInfo
	{
		readonly string state;

		internal AnimatorStateInfo(string state)
		{
			this.state = state;
		}

		public bool IsName(string name)
		{
			return name == state;
		}
	}

	/// <summary>
	/// An orthographic camera looking straight down onto the play plane, screen up along world Z.
	/// </summary>
	public class Camera : Component
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get
			{
				GameObject found = Engine.Objects.Find(g => g.tag == "MainCamera" && g.activeInHierarchy && g.GetComponent<Camera>() != null);
				return found == null ? null : found.GetComponent<Camera>();
			}
		}

		/// <summary>
		/// The ray ignores the camera's rotation and always points straight down, unlike Unity,
		/// which uses the camera's orientation.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			float unit = 2 * orthographicSize / Screen.height;
			Vector3 eye = transform.position;
			return new Ray(new Vector3(eye.x + (position.x - Screen.width / 2f) * unit, eye.y, eye.z + (position.y - Screen.height / 2f) * unit), new Vector3(0, -1, 0));
		}
	}
}
