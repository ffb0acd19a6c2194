/*
 * Shows a floating hit number for a field action. SetActiveHudAction places the label just above
 * the owner's screen position, picks its color, start scale and start state, and activates the
 * object. Each frame Update raises it. In state 0 it also shrinks it until the scale reaches 2,
 * then in state 1 it fades the label's alpha until it reaches zero and calls Reset. Reset hides
 * the object and restores defaults so it can be reused. Call Initialize once before first use, so
 * the speeds are set and the object starts hidden.
 */
using UnityEngine;

// 필드상 엑션 타입(HIT)에대한 UI Effect.
public class HudObject : MonoBehaviour
{
	// HIT 폰트 이미지 라벨.
	public UILabel dmgLabel;
	// Status Information.
	public bool isActive{ get; private set;}
	/// <summary>
	/// Animation phase: 0 shrinks, 1 fades, and -1 is set by reset, while isActive is false and
	/// Update returns early.
	/// </summary>
	[SerializeField] private int state;
	
	/// <summary>
	/// Start scale chosen per hit in SetActiveHudAction; reset puts it back to 5 on every axis.
	/// </summary>
	[SerializeField] private Vector3 initializedScale;
	[SerializeField] private Vector3 updateScaleSize;
	[SerializeField] private Vector3 updateMovePos;
	
	[SerializeField] private float decreaseSizeSpeed;
	[SerializeField] private float decreaseSizeDelta_T;
	
	[SerializeField] private float moveUpSpeed;			// 좌표상향 변화율.
	[SerializeField] private float moveUpDelta_T;	
	
	[SerializeField] private float fadeOutSpeed;	
	[SerializeField] private float fadeOutDelta_T;
						
	// UI 폰트 컬러정보.
	[SerializeField] private Color labelCol;				
	
	
	/************************************************************************/
	/* 객체가 없데이터시 None, 상향. 완료시 페이드아웃,							*/
	/*                                                                      */
	/************************************************************************/
	#region Update.
	void Update()
	{		
		// NONE STATE???
		if(isActive == false) 
			return;

		// HUD 상향 처리.
		updateMovePos = transform.localPosition;
		// The step added to y is the running total, not a fixed amount, so the label speeds up as
		// it climbs. For example, with GLOBAL_DELTA_T of 1 at 60 fps, each frame adds 0.25 to the
		// step, so the label rises 0.25, 0.5, 0.75 units and so on.
		moveUpDelta_T += Time.deltaTime * (moveUpSpeed * UtilitySetting.GLOBAL_DELTA_T);
		updateMovePos.y += moveUpDelta_T;
		transform.localPosition = updateMovePos;
		
		// UI 상태관리.
		switch(state)
		{
			// State_0(초기화).
			case 0:
			{
				// Shrinking also accelerates. From scale 10 with speed 5, GLOBAL_DELTA_T of 1 and
				// 60 fps, the step grows by about 0.083 per frame, so the 8 units down to 2 are
				// used up after about 14 frames.
				updateScaleSize = this.transform.localScale;
				decreaseSizeDelta_T += Time.deltaTime * (decreaseSizeSpeed * UtilitySetting.GLOBAL_DELTA_T);
				// Both x and y must stay above 2. The last step can overshoot below 2 before the
				// state changes on the following frame.
				if(updateScaleSize.x > 2.0f &&  updateScaleSize.y > 2.0f)
				{
					// z is pinned to 1 while x and y shrink.
					updateScaleSize = new Vector3(transform.localScale.x - decreaseSizeDelta_T, transform.localScale.y - decreaseSizeDelta_T, 1.0f);
					this.transform.localScale = updateScaleSize;
				}
				else
				{																		
					state = 1;
				}				
			}
			break;	
			
			// State_1(페이드 아웃).
			case 1:
			{
				// Fading accumulates the same way. With speed 0.3, GLOBAL_DELTA_T of 1 and 60 fps,
				// alpha drops by 0.005, 0.010, 0.015 and so on, and reaches zero after 20 frames.
				fadeOutDelta_T += Time.deltaTime * (fadeOutSpeed * UtilitySetting.GLOBAL_DELTA_T);
				// labelCol is the working color. It is copied to the label each frame only when
				// dmgLabel exists, but the fade still runs to completion without it.
				labelCol.a -= fadeOutDelta_T;
				if(null != dmgLabel)
					dmgLabel.color = labelCol;
				if(labelCol.a <= 0.0f) 
				{
					// Reset deactivates the GameObject, so nothing more happens until
					// SetActiveHudAction runs again.
					Reset();
				}
			}			
			break;
		}
	}
	#endregion
	
	
	/************************************************************************/
	/*                                                                      */
	/************************************************************************/
	#region Initialize.
	// 초기환 함수.		
	public void Initialize()
	{
		// Initialization is just a reset: defaults restored and the object hidden.
		initialize();	
	}
	#endregion
	
	
	/************************************************************************/
	/*                                                                      */
	/************************************************************************/
	#region HUD.
	public void SetActiveHudAction(int dmg, Transform ownerTransform, int type, int isCritical)
	{	
		// NullCheck.
		if(null != dmgLabel)
		{			
			// Type 0 uses yellow or orange and type 1 uses magenta or red. For any other type, or
			// a null dmgLabel, the label, state, scale and color keep the values they already
			// hold. Critical hits and zero damage start at scale 2 in state 1, so they only rise
			// and fade. Ordinary hits start at 10 in state 0 and shrink first.
			if(type == 0)
			{
				if(isCritical == 1)
				{
					state = 1;
					initializedScale = Vector3.one * 2;		// 고정크기.
					labelCol 		 = Color.yellow;	
				}
				else
				{
					if(dmg == 0)
					{
						state = 1;
						initializedScale = Vector3.one * 2;		// 고정크기.
						labelCol 		 = Color.yellow;	
					}
					else
					{					
						state = 0;
						initializedScale = Vector3.one * 10;		// 고정크기.
						// Orange given as 0-255 channel values divided by 255.
						labelCol 		 = new Color(255.0f/255.0f, 111.0f/255.0f, 15.0f/255.0f);	
					}
				}
				
				// Damage Label Change.	
				string labelText = string.Format("{0:n0}", dmg);
				
				// Font and Alpha Update.							
				UtilitySetting.SET_LABEL(dmgLabel, labelText, labelCol);				
			}
			else if(type == 1)
			{
				// 고정 상태.
				if(isCritical == 1)
				{
					state = 1;
					initializedScale = Vector3.one * 2;		// 고정크기.
					labelCol 		 = Color.magenta;	
				}
				else
				{	
					// 미스 상태.
					if(dmg == 0)
					{
						state = 1;
						initializedScale = Vector3.one * 2;		// 고정크기.
						labelCol 		 = Color.magenta;	
					}
					else
					{					
						state = 0;
						initializedScale = Vector3.one * 10;		// 고정크기.					
						labelCol 		 = Color.red;	
					}
				}
				
				// Damage Label Change.	
				string labelText = string.Format("{0:n0}", dmg);
				
				// Font and Alpha Update.							
				UtilitySetting.SET_LABEL(dmgLabel, labelText, labelCol);
			}
		}
		
		// Common.
		isActive = true;
		// Zero every accumulator so a reused object begins its rise, shrink and fade from rest.
		updateScaleSize = initializedScale;
		decreaseSizeDelta_T = 0.0f;
		fadeOutDelta_T = 0.0f;
		moveUpDelta_T = 0.0f;

		// NGUI UI Coordinate.
		updateMovePos = ownerTransform.localPosition;
		// Get2DUIPos maps the owner's world position into the UI layer. The result is flattened to
		// z 0 and lifted 0.3 so the number sits above the owner.
		Vector3 ob_UI_Pos = UtilitySetting.Get2DUIPos(ownerTransform.position);
		ob_UI_Pos.z = 0.0f;
		transform.position = new Vector3(ob_UI_Pos.x, ob_UI_Pos.y + 0.3f, 0.0f);
		
		// Effect Size registration.
		transform.localScale = initializedScale;		
		
		// Active.
		setActivate(true);
	}	
	#endregion
	
	
	
