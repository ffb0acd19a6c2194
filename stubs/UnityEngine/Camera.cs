// Stand-in of the Unity engine: Camera. Nothing is drawn; a camera keeps its settings, and the
// point conversions do the plain projection math from its transform (looking along its forward),
// fieldOfView or orthographicSize, and the Screen size. Camera.main is the first enabled camera on
// an active object tagged "MainCamera" or named "Main Camera".
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float depth;
		public float fieldOfView = 60f;
		public bool orthographic;
		public float orthographicSize = 5f;
		public float nearClipPlane = 0.3f;

		public static Camera main
		{
			get
			{
				foreach (Camera c in LiveObjects.Of<Camera>())
				{
					if (c.isActiveAndEnabled && (c.gameObject.tag == "MainCamera" || c.gameObject.name == "Main Camera")) return c;
				}
				return null;
			}
		}

		float aspect { get { return (float)Screen.width / Screen.height; } }

		float HalfHeight(float distance)
		{
			return orthographic ? orthographicSize : distance * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 d = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float h = HalfHeight(d.z);
			if (h == 0f) return new Vector3(0.5f, 0.5f, d.z);
			return new Vector3(0.5f + d.x / (2f * h * aspect), 0.5f + d.y / (2f * h), d.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 viewport = WorldToViewportPoint(position);
			return new Vector3(viewport.x * Screen.width, viewport.y * Screen.height, viewport.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float h = HalfHeight(position.z);
			Vector3 d = new Vector3((position.x - 0.5f) * 2f * h * aspect, (position.y - 0.5f) * 2f * h, position.z);
			return transform.position + transform.rotation * d;
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return ViewportToWorldPoint(new Vector3(position.x / Screen.width, position.y / Screen.height, position.z));
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 origin = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
			Vector3 direction = orthographic ? transform.forward : origin - transform.position;
			return new Ray(origin, direction);
		}
	}
}
