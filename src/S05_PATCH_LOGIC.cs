/*
 * Runs a timed sequence and then loads M02_LOGIN. A black background texture fades from opaque to
 * clear, the scene holds for just over 2 seconds, and then the texture fades back to opaque.
 * mLOGIC_STEP_VALUE moves from 1 to 2 when the fade-in ends and from 2 to 3 when the fade-out
 * starts. Update advances the step only while neither fade is running.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class S05_PATCH_LOGIC : MonoBehaviour
{
	private S01_GLOBAL_OBJECT mGLOBAL;

	private bool mFADE_EFFCET_1_STATE = false;
	private float mFADE_EFFCET_1_TIME = 0.0f;

	private bool mFADE_EFFCET_2_STATE = false;
	private float mFADE_EFFCET_2_TIME = 0.0f;

	private int mLOGIC_STEP_VALUE = 0;
	private float mLOGIC_STEP_TIME = 0.0f;

	private GameObject mUI_BACKGROUND_T_000;

	void Awake()
	{
		mGLOBAL = S01_GLOBAL_OBJECT.Instance;

		// Stops the device screen from dimming or sleeping while this scene runs.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	void Start()
	{
		mGLOBAL.mPRESENT_SCENE_NUMBER = MY_GLOBAL.SCENE_TYPE.M01_PATCH;

		mFADE_EFFCET_1_STATE = true;
		mFADE_EFFCET_1_TIME = 0.0f;
		
		mFADE_EFFCET_2_STATE = false;
		mFADE_EFFCET_2_TIME = 0.0f;

		mLOGIC_STEP_VALUE = 1;
		mLOGIC_STEP_TIME = 0.0f;
		
		mUI_BACKGROUND_T_000 = GameObject.Find("UI_BACKGROUND_T_000");
	}

	void Update()
	{
		PROCESS_FOR_FADE_IN();
		PROCESS_FOR_FADE_OUT();

		if (mFADE_EFFCET_1_STATE == true || mFADE_EFFCET_2_STATE == true)
		{

		}
		else
		{
			if (mLOGIC_STEP_VALUE == 2)
			{
				mLOGIC_STEP_TIME += Time.deltaTime;
				
				if (mLOGIC_STEP_TIME > 2.0f)
				{
					mUI_BACKGROUND_T_000.SetActive(true);
					
					mFADE_EFFCET_2_STATE = true;
					mFADE_EFFCET_2_TIME = 0.0f;
					
					mLOGIC_STEP_VALUE = 3;
					mLOGIC_STEP_TIME = 0.0f;
				}
				
			}
		}
	}

	private void PROCESS_FOR_FADE_IN()
	{
		if (mFADE_EFFCET_1_STATE == false)
		{
			return;
		}

		mFADE_EFFCET_1_TIME += Time.deltaTime;
		
		// Alpha falls by 765 per second and reaches 0 after about a third of a second; at 0.1 s it
		// is 255 - 76 = 179.
		int tRESULT = 255 - (int)(mFADE_EFFCET_1_TIME * 255 * 3.0f);
		
		if (tRESULT < 0)
		{
			tRESULT = 0;
		}
		
		mUI_BACKGROUND_T_000.GetComponent<UITexture>().color = new Color32(0, 0, 0, (byte)tRESULT);
		
		if (tRESULT == 0)
		{
			mUI_BACKGROUND_T_000.SetActive(false);
			
			mFADE_EFFCET_1_STATE = false;
			mFADE_EFFCET_1_TIME = 0.0f;
			
			mLOGIC_STEP_VALUE = 2;
			mLOGIC_STEP_TIME = 0.0f;
		}
	}

	private void PROCESS_FOR_FADE_OUT()
	{
		if (mFADE_EFFCET_2_STATE == false)
		{
			return;
		}

		mFADE_EFFCET_2_TIME += Time.deltaTime;
		
		int tRESULT = 255 - (int)(mFADE_EFFCET_2_TIME * 255 * 3.0f);
		
		if (tRESULT < 0)
		{
			tRESULT = 0;
		}
		
		// Inverting the value makes alpha rise from 0 to 255 over the same third of a second.
		mUI_BACKGROUND_T_000.GetComponent<UITexture>().color = new Color32(0, 0, 0, (byte)(255 - tRESULT));
		
		if (tRESULT == 0)
		{
			if (mLOGIC_STEP_VALUE == 3)
			{
				SceneManager.LoadScene("M02_LOGIN");
			}
			else
			{

			}
		}
	}
}
