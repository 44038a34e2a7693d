// Stand-in for the game engine (this machine has none): cameras, box colliders and ray casts along
// the z axis, with only the members the game's scripts call.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public struct Ray {
		internal Vector3 origin;
	}

	public struct RaycastHit {
		public Collider collider;
	}

	// Orthographic along +z: screen point (x, y) is world (camera x + x, camera y + y).
	public class Camera : Component {
		public float depth;

		public Ray ScreenPointToRay(Vector3 position) {
			Vector3 p = transform.position;
			return new Ray { origin = new Vector3(p.x + position.x, p.y + position.y, p.z) };
		}
	}

	// A box of world size `size` centred on its object.
	public class Collider : Component {
		public Vector3 size;

		internal static IEnumerable<Collider> Active() {
			return GameObject.all.Where(g => g.activeInHierarchy).Select(g => g.collider).Where(c => c != null);
		}

		internal bool Holds(float x, float y) {
			Vector3 p = transform.position;
			return Mathf.Abs(p.x - x) <= size.x / 2 && Mathf.Abs(p.y - y) <= size.y / 2;
		}

		internal bool Overlaps(Collider other) {
			Vector3 a = transform.position, b = other.transform.position;
			return Mathf.Abs(a.x - b.x) < (size.x + other.size.x) / 2 && Mathf.Abs(a.y - b.y) < (size.y + other.size.y) / 2;
		}
	}

	public static class Physics {
		// The nearest active collider in front of the ray whose box holds its x and y.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) {
			hitInfo = new RaycastHit();
			float nearest = distance;
			foreach (Collider c in Collider.Active()) {
				float z = c.transform.position.z - ray.origin.z;
				if (z >= 0 && z <= nearest && c.Holds(ray.origin.x, ray.origin.y)) {
					nearest = z;
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider != null;
		}
	}
}
