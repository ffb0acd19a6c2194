/*
 * Provides a lazily created singleton that survives scene loads and holds shared colour constants,
 * string and label helpers, and physics probes against colliders on layers 9, 10 and 11. Most
 * movement checks cast rays or spheres from set heights above a position. SET_MOVEMENT_VARIABLES
 * returns nothing and reports through the public fields mIS_MOVABLE and mY_COORD. CHECK_PATH_TEST
 * calls it once per simulated step and reads those fields back. GET_Y_COORD and
 * GET_PARTY_SKILL_MEMBER_LOCATION snap a point onto the floor with a downward ray.
 */
using System.Text;
using UnityEngine;
using UnityEngine.Networking;
using System.Linq;

public class S04_UTILITY_OBJECT : MonoBehaviour
{
	/// <summary>
	/// Creates the object on first access. AddComponent runs Awake at once, so the colour fields
	/// are already filled when the getter returns, and DontDestroyOnLoad keeps the object alive
	/// across scene loads.
	/// </summary>
	public static S04_UTILITY_OBJECT Instance
	{
		get
		{
			if (mInstance == null)
			{
				GameObject container = new GameObject("UTILITY_OBJECT");
				mInstance = container.AddComponent(typeof(S04_UTILITY_OBJECT)) as S04_UTILITY_OBJECT;
				DontDestroyOnLoad(mInstance);
			}

			return mInstance;
		}
	}

	/// <summary>
	/// Sentinel height left in mY_COORD whenever SET_MOVEMENT_VARIABLES finds no walkable step, so
	/// read mY_COORD only when mIS_MOVABLE is true.
	/// </summary>
	public const float INVALID_Y_COORD = 1000000.0f;

	/// <summary>
	/// All colour fields are assigned in Awake, so any value set in the inspector is replaced at
	/// startup.
	/// </summary>
	public Color32 mCOLOR_WHITE;
	public Color32 mCOLOR_BLACK;
	public Color32 mCOLOR_RED;
	public Color32 mCOLOR_GREEN;
	public Color32 mCOLOR_BLUE;
	public Color32 mCOLOR_YELLOW;
	public Color32 mCOLOR_GRAY;

	public Color32 mCOLOR_001;
	public Color32 mCOLOR_002;
	public Color32 mCOLOR_003;
	public Color32 mCOLOR_004;
	public Color32 mCOLOR_005;
	public Color32 mCOLOR_006;
	
	private static S04_UTILITY_OBJECT mInstance = null;

	/// <summary>
	/// Outputs of SET_MOVEMENT_VARIABLES, reset at the start of every call, so they describe only
	/// the most recent query.
	/// </summary>
	public bool mIS_MOVABLE = false;
	public float mY_COORD;

	void Awake()
	{
		mCOLOR_WHITE = new Color32(255, 255, 255, 255);
		mCOLOR_BLACK = new Color32(0, 0, 0, 255);
		mCOLOR_RED = new Color32(255, 0, 0, 255);
		mCOLOR_GREEN = new Color32(0, 255, 0, 255);
		mCOLOR_BLUE = new Color32(0, 0, 255, 255);
		mCOLOR_YELLOW = new Color32(255, 255, 0, 255);
		mCOLOR_GRAY = new Color32(150, 150, 150, 255);

		mCOLOR_001 = new Color32(0, 228, 255, 255);
		mCOLOR_002 = new Color32(175, 107, 255, 255);
		mCOLOR_003 = new Color32(255, 95, 99, 255);
		mCOLOR_004 = new Color32(3, 187, 146, 255);
		mCOLOR_005 = new Color32(4, 39, 58, 255);
		mCOLOR_006 = new Color32(255, 198, 0, 255);
	}

	/// <summary>
	/// Copies characters up to, but not including, the first NUL character, which trims a
	/// zero-padded buffer. For example, the characters A, B, NUL, C yield "AB", and a string with
	/// no NUL comes back whole.
	/// </summary>
	public string GET_VALID_STRING(string tString)
	{
		int i;
		StringBuilder tStringBuilder = new StringBuilder();
		tStringBuilder.Length = 0;

		for (i = 0; i < tString.Length; i++)
		{
			if (tString[i] == 0)
			{
				break;
			}
			tStringBuilder.Append(tString[i]);
		}

		return tStringBuilder.ToString();
	}

