/*
 * While enabled, listens for the MSG_DIR_SKILL broadcast and makes both the enabled flag and the
 * GameObject active state of TRFastRunColor follow InGameManager's mFAST_RUN_STATE.
 */
using UnityEngine;

public class ButtonBlink : MonoBehaviour
{
	public TweenColor TwColor;
	public TweenColor TwFastRunColor;
	public TweenRotation TRFastRunColor;
	public TweenRotation TRRestore;

	void OnEnable()
	{
		// OnDisable removes this listener again, so a disabled button gets no callbacks.
		BroadCastMessenger.AddListener((int)eMsgType.MSG_DIR_SKILL,DirSkill);
	}

	void OnDisable()
	{
		BroadCastMessenger.RemoveListener((int)eMsgType.MSG_DIR_SKILL,DirSkill);
	}

	public void DirSkill()
	{
		if(null == TRFastRunColor)
		{
			return;
		}

		TRFastRunColor.enabled = InGameManager.Instance.mFAST_RUN_STATE;
		TRFastRunColor.gameObject.SetActive(InGameManager.Instance.mFAST_RUN_STATE);
	}

	public void RestoreButton()
	{
	}
}
