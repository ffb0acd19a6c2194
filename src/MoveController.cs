/*
 * Turns touch or keyboard input into a virtual joystick reading once per frame. When
 * S01_GLOBAL_OBJECT reports device state 1, exactly two fingers act as a pinch that sends zoom
 * steps to the main camera's S12_CAMERA_OBJECT. Otherwise a finger that lands inside the base
 * control's BoxCollider grabs the joystick and is followed by its fingerId until it lifts. Any
 * other device state reads W, A, S and D as eight directions. Results go to the public
 * mMOVE_TOUCH_* fields and to the knob object mUI_CONTROL_S_002, which is placed around
 * mUI_CONTROL_S_001. The touch path needs mUI_CAMERA to be set, in the inspector or by
 * SetUICamera.
 */
using UnityEngine;

/**
 * 키보드, 터치 입력에 대한 컨트롤을 처리해준다.
 */

public class MoveController : MonoBehaviour
{
    /// <summary>
    /// Static handle that Awake assigns. If more than one MoveController wakes, the last one to do
    /// so wins.
    /// </summary>
    public static MoveController Instance;

    /// <summary>
    /// Camera that converts screen touches to world points and casts rays for hit tests. The touch
    /// path uses it every frame, so it must not be null there.
    /// </summary>
    public Camera mUI_CAMERA;

    /// <summary>
    /// S_001 is the joystick base; its BoxCollider defines the grab area and the ring radius. S_002
    /// is the knob that gets moved. It is snapped back onto the base each frame and then moved only
    /// when there is input.
    /// </summary>
    public GameObject mUI_CONTROL_S_001,
                      mUI_CONTROL_S_002;

    /// <summary>
    /// Number of valid entries at the front of mTOUCH_INFO for the current frame. It is 0 when the
    /// device state is not 1.
    /// </summary>
    private int mTOUCH_INFO_NUM;
    /// <summary>
    /// fingerIds of the touches that are down this frame, filled from index 0. At most 10 are kept;
    /// any further touches are dropped.
    /// </summary>
    private int[] mTOUCH_INFO = new int[10];

    /// <summary>
    /// True while a finger or a direction key is driving the joystick. While it is true, the touch
    /// path tracks that finger instead of looking for a new one.
    /// </summary>
    public bool mMOVE_TOUCH_STATE;
    /// <summary>
    /// fingerId of the touch that owns the joystick. The keyboard path and the release path both
    /// set it to 0.
    /// </summary>
    public int  mMOVE_TOUCH_INDEX;
    /// <summary>
    /// For touch this is the screen position of the owning finger. For keyboard it is a point in
    /// the base's local space, 100 units out along the chosen direction.
    /// </summary>
    public Vector2 mMOVE_TOUCH_COORD;
    /// <summary>
    /// Direction in degrees from Atan2, in the range 0 up to but not including 360. 0 points along
    /// +x and 90 along +y, counterclockwise; for example, straight down (-90) is stored as 270.
    /// </summary>
    public float mMOVE_TOUCH_ANGLE;

    public bool mBUTTON_001_STATE,
                mBUTTON_002_STATE,
                mBUTTON_003_STATE,
                mBUTTON_004_STATE;

    GameObject mUI_BUTTON_S_002;

    bool        mIsControl = false;
    /* -------------------- 마우스 휠 zoom In/Out 기능을 위한 변수 ------------------------------ */
    float zoomCollection = 0f;
    /* -------------------------------------------------------------------------------- */
    
    void Awake()
    {
        // Assigned before the device check below, so other scripts can reach this component even
        // on the keyboard path.
        Instance = this;

        // 스마트폰(Device) 테스트시 firstPersonView가 false일 경우 하늘을 보는 시점으로 인해 garbage 오브젝트 깜박임에 대한 이슈 대처
        // 패드일 경우 => 평지를 보는 시야(Camera)로 잡아줌.
        if (S01_GLOBAL_OBJECT.Instance.mPRESENT_DEVICE_STATE == 1)
        {
            // On device state 1 this disables right rotation on the main camera's
            // S12_CAMERA_OBJECT once, at startup.
            InGameManager.Instance.MainCamera.GetComponent<S12_CAMERA_OBJECT>().allowRotationRight = false;
        }
    }

    /// <summary>
    /// Lazily looks up a scene object named "UI_CAMERA" and takes its Camera. It must run before
    /// the first touch-path Update if the inspector field was left empty.
    /// </summary>
    public void SetUICamera()
    {
        // An existing assignment is kept, so calling this again costs nothing once the camera is
        // known.
        if (null == mUI_CAMERA)
            mUI_CAMERA = GameObject.Find("UI_CAMERA").GetComponent<Camera>();
    }
    //----------------------------------------------------------------
    void Update ()
    {
        // Every input decision happens here, once per rendered frame. The results therefore
        // reflect the current frame's Input state only.
        PROCESS_FOR_INPUT_STATE();
    }

