using UnityEngine;

/// <summary>
/// The main camera of the title and game scenes. It orbits its target: _angle.x is the yaw and
/// _angle.y the pitch in degrees, distance the range. InGameManager calls UPDATE_FOR_LOGIC once a
/// frame, after the actors have moved; in the title scene only the target is set.
/// </summary>
public class S12_CAMERA_OBJECT : MonoBehaviour
{
	public Transform target;
	public float distance = 5.0f;
	public Vector2 _angle = new Vector2(180.0f, 30.0f);

	public float targetHeight = 1.5f;
	public float minDistance = 2.0f;
	public float maxDistance = 10.0f;
	public float minAngleY = 5.0f;
	public float maxAngleY = 80.0f;
	public float mouseRotationSpeed = 3.0f;
	public float touchRotationSpeed = 0.2f;
	public float zoomSpeed = 10.0f;

	// Turning with the right mouse button; MoveController turns it off on a touch device.
	public bool allowRotationRight = true;
	// While true, the zoom comes from mobilescrollDirection (the pinch step MoveController writes)
	// instead of the mouse wheel.
	public bool allowZoomTouch = false;
	public float mobilescrollDirection = 0.0f;

	// Set by FixedCamera: a finger off the joystick holds the camera, and its drag turns it.
	private bool mFixedState = false;
	private bool mTouchRotateState = false;

	private Vector2 mStartAngle;
	private float mStartDistance;

	/// <summary>
	/// Kept across zone changes in S01_GLOBAL_OBJECT.preservedCamData and given back to SetTarget.
	/// </summary>
	public Vector2 CurrentRotation
	{
		get { return _angle; }
	}

	void Awake()
	{
		mStartAngle = _angle;
		mStartDistance = distance;
	}

	public void SetTarget(Transform tTarget)
	{
		target = tTarget;
	}

	/// <summary>
	/// Follows tTarget at tDistance, turned to yaw x and pitch y; Reset returns to these values.
	/// </summary>
	public void SetTarget(Transform tTarget, float tDistance, float x, float y)
	{
		target = tTarget;
		distance = mStartDistance = tDistance;
		_angle = mStartAngle = new Vector2(x, y);
	}

	/// <summary>
	/// Back to the start angle and distance.
	/// </summary>
	public void Reset()
	{
		_angle = mStartAngle;
		distance = mStartDistance;
		mobilescrollDirection = 0.0f;
	}

	public void FixedCamera(bool isFixed, bool isTouchRotate)
	{
		mFixedState = isFixed;
		mTouchRotateState = isTouchRotate;
	}

	/// <summary>
	/// Applies this frame's turn and zoom input, then puts the camera behind and above the target,
	/// looking at a point targetHeight above it.
	/// </summary>
	public void UPDATE_FOR_LOGIC()
	{
		if (null == target)
		{
			return;
		}

		if (allowRotationRight && Input.GetMouseButton(1))
		{
			_angle.x += Input.GetAxis("Mouse X") * mouseRotationSpeed;
			_angle.y -= Input.GetAxis("Mouse Y") * mouseRotationSpeed;
		}

		// The turning finger is the last touch: the only one, or the one beside the joystick.
		if (mFixedState && mTouchRotateState && 0 < Input.touchCount)
		{
			Touch tTouch = Input.GetTouch(Input.touchCount - 1);
			if (TouchPhase.Moved == tTouch.phase)
			{
				_angle.x += tTouch.deltaPosition.x * touchRotationSpeed;
				_angle.y -= tTouch.deltaPosition.y * touchRotationSpeed;
			}
		}

		float tScroll = allowZoomTouch ? mobilescrollDirection : Input.GetAxis("Mouse ScrollWheel");
		distance = Mathf.Clamp(distance - tScroll * zoomSpeed, minDistance, maxDistance);

		_angle.x = _angle.x % 360.0f;
		if (_angle.x < 0.0f)
		{
			_angle.x += 360.0f;
		}
		_angle.y = Mathf.Clamp(_angle.y, minAngleY, maxAngleY);

		Vector3 tLookAt = target.position + Vector3.up * targetHeight;
		transform.position = tLookAt + Quaternion.Euler(_angle.y, _angle.x, 0.0f) * new Vector3(0.0f, 0.0f, -distance);
		transform.LookAt(tLookAt);

		PICK_FOR_TOUCH();
	}

	/// <summary>
	/// A finger landing on an actor picks it: the ray from this camera through the touch hits the
	/// actor's collider, and the nearest actor in use goes with its kind to SetPickingTarget. The
	/// actor pools keep their unused slots in the world, so those are passed over.
	/// </summary>
	void PICK_FOR_TOUCH()
	{
		for (int i = 0; i < Input.touchCount; i++)
		{
			Touch tTouch = Input.GetTouch(i);
			if (TouchPhase.Began != tTouch.phase)
			{
				continue;
			}

			Ray tRay = GetComponent<Camera>().ScreenPointToRay(tTouch.position);
			RaycastHit[] tHits = Physics.RaycastAll(tRay, Mathf.Infinity);
			GameObject tPickingObject = null;
			int tPickingType = -1;
			float tPickingDistance = Mathf.Infinity;
			for (int j = 0; j < tHits.Length; j++)
			{
				int tType = GET_PICKING_TYPE(tHits[j].collider.gameObject);
				if (-1 == tType || tHits[j].distance >= tPickingDistance)
				{
					continue;
				}

				tPickingObject = tHits[j].collider.gameObject;
				tPickingType = tType;
				tPickingDistance = tHits[j].distance;
			}

			if (null != tPickingObject)
			{
				InGameManager.Instance.SetPickingTarget(tPickingType, tPickingObject);
			}
		}
	}

	/// <summary>
	/// The SetPickingTarget kind of an actor in use: 0 player, 1 monster, 2 NPC, 3 item; -1 for
	/// anything else.
	/// </summary>
	int GET_PICKING_TYPE(GameObject tObject)
	{
		PlayerActor tPlayer = tObject.GetComponent<PlayerActor>();
		if (null != tPlayer && tPlayer.mValidState)
		{
			return 0;
		}

		EnemyActor tEnemy = tObject.GetComponent<EnemyActor>();
		if (null != tEnemy && tEnemy.mValidState)
		{
			return 1;
		}

		NPCActor tNpc = tObject.GetComponent<NPCActor>();
		if (null != tNpc && tNpc.mValidState)
		{
			return 2;
		}

		ItemActor tItem = tObject.GetComponent<ItemActor>();
		if (null != tItem && tItem.mValidState)
		{
			return 3;
		}

		return -1;
	}
}