	/// <summary>
	/// Requires a UILabel on the object and sets only its text and colour.
	/// </summary>
	public void SET_LABEL(GameObject tGameObject, string tText, Color32 tColor)
	{
		tGameObject.GetComponent<UILabel>().text = tText;
		tGameObject.GetComponent<UILabel>().color = tColor;
	}

	/// <summary>
	/// Also sets gradient and effect style, and always forces horizontal character spacing to 3
	/// whatever the label had before.
	/// </summary>
	public void SET_LABEL(GameObject tGameObject, string tText, bool tApplyGradient, Color32 tGradientTop, Color32 tGradientBottom, UILabel.Effect tEffectStyle, Color32 tColor)
	{
		tGameObject.GetComponent<UILabel>().text = tText;
		tGameObject.GetComponent<UILabel>().applyGradient = tApplyGradient;
		tGameObject.GetComponent<UILabel>().gradientTop = tGradientTop;
		tGameObject.GetComponent<UILabel>().gradientBottom = tGradientBottom;
		tGameObject.GetComponent<UILabel>().effectStyle = tEffectStyle;
		tGameObject.GetComponent<UILabel>().spacingX = 3;

		tGameObject.GetComponent<UILabel>().color = tColor;
	}

	/// <summary>
	/// Casts straight down from 2 units above the point and returns the height of the first hit on
	/// layers 9, 10 or 11. With tY 5 and a floor at 4.3 it returns 4.3. A floor higher than tY + 2
	/// is not seen, and with no hit tY comes back unchanged.
	/// </summary>
	public float GET_Y_COORD(float tX, float tY, float tZ)
	{
		Vector3 tStartPosition = new Vector3(tX, tY + 2.0f, tZ);
		Vector3 tDirectionVector = Vector3.down;
		RaycastHit tRaycastHit_Floor;

		if (Physics.Raycast(tStartPosition, tDirectionVector, out tRaycastHit_Floor, Mathf.Infinity, 1 << 9 | 1 << 10 | 1 << 11))
		{
			return tRaycastHit_Floor.point.y;
		}

		return tY;
	}

	/// <summary>
	/// Decides whether one step can be walked in three stages. A floor must exist under the next x
	/// and z, the height change to it must be at most 0.5, and both a ray and a 0.5-radius sphere
	/// swept from 1 unit above the current position toward that floor point must hit nothing over
	/// the step's length.
	/// </summary>
	public void SET_MOVEMENT_VARIABLES(Vector3 tCURRENT_POSITION, Vector3 tNEXT_POSITION)
	{
		mIS_MOVABLE = false;
		mY_COORD = INVALID_Y_COORD;

		// The floor probe starts from the current height plus 2, not the next height, so floor
		// more than 2 units above the current position is missed and the step stays blocked.
		Vector3 tStartPosition = new Vector3(tNEXT_POSITION.x, tCURRENT_POSITION.y + 2.0f, tNEXT_POSITION.z);
		Vector3 tDirectionVector = Vector3.down;
		RaycastHit tRaycastHit_Floor;

		if (Physics.Raycast(tStartPosition, tDirectionVector, out tRaycastHit_Floor, Mathf.Infinity, 1 << 9 | 1 << 10 | 1 << 11))
		{
			RaycastHit tRaycastHit_Wall;

			// Step limit: from y 3.0, a floor at 3.6 differs by 0.6 and blocks the move, while a
			// floor at 3.4 passes.
			if (Mathf.Abs(tCURRENT_POSITION.y - tRaycastHit_Floor.point.y) > 0.5f)
			{
				mIS_MOVABLE = false;
				return;
			}

			tStartPosition = new Vector3(tCURRENT_POSITION.x, tCURRENT_POSITION.y + 1.0f, tCURRENT_POSITION.z);
			// The direction ends at the found floor point, so the casts follow the slope and their
			// length is the step's true three-dimensional distance.
			tDirectionVector = new Vector3(tNEXT_POSITION.x - tCURRENT_POSITION.x, tRaycastHit_Floor.point.y - tCURRENT_POSITION.y, tNEXT_POSITION.z - tCURRENT_POSITION.z);

			if (Physics.Raycast(tStartPosition, tDirectionVector.normalized, out tRaycastHit_Wall, tDirectionVector.magnitude, 1 << 9 | 1 << 10 | 1 << 11))
			{
				mIS_MOVABLE = false;
				return;
			}
			else if (Physics.SphereCast(tStartPosition, 0.5f, tDirectionVector.normalized, out tRaycastHit_Wall, tDirectionVector.magnitude, 1 << 9 | 1 << 10 | 1 << 11))
			{
				mIS_MOVABLE = false;
				return;
			}
			else
			{
				// Only this branch stores a real floor height; every earlier return leaves the
				// sentinel in place.
				mIS_MOVABLE = true;
				mY_COORD = tRaycastHit_Floor.point.y;
				return;
			}
		}
	}