    /// <summary>
    /// The order inside is: reset the knob, update joystick and zoom state, clear the button flags,
    /// then rebuild mTOUCH_INFO. The two-finger zoom case returns before the last two steps.
    /// </summary>
    void PROCESS_FOR_INPUT_STATE()
    {
        
        // 터치/마우스 입력에 대한 컨트롤

        float AREA_SCALE = 0.6f;
        // Recenters the knob first, so any frame with no accepted input leaves it on the base.
        mUI_CONTROL_S_002.transform.localPosition = mUI_CONTROL_S_001.transform.localPosition;
        // Device state 1 uses Input touches. Every other value uses the keyboard branch further
        // down.
        if (S01_GLOBAL_OBJECT.Instance.mPRESENT_DEVICE_STATE == 1)
        {
            // No finger owns the joystick yet. Either handle a pinch or search the touches for one
            // that starts the joystick.
            if (false == mMOVE_TOUCH_STATE)
            {
                // Exactly two touches are treated as a pinch even if one of them lies on the
                // joystick base. Three or more fall through to the joystick search.
                if (2 == Input.touchCount)
                {
                    // multi touch zoom In/Out 처리 (마우스 휠과 동일하게 작동)
                    Touch mTouch_One = Input.GetTouch(0);
                    Touch mTouch_Two = Input.GetTouch(1);

                    // Called on every pinch frame, before the phase checks below.
                    InGameManager.Instance.MainCamera.GetComponent<S12_CAMERA_OBJECT>().FixedCamera(false, false);
                    if (mTouch_One.phase == TouchPhase.Began || mTouch_Two.phase == TouchPhase.Began)
                    {
                        // A pinch frame where either finger has just gone down only enables zoom.
                        // The first distance change is measured on a later frame.
                        InGameManager.Instance.MainCamera.GetComponent<S12_CAMERA_OBJECT>().allowZoomTouch = true;
                    }
                    else
                    {
                        // Both fingers holding still produces no new zoom value, so
                        // mobilescrollDirection keeps whatever it held last.
                        if (mTouch_One.phase == TouchPhase.Stationary && mTouch_Two.phase == TouchPhase.Stationary ) 
                        {
                        }
                        else if (mTouch_One.phase == TouchPhase.Moved || mTouch_Two.phase == TouchPhase.Moved)
                        {
                            // ref : http://answers.unity3d.com/questions/636323/how-do-i-implement-the-pinch-zoom.html
                            Vector2 mFirstTouchDistance = mTouch_One.position - mTouch_Two.position;
                            // Finger positions one frame earlier, recovered by subtracting each
                            // touch's deltaPosition.
                            Vector2 mSecondTouchDistance = mTouch_One.position - mTouch_One.deltaPosition - (mTouch_Two.position - mTouch_Two.deltaPosition);
                            // Current spread minus previous spread, in pixels. For example,
                            // fingers 200 apart now and 190 apart a frame ago give +10, which
                            // means they moved apart.
                            float mTouchDistance = mFirstTouchDistance.magnitude - mSecondTouchDistance.magnitude;
                            // 너무 작은값이면 mouseScrollWheel Event가 발생되지 않게 분기처리
                            if (zoomCollection != mTouchDistance && Mathf.Abs(Mathf.Abs(mTouchDistance) - Mathf.Abs(zoomCollection)) > 10f)
                            {
                                // The change is accepted only when its absolute size differs from
                                // the last accepted change by more than 10 pixels. With
                                // zoomCollection at 0, a value of 12 gives 12 > 10, so it is
                                // stored and zooms. A following 14 gives 14 - 12 = 2, so it is
                                // ignored. A following -30 gives 30 - 12 = 18, so it is stored and
                                // zooms the other way.
                                zoomCollection = mTouchDistance;
                                // Only the sign is kept: the camera gets a fixed step of +0.1 or
                                // -0.1 whatever the pinch speed.
                                mTouchDistance = (mTouchDistance > 0f) ? 1f / 10f : -1f / 10f;
                            }
                            else
                            {
                                // Changes that are too small send 0, so the camera sees no zoom on
                                // that frame.
                                mTouchDistance = 0f;
                            }

                            // CameraController의 mouseScrollWheel mouseScrollWheelValue에 mTouchDistance 값을 지정한다.
                            InGameManager.Instance.MainCamera.GetComponent<S12_CAMERA_OBJECT>().mobilescrollDirection = mTouchDistance;
                        }
                    }
                    // Leaves the whole method. Button flags and mTOUCH_INFO are not updated on
                    // two-finger frames.
                    return;
                } 
                else 
                {
                    // zoomIn/Out 값 초기화(원상복귀)
                    InGameManager.Instance.MainCamera.GetComponent<S12_CAMERA_OBJECT>().mobilescrollDirection = zoomCollection = 0f;
                    // zoom In/Out 호출 비활성화
                    InGameManager.Instance.MainCamera.GetComponent<S12_CAMERA_OBJECT>().allowZoomTouch = false;

                    // Scans touches in Input order. The first touch on the base that is not
                    // blocked by a raycast decides who grabs the joystick.
                    for (int i = 0; i < Input.touchCount; i++)
                    {
                        Touch mTouch = Input.GetTouch(i);
                        // A touch in the Ended or Canceled phase calls FixedCamera(false, false)
                        // and is skipped.
                        if (TouchPhase.Began != mTouch.phase && TouchPhase.Moved != mTouch.phase && TouchPhase.Stationary != mTouch.phase)
                        {
                            InGameManager.Instance.MainCamera.GetComponent<S12_CAMERA_OBJECT>().FixedCamera(false, false);
                            continue;
                        }

                        // -----------------------------------------------------------------------------------------------------------
                        // 모바일의 경우
                        // -----------------------------------------------------------------------------------------------------------

                        // 터치가 들어온 좌표, 월드좌표
                        Vector2 mTOUCH_VECTOR_2 = Input.GetTouch(i).position;
                        // World point of the touch as seen by the UI camera. It is compared
                        // against the base's world-space bounds below.
                        Vector3 mTOUCH_POSITION = mUI_CAMERA.ScreenToWorldPoint(mTOUCH_VECTOR_2);

                        // World-space bounds, so the grab area follows the base collider's scale
                        // and position.
                        Bounds mCONTROL_BOUNDS = mUI_CONTROL_S_001.GetComponent<BoxCollider>().bounds;

                        RaycastHit mHit;
                        Ray mRay = mUI_CAMERA.ScreenPointToRay(mTOUCH_VECTOR_2);
                        // A ray from the UI camera through the touch decides whether the touch
                        // counts for the joystick at all. Only a hit on layer 8 lets the loop go
                        // on to the bounds test.
                        if (Physics.Raycast(mRay.origin, mRay.direction, out mHit))
                        {
                            // null 이 아니면서, collider의 레이어가 UI 레이어일경우 무시하고 그렇지 않을때는 ( 터치 포인트가 좌측하단 슬라이드 이미지가 아닐 경우 ) 메이니우 뷰 모드로 카메라 변경!
                            if (null != mHit.collider)
                            {
                                // Layer 8 hits fall through to the joystick code below.
                                if (mHit.collider.gameObject.layer == 8)
                                {
                                }
                                else
                                {
                                    // Any hit that is not on layer 8 calls FixedCamera(true, true)
                                    // and stops the whole scan, so later touches in the list are
                                    // not checked this frame.
                                    InGameManager.Instance.MainCamera.GetComponent<S12_CAMERA_OBJECT>().FixedCamera(true, true);
                                    break;
                                }
                            }
                            else
                            {
                                InGameManager.Instance.MainCamera.GetComponent<S12_CAMERA_OBJECT>().FixedCamera(true, true);
                                break;
                            }
                        }
                        else
                        {
                            InGameManager.Instance.MainCamera.GetComponent<S12_CAMERA_OBJECT>().FixedCamera(true, true);
                            break;
                        }


                        // A layer-8 touch outside the base box is skipped, and the next touch is
                        // tried.
                        if (false == mCONTROL_BOUNDS.Contains(mTOUCH_POSITION))
                            continue;

                        // Offset from the base centre in x and y. z is forced to 0 on the base
                        // side.
                        Vector3 mDELTA_POS = mTOUCH_POSITION - new Vector3(mUI_CONTROL_S_001.transform.position.x, mUI_CONTROL_S_001.transform.position.y, 0f);
                        // Atan2(y, x) gives the direction in radians, from -π to π.
                        float RADIAN_ANGLE = Mathf.Atan2(mDELTA_POS.y, mDELTA_POS.x);

                        // 조이스틱의 가장자리 부분에 원을 그림
                        float mNEW_X_POS_BOUNDARY = Mathf.Cos(RADIAN_ANGLE) * mCONTROL_BOUNDS.extents.x * AREA_SCALE + mUI_CONTROL_S_001.transform.position.x;
                        // Point on a ring of radius extents.x × 0.6 around the base centre, in the
                        // touch's direction.
                        float mNEW_Y_POS_BOUNDARY = Mathf.Sin(RADIAN_ANGLE) * mCONTROL_BOUNDS.extents.x * AREA_SCALE + mUI_CONTROL_S_001.transform.position.y;

                        // 조이스틱의 가장자리 부분보다 TOUCH된 포지션(mTOUCH_POS_X, mTOUCH_POS_Y)이 멀리 있다면 조이스틱의 모양을 사용자의 TOUCH 포지션으로 이동시킴
                        if (mDELTA_POS.magnitude > mCONTROL_BOUNDS.extents.x)
                        {
                            // Clamping happens only when the finger is farther than extents.x.
                            // With extents.x = 1, an offset of (0.8, 0) leaves the knob under the
                            // finger. An offset of (0.9, 0.9), with length 1.27, is inside the box
                            // but beyond 1, so the knob moves to (0.42, 0.42) from the centre.
                            // Offsets between 0.6 and 1.0 are therefore not pulled in to the 0.6
                            // ring.
                            mTOUCH_POSITION = new Vector3(mNEW_X_POS_BOUNDARY, mNEW_Y_POS_BOUNDARY, 0f);
                        }

                        // 조이스틱의 모양을 계산된 터치 포지션으로 이동시킴
                        mUI_CONTROL_S_002.transform.position = mTOUCH_POSITION;

                        // 터치 입력, 터치 번호, 터치 좌표, 터치 각도
                        mMOVE_TOUCH_STATE = true;
                        // From now on the joystick follows this fingerId, not the touch's index,
                        // which can change between frames.
                        mMOVE_TOUCH_INDEX = Input.GetTouch(i).fingerId;
                        // Raw screen coordinates, not the clamped knob position.
                        mMOVE_TOUCH_COORD = mTOUCH_VECTOR_2;
                        // Converted to degrees here. Atan2 results below zero are then wrapped
                        // into 0–360.
                        mMOVE_TOUCH_ANGLE = RADIAN_ANGLE * Mathf.Rad2Deg;

                        // 음의 값은 180 ~ 360의 값으로 변환한다
                        if (mMOVE_TOUCH_ANGLE < 0.0f)
                            mMOVE_TOUCH_ANGLE += 360f;

                        // Only one touch can grab the joystick per frame.
                        break;
                    }
                }
            }
            else
            {
                //------------------------------------------------------------------------ 확대^^;; 축소!
                if (2 == Input.touchCount)
                {
                    // Picks the touch that is not the joystick finger. If touch 0 has the
                    // joystick's fingerId the other is 1; otherwise, including when neither
                    // matches, touch 0 is used.
                    int mOtherTouchIndex = (Input.GetTouch(0).fingerId == mMOVE_TOUCH_INDEX) ? 1 : 0;
                    Ray mRay = mUI_CAMERA.ScreenPointToRay( Input.GetTouch(mOtherTouchIndex).position );


                    RaycastHit mHit;
                    // The same layer-8 raycast rule as the grab search, applied to the second
                    // finger. A miss or a non-layer-8 hit calls FixedCamera(true, true), but the
                    // joystick keeps running.
                    if (Physics.Raycast(mRay.origin, mRay.direction, out mHit))
                    {
                        // null 이 아니면서, collider의 레이어가 UI 레이어일경우 고정 
                        if (null != mHit.collider)
                        {
                            if (mHit.collider.gameObject.layer == 8)
                            {
                            }
                            else
                            {
                                InGameManager.Instance.MainCamera.GetComponent<S12_CAMERA_OBJECT>().FixedCamera(true, true);
                            }
                        }
                        else
                        {
                            InGameManager.Instance.MainCamera.GetComponent<S12_CAMERA_OBJECT>().FixedCamera(true, true);
                        }
                    }
                    else
                    {
                        InGameManager.Instance.MainCamera.GetComponent<S12_CAMERA_OBJECT>().FixedCamera(true, true);
                    }

                    // When the second finger lifts, FixedCamera(false, false) is called on top of
                    // whatever the raycast above chose.
                    if (TouchPhase.Ended == Input.GetTouch(mOtherTouchIndex).phase)
                    {
                        InGameManager.Instance.MainCamera.GetComponent<S12_CAMERA_OBJECT>().FixedCamera(false, false);
                    }
                }
                //------------------------------------------------------------------------ 확대^^;; 축소!

                // TOUCH인 경우
                int i = 0;
                // Looks for the owning fingerId among touches that are still Began, Moved or
                // Stationary. i stays in scope so the code after the loop can tell whether the
                // finger was found.
                for (; i < Input.touchCount; i++)
                {
                    Touch mTouch = Input.GetTouch(i);

                    if (TouchPhase.Began != mTouch.phase && TouchPhase.Moved != mTouch.phase && TouchPhase.Stationary != mTouch.phase)
                        continue;

                    // 최초 터치시 발생한 터치 번호와 같은 터치 번호의 터치를 찾아낸다, 해당 터치 번호의 터치는 한시점에 하나만 존재해야함
                    if (Input.GetTouch(i).fingerId == mMOVE_TOUCH_INDEX)
                    {
                        // i now indexes the owning touch for the code below.
                        break;
                    }
                }

                // The owning finger is gone, either absent or Ended/Canceled, because the loop
                // skips touches in those phases. The joystick is released and FixedCamera(true,
                // false) is called.
                if( i == Input.touchCount) { // 해당 터치 번호의 터치가 검색되지 않는다면 실행되지 않는 루틴

                    // 터치 입력, 터치 번호, 터치 좌표, 터치 각도
                    mMOVE_TOUCH_STATE = false;
                    mMOVE_TOUCH_INDEX = 0;
                    mMOVE_TOUCH_COORD = new Vector2(0f, 0f);
                    mMOVE_TOUCH_ANGLE = 0f;

                    // After this release, the next frame goes back to the grab search in the
                    // branch above.
                    InGameManager.Instance.MainCamera.GetComponent<S12_CAMERA_OBJECT>().FixedCamera(true, false);
                }
                else
                {
                    // Tracking an owned finger skips both the raycast and the bounds check. The
                    // finger may slide off the base and the knob keeps following it, clamped by
                    // the rule below.
                    Vector2 mTOUCH_VECTOR_2 = Input.GetTouch(i).position;
                    Vector3 mTOUCH_POSITION = mUI_CAMERA.ScreenToWorldPoint(mTOUCH_VECTOR_2);
                    Bounds mCONTROL_BOUNDS = mUI_CONTROL_S_001.GetComponent<BoxCollider>().bounds;

                    // Same offset and angle math as at grab time, so the angle stays continuous
                    // while the finger moves.
                    Vector3 mDELTA_POS = mTOUCH_POSITION - new Vector3(mUI_CONTROL_S_001.transform.position.x, mUI_CONTROL_S_001.transform.position.y, 0f);
                    float RADIAN_ANGLE = Mathf.Atan2(mDELTA_POS.y, mDELTA_POS.x);

                    // 조이스틱의 가장자리 부분에 원을 그림
                    float mNEW_X_POS_BOUNDARY = Mathf.Cos(RADIAN_ANGLE) * mCONTROL_BOUNDS.extents.x * AREA_SCALE + mUI_CONTROL_S_001.transform.position.x;
                    float mNEW_Y_POS_BOUNDARY = Mathf.Sin(RADIAN_ANGLE) * mCONTROL_BOUNDS.extents.x * AREA_SCALE + mUI_CONTROL_S_001.transform.position.y;

                    // 조이스틱의 가장자리 부분보다 TOUCH된 포지션(mTOUCH_POS_X, mTOUCH_POS_Y)이 멀리 있다면 조이스틱의 모양을 사용자의 TOUCH 포지션으로 이동시킴
                    if (mDELTA_POS.magnitude > mCONTROL_BOUNDS.extents.x)
                    {
                        // As at grab time, the knob is pulled to the 0.6 ring only when the finger
                        // is beyond extents.x from the centre.
                        mTOUCH_POSITION = new Vector3(mNEW_X_POS_BOUNDARY, mNEW_Y_POS_BOUNDARY, 0f);
                    }

                    // 조이스틱의 모양을 계산된 터치 포지션으로 이동시킴
                    mUI_CONTROL_S_002.transform.position = mTOUCH_POSITION;

                    // 터치 입력, 터치 번호, 터치 좌표, 터치 각도
                    mMOVE_TOUCH_STATE = true;
                    // Rewrites the same fingerId it was searched by, so the owner does not change
                    // while it is held.
                    mMOVE_TOUCH_INDEX = Input.GetTouch(i).fingerId;
                    mMOVE_TOUCH_COORD = mTOUCH_VECTOR_2;
                    mMOVE_TOUCH_ANGLE = RADIAN_ANGLE * Mathf.Rad2Deg;

                    // 음의 값은 180 ~ 360의 값으로 변환한다
                    if (mMOVE_TOUCH_ANGLE < 0.0f)
                        mMOVE_TOUCH_ANGLE += 360f;
                }
            }
        }
        else
        {
            // KEYBOARD인 경우
            if (Input.GetKey(KeyCode.W) && !Input.GetKey(KeyCode.D) && !Input.GetKey(KeyCode.S) && !Input.GetKey(KeyCode.A))
            {
                // W alone: a point 100 units up from the base in local space. Only its direction
                // matters, because the knob is placed on a fixed ring below. The angle is 90.
                Vector2 mTOUCH_VECTOR_2 = new Vector2(mUI_CONTROL_S_001.transform.localPosition.x, mUI_CONTROL_S_001.transform.localPosition.y + 100.0f);
                Vector3 mTOUCH_POSITION = new Vector3(mTOUCH_VECTOR_2.x, mTOUCH_VECTOR_2.y, 0f);

                Vector3 mDELTA_POS = mTOUCH_POSITION - new Vector3(mUI_CONTROL_S_001.transform.localPosition.x, mUI_CONTROL_S_001.transform.localPosition.y, 0f);
                float RADIAN_ANGLE = Mathf.Atan2(mDELTA_POS.y, mDELTA_POS.x);

                // 조이스틱의 가장자리 부분에 원을 그림
                float mNEW_X_POS_BOUNDARY = Mathf.Cos(RADIAN_ANGLE) * (mUI_CONTROL_S_001.GetComponent<BoxCollider>().size.x * 0.5f * AREA_SCALE) + mUI_CONTROL_S_001.transform.localPosition.x;
                float mNEW_Y_POS_BOUNDARY = Mathf.Sin(RADIAN_ANGLE) * (mUI_CONTROL_S_001.GetComponent<BoxCollider>().size.x * 0.5f * AREA_SCALE) + mUI_CONTROL_S_001.transform.localPosition.y;

                // Keyboard input always puts the knob exactly on the ring; there is no case that
                // leaves it inside.
                mTOUCH_POSITION = new Vector3(mNEW_X_POS_BOUNDARY, mNEW_Y_POS_BOUNDARY, 0f);

                // 조이스틱의 모양을 계산된 터치 포지션으로 이동시킴
                mUI_CONTROL_S_002.transform.localPosition = mTOUCH_POSITION;

                // 터치 입력, 터치 번호, 터치 좌표, 터치 각도
                mMOVE_TOUCH_STATE = true;
                // Index 0 stands in for a finger on keyboard input.
                mMOVE_TOUCH_INDEX = 0;
                // Holds the unclamped local-space point, 100 units out, not a screen position.
                mMOVE_TOUCH_COORD = mTOUCH_VECTOR_2;
                mMOVE_TOUCH_ANGLE = RADIAN_ANGLE * Mathf.Rad2Deg;

                // 음의 값은 180 ~ 360의 값으로 변환한다
                if (mMOVE_TOUCH_ANGLE < 0.0f)
                    mMOVE_TOUCH_ANGLE += 360f;
            }
            else if (Input.GetKey(KeyCode.W) && Input.GetKey(KeyCode.D) && !Input.GetKey(KeyCode.S) && !Input.GetKey(KeyCode.A))
            {
                // W and D together: offset (100, 100) gives 45°. With a radius of 60, the knob
                // sits at about (42.4, 42.4) from the base.
                Vector2 mTOUCH_VECTOR_2 = new Vector2(mUI_CONTROL_S_001.transform.localPosition.x + 100.0f, mUI_CONTROL_S_001.transform.localPosition.y + 100.0f);
                Vector3 mTOUCH_POSITION = new Vector3(mTOUCH_VECTOR_2.x, mTOUCH_VECTOR_2.y, 0f);

                Vector3 mDELTA_POS = mTOUCH_POSITION - new Vector3(mUI_CONTROL_S_001.transform.localPosition.x, mUI_CONTROL_S_001.transform.localPosition.y, 0f);
                float RADIAN_ANGLE = Mathf.Atan2(mDELTA_POS.y, mDELTA_POS.x);

                // 조이스틱의 가장자리 부분에 원을 그림
                float mNEW_X_POS_BOUNDARY = Mathf.Cos(RADIAN_ANGLE) * (mUI_CONTROL_S_001.GetComponent<BoxCollider>().size.x * 0.5f * AREA_SCALE) + mUI_CONTROL_S_001.transform.localPosition.x;
                float mNEW_Y_POS_BOUNDARY = Mathf.Sin(RADIAN_ANGLE) * (mUI_CONTROL_S_001.GetComponent<BoxCollider>().size.x * 0.5f * AREA_SCALE) + mUI_CONTROL_S_001.transform.localPosition.y;

                mTOUCH_POSITION = new Vector3(mNEW_X_POS_BOUNDARY, mNEW_Y_POS_BOUNDARY, 0f);

                // 조이스틱의 모양을 계산된 터치 포지션으로 이동시킴
                mUI_CONTROL_S_002.transform.localPosition = mTOUCH_POSITION;

                // 터치 입력, 터치 번호, 터치 좌표, 터치 각도
                mMOVE_TOUCH_STATE = true;
                mMOVE_TOUCH_INDEX = 0;
                mMOVE_TOUCH_COORD = mTOUCH_VECTOR_2;
                mMOVE_TOUCH_ANGLE = RADIAN_ANGLE * Mathf.Rad2Deg;

                // 음의 값은 180 ~ 360의 값으로 변환한다
                if (mMOVE_TOUCH_ANGLE < 0.0f)
                    mMOVE_TOUCH_ANGLE += 360f;
            }
            else if (!Input.GetKey(KeyCode.W) && Input.GetKey(KeyCode.D) && !Input.GetKey(KeyCode.S) && !Input.GetKey(KeyCode.A))
            {
                // D alone: offset (100, 0), so the angle is 0.
                Vector2 mTOUCH_VECTOR_2 = new Vector2(mUI_CONTROL_S_001.transform.localPosition.x + 100.0f, mUI_CONTROL_S_001.transform.localPosition.y);
                Vector3 mTOUCH_POSITION = new Vector3(mTOUCH_VECTOR_2.x, mTOUCH_VECTOR_2.y, 0f);

                Vector3 mDELTA_POS = mTOUCH_POSITION - new Vector3(mUI_CONTROL_S_001.transform.localPosition.x, mUI_CONTROL_S_001.transform.localPosition.y, 0f);
                float RADIAN_ANGLE = Mathf.Atan2(mDELTA_POS.y, mDELTA_POS.x);

                // 조이스틱의 가장자리 부분에 원을 그림
                float mNEW_X_POS_BOUNDARY = Mathf.Cos(RADIAN_ANGLE) * (mUI_CONTROL_S_001.GetComponent<BoxCollider>().size.x * 0.5f * AREA_SCALE) + mUI_CONTROL_S_001.transform.localPosition.x;
                float mNEW_Y_POS_BOUNDARY = Mathf.Sin(RADIAN_ANGLE) * (mUI_CONTROL_S_001.GetComponent<BoxCollider>().size.x * 0.5f * AREA_SCALE) + mUI_CONTROL_S_001.transform.localPosition.y;

                mTOUCH_POSITION = new Vector3(mNEW_X_POS_BOUNDARY, mNEW_Y_POS_BOUNDARY, 0f);

                // 조이스틱의 모양을 계산된 터치 포지션으로 이동시킴
                mUI_CONTROL_S_002.transform.localPosition = mTOUCH_POSITION;

                // 터치 입력, 터치 번호, 터치 좌표, 터치 각도
                mMOVE_TOUCH_STATE = true;
                mMOVE_TOUCH_INDEX = 0;
                mMOVE_TOUCH_COORD = mTOUCH_VECTOR_2;
                mMOVE_TOUCH_ANGLE = RADIAN_ANGLE * Mathf.Rad2Deg;

                // 음의 값은 180 ~ 360의 값으로 변환한다
                if (mMOVE_TOUCH_ANGLE < 0.0f)
                    mMOVE_TOUCH_ANGLE += 360f;
            }
            else if (!Input.GetKey(KeyCode.W) && Input.GetKey(KeyCode.D) && Input.GetKey(KeyCode.S) && !Input.GetKey(KeyCode.A))
            {
                // D and S together: offset (100, -100). Atan2 gives -45°, which is wrapped to 315.
                Vector2 mTOUCH_VECTOR_2 = new Vector2(mUI_CONTROL_S_001.transform.localPosition.x + 100.0f, mUI_CONTROL_S_001.transform.localPosition.y - 100.0f);
                Vector3 mTOUCH_POSITION = new Vector3(mTOUCH_VECTOR_2.x, mTOUCH_VECTOR_2.y, 0f);

                Vector3 mDELTA_POS = mTOUCH_POSITION - new Vector3(mUI_CONTROL_S_001.transform.localPosition.x, mUI_CONTROL_S_001.transform.localPosition.y, 0f);
                float RADIAN_ANGLE = Mathf.Atan2(mDELTA_POS.y, mDELTA_POS.x);

                // 조이스틱의 가장자리 부분에 원을 그림
                float mNEW_X_POS_BOUNDARY = Mathf.Cos(RADIAN_ANGLE) * (mUI_CONTROL_S_001.GetComponent<BoxCollider>().size.x * 0.5f * AREA_SCALE) + mUI_CONTROL_S_001.transform.localPosition.x;
                float mNEW_Y_POS_BOUNDARY = Mathf.Sin(RADIAN_ANGLE) * (mUI_CONTROL_S_001.GetComponent<BoxCollider>().size.x * 0.5f * AREA_SCALE) + mUI_CONTROL_S_001.transform.localPosition.y;

                mTOUCH_POSITION = new Vector3(mNEW_X_POS_BOUNDARY, mNEW_Y_POS_BOUNDARY, 0f);

                // 조이스틱의 모양을 계산된 터치 포지션으로 이동시킴
                mUI_CONTROL_S_002.transform.localPosition = mTOUCH_POSITION;

                // 터치 입력, 터치 번호, 터치 좌표, 터치 각도
                mMOVE_TOUCH_STATE = true;
                mMOVE_TOUCH_INDEX = 0;
                mMOVE_TOUCH_COORD = mTOUCH_VECTOR_2;
                mMOVE_TOUCH_ANGLE = RADIAN_ANGLE * Mathf.Rad2Deg;

                // 음의 값은 180 ~ 360의 값으로 변환한다
                if (mMOVE_TOUCH_ANGLE < 0.0f)
                    mMOVE_TOUCH_ANGLE += 360f;
            }
            else if (!Input.GetKey(KeyCode.W) && !Input.GetKey(KeyCode.D) && Input.GetKey(KeyCode.S) && !Input.GetKey(KeyCode.A))
            {
                // S alone: offset (0, -100). Atan2 gives -90°, which is wrapped to 270.
                Vector2 mTOUCH_VECTOR_2 = new Vector2(mUI_CONTROL_S_001.transform.localPosition.x, mUI_CONTROL_S_001.transform.localPosition.y - 100.0f);
                Vector3 mTOUCH_POSITION = new Vector3(mTOUCH_VECTOR_2.x, mTOUCH_VECTOR_2.y, 0f);

                Vector3 mDELTA_POS = mTOUCH_POSITION - new Vector3(mUI_CONTROL_S_001.transform.localPosition.x, mUI_CONTROL_S_001.transform.localPosition.y, 0f);
                float RADIAN_ANGLE = Mathf.Atan2(mDELTA_POS.y, mDELTA_POS.x);

                // 조이스틱의 가장자리 부분에 원을 그림
                float mNEW_X_POS_BOUNDARY = Mathf.Cos(RADIAN_ANGLE) * (mUI_CONTROL_S_001.GetComponent<BoxCollider>().size.x * 0.5f * AREA_SCALE) + mUI_CONTROL_S_001.transform.localPosition.x;
                float mNEW_Y_POS_BOUNDARY = Mathf.Sin(RADIAN_ANGLE) * (mUI_CONTROL_S_001.GetComponent<BoxCollider>().size.x * 0.5f * AREA_SCALE) + mUI_CONTROL_S_001.transform.localPosition.y;

                mTOUCH_POSITION = new Vector3(mNEW_X_POS_BOUNDARY, mNEW_Y_POS_BOUNDARY, 0f);

                // 조이스틱의 모양을 계산된 터치 포지션으로 이동시킴
                mUI_CONTROL_S_002.transform.localPosition = mTOUCH_POSITION;

                // 터치 입력, 터치 번호, 터치 좌표, 터치 각도
                mMOVE_TOUCH_STATE = true;
                mMOVE_TOUCH_INDEX = 0;
                mMOVE_TOUCH_COORD = mTOUCH_VECTOR_2;
                mMOVE_TOUCH_ANGLE = RADIAN_ANGLE * Mathf.Rad2Deg;

                // 음의 값은 180 ~ 360의 값으로 변환한다
                if (mMOVE_TOUCH_ANGLE < 0.0f)
                    mMOVE_TOUCH_ANGLE += 360f;
            }
            else if (!Input.GetKey(KeyCode.W) && !Input.GetKey(KeyCode.D) && Input.GetKey(KeyCode.S) && Input.GetKey(KeyCode.A))
            {
                // S and A together: offset (-100, -100). Atan2 gives -135°, which is wrapped to
                // 225.
                Vector2 mTOUCH_VECTOR_2 = new Vector2(mUI_CONTROL_S_001.transform.localPosition.x - 100.0f, mUI_CONTROL_S_001.transform.localPosition.y - 100.0f);
                Vector3 mTOUCH_POSITION = new Vector3(mTOUCH_VECTOR_2.x, mTOUCH_VECTOR_2.y, 0f);

                Vector3 mDELTA_POS = mTOUCH_POSITION - new Vector3(mUI_CONTROL_S_001.transform.localPosition.x, mUI_CONTROL_S_001.transform.localPosition.y, 0f);
                float RADIAN_ANGLE = Mathf.Atan2(mDELTA_POS.y, mDELTA_POS.x);

                // 조이스틱의 가장자리 부분에 원을 그림
                float mNEW_X_POS_BOUNDARY = Mathf.Cos(RADIAN_ANGLE) * (mUI_CONTROL_S_001.GetComponent<BoxCollider>().size.x * 0.5f * AREA_SCALE) + mUI_CONTROL_S_001.transform.localPosition.x;
                float mNEW_Y_POS_BOUNDARY = Mathf.Sin(RADIAN_ANGLE) * (mUI_CONTROL_S_001.GetComponent<BoxCollider>().size.x * 0.5f * AREA_SCALE) + mUI_CONTROL_S_001.transform.localPosition.y;

                mTOUCH_POSITION = new Vector3(mNEW_X_POS_BOUNDARY, mNEW_Y_POS_BOUNDARY, 0f);

                // 조이스틱의 모양을 계산된 터치 포지션으로 이동시킴
                mUI_CONTROL_S_002.transform.localPosition = mTOUCH_POSITION;

                // 터치 입력, 터치 번호, 터치 좌표, 터치 각도
                mMOVE_TOUCH_STATE = true;
                mMOVE_TOUCH_INDEX = 0;
                mMOVE_TOUCH_COORD = mTOUCH_VECTOR_2;
                mMOVE_TOUCH_ANGLE = RADIAN_ANGLE * Mathf.Rad2Deg;

                // 음의 값은 180 ~ 360의 값으로 변환한다
                if (mMOVE_TOUCH_ANGLE < 0.0f)
                    mMOVE_TOUCH_ANGLE += 360f;
            }
            else if (!Input.GetKey(KeyCode.W) && !Input.GetKey(KeyCode.D) && !Input.GetKey(KeyCode.S) && Input.GetKey(KeyCode.A))
            {
                // A alone: offset (-100, 0). Atan2 gives π, so the angle is 180.
                Vector2 mTOUCH_VECTOR_2 = new Vector2(mUI_CONTROL_S_001.transform.localPosition.x - 100.0f, mUI_CONTROL_S_001.transform.localPosition.y);
                Vector3 mTOUCH_POSITION = new Vector3(mTOUCH_VECTOR_2.x, mTOUCH_VECTOR_2.y, 0f);

                Vector3 mDELTA_POS = mTOUCH_POSITION - new Vector3(mUI_CONTROL_S_001.transform.localPosition.x, mUI_CONTROL_S_001.transform.localPosition.y, 0f);
                float RADIAN_ANGLE = Mathf.Atan2(mDELTA_POS.y, mDELTA_POS.x);

                // 조이스틱의 가장자리 부분에 원을 그림
                float mNEW_X_POS_BOUNDARY = Mathf.Cos(RADIAN_ANGLE) * (mUI_CONTROL_S_001.GetComponent<BoxCollider>().size.x * 0.5f * AREA_SCALE) + mUI_CONTROL_S_001.transform.localPosition.x;
                float mNEW_Y_POS_BOUNDARY = Mathf.Sin(RADIAN_ANGLE) * (mUI_CONTROL_S_001.GetComponent<BoxCollider>().size.x * 0.5f * AREA_SCALE) + mUI_CONTROL_S_001.transform.localPosition.y;

                mTOUCH_POSITION = new Vector3(mNEW_X_POS_BOUNDARY, mNEW_Y_POS_BOUNDARY, 0f);

                // 조이스틱의 모양을 계산된 터치 포지션으로 이동시킴
                mUI_CONTROL_S_002.transform.localPosition = mTOUCH_POSITION;

                // 터치 입력, 터치 번호, 터치 좌표, 터치 각도
                mMOVE_TOUCH_STATE = true;
                mMOVE_TOUCH_INDEX = 0;
                mMOVE_TOUCH_COORD = mTOUCH_VECTOR_2;
                mMOVE_TOUCH_ANGLE = RADIAN_ANGLE * Mathf.Rad2Deg;

                // 음의 값은 180 ~ 360의 값으로 변환한다
                if (mMOVE_TOUCH_ANGLE < 0.0f)
                    mMOVE_TOUCH_ANGLE += 360f;
            }
            else if (Input.GetKey(KeyCode.W) && !Input.GetKey(KeyCode.D) && !Input.GetKey(KeyCode.S) && Input.GetKey(KeyCode.A))
            {
                // W and A together: offset (-100, 100), which gives 135.
                Vector2 mTOUCH_VECTOR_2 = new Vector2(mUI_CONTROL_S_001.transform.localPosition.x - 100.0f, mUI_CONTROL_S_001.transform.localPosition.y + 100.0f);
                Vector3 mTOUCH_POSITION = new Vector3(mTOUCH_VECTOR_2.x, mTOUCH_VECTOR_2.y, 0f);

                Vector3 mDELTA_POS = mTOUCH_POSITION - new Vector3(mUI_CONTROL_S_001.transform.localPosition.x, mUI_CONTROL_S_001.transform.localPosition.y, 0f);
                float RADIAN_ANGLE = Mathf.Atan2(mDELTA_POS.y, mDELTA_POS.x);

                // 조이스틱의 가장자리 부분에 원을 그림
                float mNEW_X_POS_BOUNDARY = Mathf.Cos(RADIAN_ANGLE) * (mUI_CONTROL_S_001.GetComponent<BoxCollider>().size.x * 0.5f * AREA_SCALE) + mUI_CONTROL_S_001.transform.localPosition.x;
                float mNEW_Y_POS_BOUNDARY = Mathf.Sin(RADIAN_ANGLE) * (mUI_CONTROL_S_001.GetComponent<BoxCollider>().size.x * 0.5f * AREA_SCALE) + mUI_CONTROL_S_001.transform.localPosition.y;

                mTOUCH_POSITION = new Vector3(mNEW_X_POS_BOUNDARY, mNEW_Y_POS_BOUNDARY, 0f);

                // 조이스틱의 모양을 계산된 터치 포지션으로 이동시킴
                mUI_CONTROL_S_002.transform.localPosition = mTOUCH_POSITION;

                // 터치 입력, 터치 번호, 터치 좌표, 터치 각도
                mMOVE_TOUCH_STATE = true;
                mMOVE_TOUCH_INDEX = 0;
                mMOVE_TOUCH_COORD = mTOUCH_VECTOR_2;
                mMOVE_TOUCH_ANGLE = RADIAN_ANGLE * Mathf.Rad2Deg;

                // 음의 값은 180 ~ 360의 값으로 변환한다
                if (mMOVE_TOUCH_ANGLE < 0.0f)
                    mMOVE_TOUCH_ANGLE += 360f;
            }
            else
            {
                // 터치 입력, 터치 번호, 터치 좌표, 터치 각도
                mMOVE_TOUCH_STATE = false;
                mMOVE_TOUCH_INDEX = 0;
                mMOVE_TOUCH_COORD = new Vector2(0f, 0f);
                mMOVE_TOUCH_ANGLE = 0.0f;
            }
        }

        // BUTTON 001
        mBUTTON_001_STATE = false;
        // Each button flag is cleared at the start of its own block, on every frame that gets past
        // the two-finger return.
        if (S01_GLOBAL_OBJECT.Instance.mPRESENT_DEVICE_STATE == 1)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                Touch mTouch = Input.GetTouch(i);

                if (TouchPhase.Began != mTouch.phase && TouchPhase.Moved != mTouch.phase && TouchPhase.Stationary != mTouch.phase)
                    continue;

                // 터치가 들어온 좌표, 월드좌표
                Vector2 mTOUCH_VECTOR_2 = Input.GetTouch(i).position;
                Vector3 mTOUCH_POSITION = mUI_CAMERA.ScreenToWorldPoint(mTOUCH_VECTOR_2);
            }
        }

        // BUTTON 002
        mBUTTON_002_STATE = false;
        if (S01_GLOBAL_OBJECT.Instance.mPRESENT_DEVICE_STATE == 1)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                Touch mTouch = Input.GetTouch(i);

                if (TouchPhase.Began != mTouch.phase && TouchPhase.Moved != mTouch.phase && TouchPhase.Stationary != mTouch.phase)
                    continue;

                // 터치가 들어온 좌표, 월드좌표
                Vector2 mTOUCH_VECTOR_2 = Input.GetTouch(i).position;
                Vector3 mTOUCH_POSITION = mUI_CAMERA.ScreenToWorldPoint(mTOUCH_VECTOR_2);
            }
        }

        // BUTTON 003
        mBUTTON_003_STATE = false;
        if (S01_GLOBAL_OBJECT.Instance.mPRESENT_DEVICE_STATE == 1)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                Touch mTouch = Input.GetTouch(i);

                if (TouchPhase.Began != mTouch.phase && TouchPhase.Moved != mTouch.phase && TouchPhase.Stationary != mTouch.phase)
                    continue;

                // 터치가 들어온 좌표, 월드좌표
                Vector2 mTOUCH_VECTOR_2 = Input.GetTouch(i).position;
                Vector3 mTOUCH_POSITION = mUI_CAMERA.ScreenToWorldPoint(mTOUCH_VECTOR_2);
            }
        }

        // BUTTON 004
        mBUTTON_004_STATE = false;
        if (S01_GLOBAL_OBJECT.Instance.mPRESENT_DEVICE_STATE == 1)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                Touch mTouch = Input.GetTouch(i);

                if (TouchPhase.Began != mTouch.phase && TouchPhase.Moved != mTouch.phase && TouchPhase.Stationary != mTouch.phase)
                    continue;

                // 터치가 들어온 좌표, 월드좌표
                Vector2 mTOUCH_VECTOR_2 = Input.GetTouch(i).position;
                Vector3 mTOUCH_POSITION = mUI_CAMERA.ScreenToWorldPoint(mTOUCH_VECTOR_2);
            }
        }

        // TOUCH 정보
        mTOUCH_INFO_NUM = 0;

        // Rebuilt from scratch every frame. Only touches still Began, Moved or Stationary are
        // listed, in Input order.
        if (S01_GLOBAL_OBJECT.Instance.mPRESENT_DEVICE_STATE == 1)
        {
            mTOUCH_INFO_NUM = 0;

            for (int i = 0; i < Input.touchCount; i++)
            {
                Touch mTouch = Input.GetTouch(i);

                if (TouchPhase.Began != mTouch.phase && TouchPhase.Moved != mTouch.phase && TouchPhase.Stationary != mTouch.phase)
                    continue;

                // Entries beyond the tenth active touch are dropped, which keeps the index inside
                // the 10-slot array.
                if (mTOUCH_INFO_NUM < 10)
                {
                    // Stores the fingerId, not the touch index, so entries can be matched against
                    // mMOVE_TOUCH_INDEX.
                    mTOUCH_INFO[mTOUCH_INFO_NUM] = Input.GetTouch(i).fingerId;
                    mTOUCH_INFO_NUM++;
                }
            }
        }
    }
}