	/************************************************************************/
	/*                                                                      */
	/************************************************************************/
	#region Reset.
	public void Reset()
	{
		reset();
	}
	#endregion
	
	
	
	/************************************************************************/
	/*                                                                      */
	/************************************************************************/
	#region 초기화.
	void initialize()
	{
		reset();		
	}
	#endregion
	
	
	
	/************************************************************************/
	/*                                                                      */
	/************************************************************************/
	#region Activate.
	void setActivate(bool isActivate)
	{
		// Visibility goes through UtilitySetting.SET_ACTIVE_GAMEOBJECT rather than calling
		// SetActive directly.
		UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActivate, gameObject);
	}
	#endregion
	
	
	
	/************************************************************************/
	/*                                                                      */
	/************************************************************************/
	#region Reset.		
	void reset()
	{
		// isActive is cleared first so Update stops acting. moveUpDelta_T is not cleared here; it
		// is zeroed on the next activation instead.
		isActive = false;
		state = -1;
		
		initializedScale = Vector3.one * 5.0f;
		updateScaleSize = Vector3.one;
		
		// The speeds are rewritten on every reset, so Inspector values are replaced after the
		// first Initialize or Reset.
		decreaseSizeSpeed = 5.0f;				// 축소 관련 변수.
		decreaseSizeDelta_T = 0.0f;			
		
		fadeOutSpeed = 0.3f;
		fadeOutDelta_T = 0.0f;
		
		moveUpSpeed = 15.0f;				// 상향 변화율.
		
		// Local 초기화.
		transform.localPosition = Vector3.zero;
		transform.localScale = Vector3.one;				
		
		// Deactive
		setActivate(false);
	}	
	#endregion
}
