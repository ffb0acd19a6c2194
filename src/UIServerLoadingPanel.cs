/*
 * Shows or hides a loading panel whose arrow sprite spins each frame while it is active;
 * Initialize puts the arrow back to its identity rotation and blanks the label.
 */
using UnityEngine;

public class UIServerLoadingPanel : MonoBehaviour {

	public UISprite ArrowSpr;
	public UILabel	LoadingLabel;

	float deltaT;
	float rotateSpeed;
	float delayT;
	
	void Update() {
		if ( null != ArrowSpr ) {
			delayT += Time.deltaTime * UtilitySetting.GLOBAL_DELTA_T;
			// Turns the arrow a fixed 50 degrees about the z axis on every frame, so the spin
			// speed depends on the frame rate.
			ArrowSpr.transform.Rotate( Vector3.forward, 50.0f );
		}
	}

	public void Initialize() { reset(); }

	public void ActiveInitiateLoading(bool isActive)
	{		
		UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, this.gameObject);
	}

	public bool GetActiveLoading()
	{
		// Reads activeSelf, so the panel counts as active even when a parent object is hidden.
		return this.gameObject.activeSelf;
	}

	void resetArrowRot() {
		if ( null != ArrowSpr )
			ArrowSpr.transform.localRotation = Quaternion.identity;
	}

	void setLoadingLabel( string message ) {
		if ( null != LoadingLabel ) {
			UtilitySetting.SET_LABEL(LoadingLabel, message, Color.white);
		}
	}

	void reset() {
		deltaT = 0.0f;
		rotateSpeed = 20.0f;
		delayT = 0.0f;

		resetArrowRot();

		setLoadingLabel(string.Empty);
	}
}
