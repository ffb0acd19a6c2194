/*
 * Runs the loading scene that leads into M07_GAME_PLAY. Awake stops music and unloads bundles held
 * by the global object. Start resets the object index, unique number and avatar name, and picks a
 * random background and description. Update waits until the bundle download finishes, or skips the
 * wait outside asset-bundle mode. After a one-third-second fade-in, the game scene loads
 * asynchronously with activation held back, and the end of the fade-out allows activation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System;

public class S10_LOADING_LOGIC : MonoBehaviour
{
	private bool mFADE_EFFCET_1_STATE = false;
	private float mFADE_EFFCET_1_TIME = 0.0f;

	private bool mFADE_EFFCET_2_STATE = false;
	private float mFADE_EFFCET_2_TIME = 0.0f;

	private int mLOGIC_STEP_VALUE = 0;
	private AsyncOperation mASYNC_OPERATION;

	private GameObject mBG_T_000;
	private GameObject mUI_LOAD_INFO_ROOT;

	public UITexture Bg;
	public Texture[] BgTextures;

	public UILabel LoadingLabel;
	private string[] ladingDescStr;

	// 다운로드 완료
	private bool IsNeedBundleLoad = false;

	void Awake()
	{
		S01_GLOBAL_OBJECT.Instance.STOP_BGM_SOUND();
		S01_GLOBAL_OBJECT.Instance.mAUTO_MOVE_DEST_ZONE_NUMBER -= 100;

		AssetMonsterBundleUnLoad();

		ladingDescStr = new string[5];
		ladingDescStr[0] = " 상대하기 쉬워 보이는 상대를 마주친다면 선공을 하시오. ";
		ladingDescStr[1] = " 성능이 좀 더 좋은 장비는 상점에서 구매 하시오. ";
		ladingDescStr[2] = " 낚시를 하여 일확 천금을 노리시오. ";
		ladingDescStr[3] = " 상대하기 어려운 상대를 마주친다면 주저하지 말고 도망가시오. ";
		ladingDescStr[4] = " 뜻이 맞는 호걸들을 모아 세력을 규합하시오. ";
		
		
	}

	// Use this for initialization
	void Start()
	{
		S01_GLOBAL_OBJECT.Instance.mPRESENT_SCENE_NUMBER = MY_GLOBAL.SCENE_TYPE.M06_LOADING;
		S01_GLOBAL_OBJECT.Instance.mMY_OBJECT_INDEX = 0;
		S01_GLOBAL_OBJECT.Instance.mMY_UNIQUE_NUMEBR = 0;
		S01_GLOBAL_OBJECT.Instance.mG_OBJECT_FOR_AVATAR.mAvatarName = string.Empty;

		mFADE_EFFCET_1_STATE = true;
		mFADE_EFFCET_1_TIME = 0.0f;

		mFADE_EFFCET_2_STATE = false;
		mFADE_EFFCET_2_TIME = 0.0f;

		mLOGIC_STEP_VALUE = 1;

		mBG_T_000 = GameObject.Find("BG_T_000");
		mUI_LOAD_INFO_ROOT = GameObject.Find("UI_LOAD_INFO_ROOT");

		#region 메모리 최적화

		// Frees assets no longer referenced and forces a full collection, after the bundle unloads
		// done in Awake.
		Resources.UnloadUnusedAssets();
		GC.Collect();
		GC.WaitForPendingFinalizers();
		#endregion

		setBG();
		setDesc();

		if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
		{
			StartCoroutine(NeedBundleLoad());
		}
		else
		{
			IsNeedBundleLoad = true;
		}
	}

    IEnumerator NeedBundleLoad()
    {
		// IsNeedBundleLoad is set only after the download coroutine completes, which keeps Update
		// idle until then.
		yield return StartCoroutine(AssetBundleManager.Instance.LoadFromCacheOrZoneNeedBundleDownLoad());
		IsNeedBundleLoad = true;
	}

    private void setBG()
	{
		// The integer overload excludes the upper bound, so the index stays within the array. The
		// chosen texture is also stored on the global object even when Bg is unset.
		int nValue = UnityEngine.Random.RandomRange(0, BgTextures.Length);

		if(null != Bg) Bg.mainTexture = BgTextures[nValue];

		S01_GLOBAL_OBJECT.Instance.loadingTexture = BgTextures[nValue];
	}

	private void setDesc()
	{
		int nValue = UnityEngine.Random.RandomRange(0, ladingDescStr.Length);

		if(null != LoadingLabel) LoadingLabel.text = ladingDescStr[nValue];
	}

	// Update is called once per frame
	void Update()
	{
		if (!IsNeedBundleLoad) return;

		PROCESS_FOR_FADE_IN();
		PROCESS_FOR_FADE_OUT();

		if (mFADE_EFFCET_1_STATE == true || mFADE_EFFCET_2_STATE == true)
		{

		}
		else
		{
			if (mLOGIC_STEP_VALUE == 2)
			{
				// Advancing to 3 before starting the coroutine keeps it from being started again
				// on later frames.
				mLOGIC_STEP_VALUE = 3;

				StartCoroutine(AsyncLoadScene("M07_GAME_PLAY"));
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
		
		int tRESULT = 255 - (int)(mFADE_EFFCET_1_TIME * 255 * 3.0f);
		
		if (tRESULT < 0)
		{
			tRESULT = 0;
		}
		
		mBG_T_000.GetComponent<UITexture>().color = new Color32(0, 0, 0, (byte)tRESULT);
		
		if (tRESULT == 0)
		{
			mBG_T_000.SetActive(false);

			mFADE_EFFCET_1_STATE = false;
			mFADE_EFFCET_1_TIME = 0.0f;

			mLOGIC_STEP_VALUE = 2;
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

		mBG_T_000.GetComponent<UITexture>().color = new Color32(0, 0, 0, (byte)(255 - tRESULT));
		
		if (tRESULT == 0)
		{
			// Once the screen is fully black, allowing activation lets the load finish and the
			// loaded scene replace this one.
			mASYNC_OPERATION.allowSceneActivation = true;
		}
	}

	public IEnumerator AsyncLoadScene(string tSceneName)
	{
		mASYNC_OPERATION = SceneManager.LoadSceneAsync(tSceneName);
		// With activation disabled, Unity holds progress at 0.9 until activation is allowed;
		// adding 0.1 makes the slider read full at that point.
		mASYNC_OPERATION.allowSceneActivation = false;
		
		while (!mASYNC_OPERATION.isDone)
		{
			mUI_LOAD_INFO_ROOT.GetComponent<UISlider>().value = mASYNC_OPERATION.progress + 0.1f;
			
			if (mASYNC_OPERATION.progress < 0.9f)
			{
				yield return null;
				continue;
			}

			// After a one-second pause the black background is shown and the fade-out starts. Its
			// completion in PROCESS_FOR_FADE_OUT is what lets isDone become true and end this
			// loop.
			yield return new WaitForSeconds(1.0f);

			mLOGIC_STEP_VALUE = 3;

			mBG_T_000.SetActive(true);
			
			mFADE_EFFCET_2_STATE = true;
			mFADE_EFFCET_2_TIME = 0.0f;
		}
	}

	private void AssetBundleLoad()
    {
	}

	/// <summary>
	/// Each array is scanned from the start and stops at its first null entry. Unload(false)
	/// releases the bundle but leaves assets already loaded from it in memory.
	/// </summary>
	private void AssetMonsterBundleUnLoad()
    {
		int i = 0;
		for (i = 0; i < S01_GLOBAL_OBJECT.Instance.AssetBundleMonsters.Length; i++)
		{
			if (null == S01_GLOBAL_OBJECT.Instance.AssetBundleMonsters[i]) break;

			S01_GLOBAL_OBJECT.Instance.AssetBundleMonsters[i].Unload(false);
		}

		for (i = 0; i < S01_GLOBAL_OBJECT.Instance.AssetBundleNpcs.Length; i++)
		{
			if (null == S01_GLOBAL_OBJECT.Instance.AssetBundleNpcs[i]) break;

			S01_GLOBAL_OBJECT.Instance.AssetBundleNpcs[i].Unload(false);
		}

		if (null != S01_GLOBAL_OBJECT.Instance.AssetBundleZone)
		{
			S01_GLOBAL_OBJECT.Instance.AssetBundleZone.Unload(false);
		}
	}

}
