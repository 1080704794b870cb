// Stand-in for Unity's math, physics, audio, animation and camera types: only the members that the
// game's scripts call. There is no renderer, sound or physics simulation; sounds and animations print
// what they play, and a raycast tests the colliders of the scene's objects.
using System;
using System.Linq;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public static readonly Vector3 forward = new Vector3(0f, 0f, 1f);

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		internal static float Dot(Vector3 a, Vector3 b) {
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		internal static Vector3 Cross(Vector3 a, Vector3 b) {
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		internal static readonly Quaternion identity = new Quaternion { w = 1f };

		/// <summary>
		/// The rotation that turns Vector3.forward to the direction, keeping the up axis upright.
		/// </summary>
		internal static Quaternion LookRotation(Vector3 forward) {
			double yaw = Math.Atan2(forward.x, forward.z) / 2, pitch = Math.Atan2(-forward.y, Math.Sqrt(forward.x * forward.x + forward.z * forward.z)) / 2;
			return new Quaternion {
				x = (float)(Math.Cos(yaw) * Math.Sin(pitch)),
				y = (float)(Math.Sin(yaw) * Math.Cos(pitch)),
				z = (float)(-Math.Sin(yaw) * Math.Sin(pitch)),
				w = (float)(Math.Cos(yaw) * Math.Cos(pitch))
			};
		}

		public static Vector3 operator *(Quaternion q, Vector3 v) {
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2f;
			return v + t * q.w + Vector3.Cross(u, t);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public static readonly Color red = new Color { r = 1f, a = 1f };
	}

	public struct RaycastHit {
		public Transform transform { get; internal set; }
	}

	public static class Physics {
		/// <summary>
		/// The nearest enabled collider of an active object along the ray within maxDistance. With no
		/// shapes in the stand-in, each collider is a sphere of radius 0.5 round its object, and one that
		/// holds the origin is not hit, as in Unity.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
			Vector3 d = direction * (1f / (float)Math.Sqrt(Vector3.Dot(direction, direction)));
			hitInfo = default(RaycastHit);
			float nearest = float.MaxValue;
			foreach (Collider c in Engine.objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components).OfType<Collider>()) {
				Vector3 toCentre = c.transform.position - origin;
				float along = Vector3.Dot(toCentre, d);
				float inside = 0.25f - (Vector3.Dot(toCentre, toCentre) - along * along);
				float distance = along - (float)Math.Sqrt(Math.Max(inside, 0f));
				if (c.enabled && inside >= 0f && distance >= 0f && distance <= maxDistance && distance < nearest) {
					nearest = distance;
					hitInfo.transform = c.transform;
				}
			}
			return hitInfo.transform != null;
		}
	}

	public class Collision {
		public GameObject gameObject { get; }

		public Collision(GameObject other) {
			gameObject = other;
		}
	}

	public class Collider : Behaviour {
	}

	public class SphereCollider : Collider {
	}

	public class MeshCollider : Collider {
		public bool convex;
	}

	public class Rigidbody : Component {
		public bool isKinematic;
	}

	public class Renderer : Behaviour {
	}

	public class RectTransform : Transform {
	}

	public class Camera : Behaviour {
		/// <summary>
		/// The Camera of the first active object tagged "MainCamera".
		/// </summary>
		public static Camera main {
			get { return Engine.objects.Where(go => go.activeInHierarchy && go.tag == "MainCamera").Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public bool isPlaying { get; private set; }

		public void PlayOneShot(AudioClip clip) {
			Debug.Log("[AudioSource] " + name + " plays " + (clip == null ? "nothing" : clip.name));
		}

		public void Play() {
			Debug.Log("[AudioSource] " + name + " plays");
			isPlaying = true;
		}

		public void Stop() {
			isPlaying = false;
		}
	}

	public class Animation : Behaviour {
		public void Play() {
			Debug.Log("[Animation] " + name + " plays");
		}

		public void Play(string animation) {
			Debug.Log("[Animation] " + name + " plays " + animation);
		}

		public void Stop() {
			Debug.Log("[Animation] " + name + " stops");
		}
	}
}
