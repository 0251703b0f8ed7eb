// Stand-in for the Unity engine: an orthographic camera, rays and box colliders, and raycasts.
using System;

namespace UnityEngine
{
	/// <summary>Always orthographic: orthographicSize is half the view height in world units.</summary>
	public class Camera : Component
	{
		public float orthographicSize = 5f;

		/// <summary>The camera of the active object named "Main Camera".</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Host.objekte)
				{
					if (go.name == "Main Camera" && go.activeInHierarchy && go.GetComponent<Camera>() is Camera c) { return c; }
				}
				return null;
			}
		}

		/// <summary>Screen point (y from the bottom) to a ray along the camera's forward axis.</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			float halbH = orthographicSize, halbB = halbH * Screen.width / Screen.height;
			float dx = (position.x / Screen.width * 2f - 1f) * halbB, dy = (position.y / Screen.height * 2f - 1f) * halbH;
			Quaternion r = transform.rotation;
			return new Ray(transform.position + r * new Vector3(dx, dy, 0f), r * Vector3.forward);
		}
	}

	/// <summary>The direction is taken as given: the camera's forward axis is unit length.</summary>
	public struct Ray
	{
		Vector3 o, d;
		public Ray(Vector3 origin, Vector3 direction) { o = origin; d = direction; }
		public Vector3 origin { get { return o; } }
		public Vector3 direction { get { return d; } }
	}

	public struct RaycastHit { public Transform transform; }

	/// <summary>A box of that size around the object's position, in its local units.</summary>
	public class BoxCollider : Component { public Vector3 size = Vector3.one; }

	public static class Physics
	{
		/// <summary>The nearest box collider of an active object that the ray passes through (from outside).</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			float beste = maxDistance;
			bool treffer = false;
			foreach (GameObject go in Host.objekte)
			{
				if (!go.activeInHierarchy) { continue; }
				foreach (Component c in go.komponenten)
				{
					if (!(c is BoxCollider box) || !box) { continue; }
					// In the box's local space the ray stays a straight line with the same parameter.
					Vector3 o = go.transform.InverseTransformPoint(ray.origin);
					Vector3 d = go.transform.InverseTransformPoint(ray.origin + ray.direction) - o;
					float[] lo = { o.x, o.y, o.z }, ld = { d.x, d.y, d.z };
					float[] max = { box.size.x / 2f, box.size.y / 2f, box.size.z / 2f }, min = { -max[0], -max[1], -max[2] };
					float tmin = 0f, tmax = float.PositiveInfinity;
					bool drin = true;
					for (int i = 0; i < 3 && drin; i++)
					{
						if (Math.Abs(ld[i]) < 1e-9f) { drin = lo[i] >= min[i] && lo[i] <= max[i]; continue; }
						float t1 = (min[i] - lo[i]) / ld[i], t2 = (max[i] - lo[i]) / ld[i];
						tmin = Math.Max(tmin, Math.Min(t1, t2));
						tmax = Math.Min(tmax, Math.Max(t1, t2));
						drin = tmin <= tmax;
					}
					if (!drin || tmin <= 0f || tmin > beste) { continue; }
					beste = tmin;
					treffer = true;
					hitInfo = new RaycastHit { transform = box.transform };
				}
			}
			return treffer;
		}
	}
}
