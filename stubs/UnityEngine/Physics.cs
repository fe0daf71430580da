// Stand-in for the engine: sphere bodies, their contacts, and overlap and ray queries.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Physics
	{
		static readonly HashSet<int> ignored = new HashSet<int>();
		static HashSet<long> touching = new HashSet<long>();

		public static void IgnoreLayerCollision(int layer1, int layer2)
		{
			ignored.Add(LayerPair(layer1, layer2));
		}

		public static bool GetIgnoreLayerCollision(int layer1, int layer2)
		{
			return ignored.Contains(LayerPair(layer1, layer2));
		}

		static int LayerPair(int a, int b)
		{
			return System.Math.Min(a, b) * 32 + System.Math.Max(a, b);
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			// Each collider is tested as a sphere of its radius around its transform's position;
			// Unity tests each collider's real shape.
			return Colliders().FindAll(c => Vector3.Distance(c.transform.position, position) <= radius + c.radius).ToArray();
		}

		/// <summary>
		/// The nearest sphere the ray enters within maxDistance; one that holds the ray's origin
		/// is not hit.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			double nearest = maxDistance;
			bool hit = false;
			foreach (Collider c in Colliders())
			{
				Vector3 offset = ray.origin - c.transform.position;
				double along = (double)offset.x * ray.direction.x + (double)offset.y * ray.direction.y + (double)offset.z * ray.direction.z;
				double outside = (double)offset.x * offset.x + (double)offset.y * offset.y + (double)offset.z * offset.z - (double)c.radius * c.radius;
				if (outside <= 0 || along * along < outside)
				{
					continue;
				}
				double distance = -along - System.Math.Sqrt(along * along - outside);
				if (distance >= 0 && distance <= nearest)
				{
					nearest = distance;
					hit = true;
				}
			}
			if (hit)
			{
				// Only the point is set in this stub; Unity's RaycastHit also carries the
				// collider, distance and normal of the hit.
				hitInfo.point = ray.origin + ray.direction * (float)nearest;
			}
			return hit;
		}

		static List<Collider> Colliders()
		{
			List<Collider> found = new List<Collider>();
			foreach (GameObject g in Engine.Objects)
			{
				Collider c = g.GetComponent<Collider>();
				if (c != null && g.activeInHierarchy)
				{
					found.Add(c);
				}
			}
			return found;
		}

		/// <summary>
		/// Moves the bodies, then tells both sides of each pair that has begun to touch: on layers
		/// not ignored, one of them with a Rigidbody. Either side a trigger gives OnTriggerEnter,
		/// else OnCollisionEnter.
		/// </summary>
		internal static void Step()
		{
			foreach (GameObject g in Engine.Objects)
			{
				Rigidbody body = g.rigidbody;
				if (body != null && g.activeInHierarchy)
				{
					g.transform.position += body.velocity * Time.fixedDeltaTime;
				}
			}
			List<Collider> colliders = Colliders();
			Vector3[] centres = colliders.ConvertAll(c => c.transform.position).ToArray();
			bool[] moving = colliders.ConvertAll(c => c.rigidbody != null).ToArray();
			HashSet<long> now = new HashSet<long>();
			List<Collider[]> begun = new List<Collider[]>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (!moving[i] && !moving[j] || Vector3.Distance(centres[i], centres[j]) > a.radius + b.radius
						|| GetIgnoreLayerCollision(a.gameObject.layer, b.gameObject.layer))
					{
						continue;
					}
					long key = (long)System.Math.Min(a.id, b.id) << 32 | (uint)System.Math.Max(a.id, b.id);
					now.Add(key);
					if (!touching.Contains(key))
					{
						begun.Add(new[] { a, b });
					}
				}
			}
			touching = now;
			// Only contacts that begin are reported here; Unity also sends the Stay and Exit
			// messages for pairs that keep or stop touching.
			foreach (Collider[] pair in begun)
			{
				bool trigger = pair[0].isTrigger || pair[1].isTrigger;
				for (int side = 0; side < 2; side++)
				{
					Collider other = pair[1 - side];
					if (trigger)
					{
						pair[side].gameObject.SendMessage("OnTriggerEnter", other);
					}
					else
					{
						pair[side].gameObject.SendMessage("OnCollisionEnter", new Collision { collider = other });
					}
				}
			}
		}
	}
}