	/// <summary>
	/// Walks a simulated mover from tPOSITION_1 toward tPOSITION_2 in horizontal steps of at most
	/// 10 × 1/30 ≈ 0.333 units, testing each step with SET_MOVEMENT_VARIABLES. It returns false at
	/// the first blocked step and true on arrival.
	/// </summary>
	public bool CHECK_PATH_TEST(Vector3 tPOSITION_1, Vector3 tPOSITION_2)
	{
		Vector3 tMY_POSITION;
		Vector3 tMY_VELOCITY;
		Vector3 tNEXT_POSITION;

		float tMY_MAX_SPEED = 10.0f;
		float tDIV_TIME = 1.0f / 30.0f;

		tMY_POSITION = new Vector3(tPOSITION_1.x, tPOSITION_1.y, tPOSITION_1.z);

		while (true)
		{
			tMY_VELOCITY = new Vector3(tPOSITION_2.x - tMY_POSITION.x, 0.0f, tPOSITION_2.z - tMY_POSITION.z);

			// For a 0.9-unit path, two full steps leave about 0.233, which is within one step, so
			// the third step snaps to the target.
			if (tMY_VELOCITY.magnitude > tMY_MAX_SPEED * tDIV_TIME)
			{
				tNEXT_POSITION = tMY_POSITION + tMY_VELOCITY.normalized * tMY_MAX_SPEED * tDIV_TIME;
			}
			else
			{
				// The loop can end only through this snap, because the exact comparison below
				// needs the target's own x and z.
				tNEXT_POSITION = new Vector3(tPOSITION_2.x, tPOSITION_2.y, tPOSITION_2.z);
			}

			SET_MOVEMENT_VARIABLES(tMY_POSITION, tNEXT_POSITION);

			if (S04_UTILITY_OBJECT.Instance.mIS_MOVABLE)
			{
				tMY_POSITION.x = tNEXT_POSITION.x;
				// The height comes from the floor found under the step, not from the target, so
				// the walker follows the terrain between the two points.
				tMY_POSITION.y = S04_UTILITY_OBJECT.Instance.mY_COORD;
				tMY_POSITION.z = tNEXT_POSITION.z;
			}
			else
			{
				return false;
			}

			if (tMY_POSITION.x == tPOSITION_2.x && tMY_POSITION.z == tPOSITION_2.z)
			{
				break;
			}
		}

		return true;
	}

