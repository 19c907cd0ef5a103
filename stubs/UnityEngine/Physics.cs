// Stand-in for the Unity engine: 2D colliders, bodies, raycast and the orthographic Camera.
namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
		internal virtual float Reach { get { return 0f; } }
		internal bool Live { get { return on && !Dead && go.activeInHierarchy; } }
		internal Rigidbody2D Body
		{
			get
			{
				for (Transform t = transform; !(t is null); t = t.parent)
				{
					Rigidbody2D b = t.gameObject.GetComponent<Rigidbody2D>();
					if (!(b is null)) return b;
				}
				return null;
			}
		}
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		internal override float Reach { get { return radius * Mathf.Abs(transform.localScale.x); } }
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;

		// ForceMode2D.Force on a body of mass 1: the force acts for one physics step.
		public void AddForce(Vector2 force) { velocity += force * Time.fixedDeltaTime; }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
	}

	public static class Physics2D
	{
		// A ray into the 2D plane hits the collider that holds its origin (the nearest centre if several).
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			var hit = new RaycastHit2D();
			float best = float.MaxValue;
			foreach (Collider2D c in Host.Colliders())
			{
				// The direction argument and the z coordinate are ignored, so only a collider
				// around the origin can be hit; Unity's Raycast also finds colliders further along
				// the direction.
				float d = Vector2.Distance(c.transform.position, origin);
				if (d <= c.Reach && d <= best)
				{
					best = d;
					hit.collider = c;
				}
			}
			return hit;
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public float aspect { get { return (float)Screen.width / Screen.height; } }

		public static Camera main
		{
			get
			{
				foreach (GameObject g in Host.objects)
					if (g.tag == "MainCamera" && g.activeInHierarchy)
					{
						Camera c = g.GetComponent<Camera>();
						if (!(c is null) && c.enabled) return c;
					}
				return null;
			}
		}

		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			float h = orthographicSize * 2f;
			return new Vector3((p.x - c.x) / (h * aspect) + 0.5f, (p.y - c.y) / h + 0.5f, p.z - c.z);
		}
		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			Vector3 c = transform.position;
			float h = orthographicSize * 2f;
			return new Vector3(c.x + (v.x - 0.5f) * h * aspect, c.y + (v.y - 0.5f) * h, c.z + v.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = WorldToViewportPoint(p);
			return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 s) { return ViewportToWorldPoint(new Vector3(s.x / Screen.width, s.y / Screen.height, s.z)); }
		public Ray ScreenPointToRay(Vector3 s) { return new Ray(ScreenToWorldPoint(new Vector3(s.x, s.y, 0f)), transform.rotation * Vector3.forward); }
	}
}