	/// <summary>
	/// Sweeps a sphere of radius tPOST_RADIUS along the full segment, height change included, and
	/// returns true only if nothing on layers 9, 10 or 11 lies in the way.
	/// </summary>
	public bool CHECK_MOVE_POSSIBLE_FOR_BULLET(Vector3 tCURRENT_POSITION, Vector3 tNEXT_POSITION, float tPOST_RADIUS)
	{
		Vector3 tSTART_POSITION;
		Vector3 tDIRECTION_VECTOR;
		RaycastHit tRaycastHit;

		tSTART_POSITION = new Vector3(tCURRENT_POSITION.x, tCURRENT_POSITION.y, tCURRENT_POSITION.z);
		tDIRECTION_VECTOR = new Vector3(tNEXT_POSITION.x - tCURRENT_POSITION.x, tNEXT_POSITION.y - tCURRENT_POSITION.y, tNEXT_POSITION.z - tCURRENT_POSITION.z);

		if (Physics.SphereCast(tSTART_POSITION, tPOST_RADIUS, tDIRECTION_VECTOR.normalized, out tRaycastHit, tDIRECTION_VECTOR.magnitude, 1 << 9 | 1 << 10 | 1 << 11))
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// Tests the straight path with six probes at different heights above the current position and
	/// returns false at the first hit.
	/// </summary>
	public bool CHECK_MOVE_POSSIBLE_FOR_JUMP(Vector3 tCURRENT_POSITION, Vector3 tNEXT_POSITION)
	{
		Vector3 tSTART_POSITION;
		Vector3 tDIRECTION_VECTOR;
		RaycastHit tRaycastHit;

		tDIRECTION_VECTOR = new Vector3(tNEXT_POSITION.x - tCURRENT_POSITION.x, tNEXT_POSITION.y - tCURRENT_POSITION.y, tNEXT_POSITION.z - tCURRENT_POSITION.z);

		// Rays at 0.01 and 1.99 graze the bottom and top of the band, and 0.5-radius spheres
		// centred at 0.5, 1.0 and 1.5 fill the space between, so the band from 0 to 2 units above
		// the start is swept.
		tSTART_POSITION = new Vector3(tCURRENT_POSITION.x, tCURRENT_POSITION.y + 0.01f, tCURRENT_POSITION.z);
		if (Physics.Raycast(tSTART_POSITION, tDIRECTION_VECTOR.normalized, out tRaycastHit, tDIRECTION_VECTOR.magnitude, 1 << 9 | 1 << 10 | 1 << 11))
		{
			return false;
		}

		tSTART_POSITION = new Vector3(tCURRENT_POSITION.x, tCURRENT_POSITION.y + 0.5f, tCURRENT_POSITION.z);
		if (Physics.SphereCast(tSTART_POSITION, 0.5f, tDIRECTION_VECTOR.normalized, out tRaycastHit, tDIRECTION_VECTOR.magnitude, 1 << 9 | 1 << 10 | 1 << 11))
		{
			return false;
		}

		tSTART_POSITION = new Vector3(tCURRENT_POSITION.x, tCURRENT_POSITION.y + 1.0f, tCURRENT_POSITION.z);
		if (Physics.Raycast(tSTART_POSITION, tDIRECTION_VECTOR.normalized, out tRaycastHit, tDIRECTION_VECTOR.magnitude, 1 << 9 | 1 << 10 | 1 << 11))
		{
			return false;
		}

		tSTART_POSITION = new Vector3(tCURRENT_POSITION.x, tCURRENT_POSITION.y + 1.0f, tCURRENT_POSITION.z);
		if (Physics.SphereCast(tSTART_POSITION, 0.5f, tDIRECTION_VECTOR.normalized, out tRaycastHit, tDIRECTION_VECTOR.magnitude, 1 << 9 | 1 << 10 | 1 << 11))
		{
			return false;
		}

		tSTART_POSITION = new Vector3(tCURRENT_POSITION.x, tCURRENT_POSITION.y + 1.99f, tCURRENT_POSITION.z);
		if (Physics.Raycast(tSTART_POSITION, tDIRECTION_VECTOR.normalized, out tRaycastHit, tDIRECTION_VECTOR.magnitude, 1 << 9 | 1 << 10 | 1 << 11))
		{
			return false;
		}

		tSTART_POSITION = new Vector3(tCURRENT_POSITION.x, tCURRENT_POSITION.y + 1.5f, tCURRENT_POSITION.z);
		if (Physics.SphereCast(tSTART_POSITION, 0.5f, tDIRECTION_VECTOR.normalized, out tRaycastHit, tDIRECTION_VECTOR.magnitude, 1 << 9 | 1 << 10 | 1 << 11))
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// tLocationSort 1 to 4 picks a direction at mFront plus 0, 90, 180 or 270 degrees, with sine
	/// for x and cosine for z, so 0 points along +z. Skill 79 or 81 places the point 5 units out
	/// and 80 places it 20; any other sort or skill returns Vector3.zero. Example: mCoord_1 (10, 0,
	/// 10), mFront 90, sort 1, skill 80 gives x 30, z 10.
	/// </summary>
	public Vector3 GET_PARTY_SKILL_MEMBER_LOCATION(int tLocationSort, G_ACTION_INFO tG_ACTION_INFO)
	{
		Vector3 tDIRECTION_VECTOR;
		Vector3 tORIGINAL_POINT;
		Vector3 tTARGET_POINT;

		if (tLocationSort == 1)
		{
			tDIRECTION_VECTOR = new Vector3(Mathf.Sin(tG_ACTION_INFO.mFront * Mathf.Deg2Rad), 0.0f, Mathf.Cos(tG_ACTION_INFO.mFront * Mathf.Deg2Rad));
		}
		else if (tLocationSort == 2)
		{
			tDIRECTION_VECTOR = new Vector3(Mathf.Sin((tG_ACTION_INFO.mFront + 90.0f) * Mathf.Deg2Rad), 0.0f, Mathf.Cos((tG_ACTION_INFO.mFront + 90.0f) * Mathf.Deg2Rad));
		}
		else if (tLocationSort == 3)
		{
			tDIRECTION_VECTOR = new Vector3(Mathf.Sin((tG_ACTION_INFO.mFront + 180.0f) * Mathf.Deg2Rad), 0.0f, Mathf.Cos((tG_ACTION_INFO.mFront + 180.0f) * Mathf.Deg2Rad));
		}
		else if (tLocationSort == 4)
		{
			tDIRECTION_VECTOR = new Vector3(Mathf.Sin((tG_ACTION_INFO.mFront + 270.0f) * Mathf.Deg2Rad), 0.0f, Mathf.Cos((tG_ACTION_INFO.mFront + 270.0f) * Mathf.Deg2Rad));
		}
		else
		{
			return Vector3.zero;
		}

		tORIGINAL_POINT = new Vector3(tG_ACTION_INFO.mCoord_1[0], tG_ACTION_INFO.mCoord_1[1], tG_ACTION_INFO.mCoord_1[2]);

		if (tG_ACTION_INFO.mSkillIndex == 79)
		{
			tTARGET_POINT = tORIGINAL_POINT + tDIRECTION_VECTOR.normalized * 5.0f;
		}
		else if (tG_ACTION_INFO.mSkillIndex == 80)
		{
			tTARGET_POINT = tORIGINAL_POINT + tDIRECTION_VECTOR.normalized * 20.0f;
		}
		else if (tG_ACTION_INFO.mSkillIndex == 81)
		{
			tTARGET_POINT = tORIGINAL_POINT + tDIRECTION_VECTOR.normalized * 5.0f;
		}
		else
		{
			return Vector3.zero;
		}

		// Probing from 1000 units above the target finds the highest floor surface at that x and
		// z. With no hit, the y of mCoord_1 is kept.
		Vector3 tStartPosition = new Vector3(tTARGET_POINT.x, tTARGET_POINT.y + 1000.0f, tTARGET_POINT.z);
		Vector3 tDirectionVector = Vector3.down;
		RaycastHit tRaycastHitFloor;

		if (Physics.Raycast(tStartPosition, tDirectionVector, out tRaycastHitFloor, Mathf.Infinity, 1 << 9 | 1 << 10 | 1 << 11))
		{
			tTARGET_POINT.y = tRaycastHitFloor.point.y;
		}

		return tTARGET_POINT;
	}

	/// <summary>
	/// Casts down from height units above the position with no layer mask argument, so the first
	/// collider on the default raycast layers decides. The result is true only when that collider's
	/// object is on layer 11, and false when nothing is hit.
	/// </summary>
	public bool IsCurrCheckOnWater(Vector3 tCURRENT_POSITION, float height)
	{
		bool isOnWater = false;

		Vector3 tStartPosition = tCURRENT_POSITION;
		tStartPosition.y += height;

		Ray r = new Ray(tStartPosition, Vector3.down);
		
		RaycastHit hit;

		if (Physics.Raycast(r, out hit, Mathf.Infinity))
		{
			int tLayer = hit.collider.gameObject.layer;

			if (tLayer == 11)
			{
				isOnWater = true;
			}
		}

		return isOnWater;
	}
}
