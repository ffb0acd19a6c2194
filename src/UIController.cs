/*
 * Acts as the scene's central UI hub. Awake publishes the component through the static Instance,
 * builds the registry of scene screens and loads the server-loading panel hidden. Popups are
 * created lazily under PopupRoot on first use and cached until ClearPopup destroys them; the two
 * community popup type properties record which kind is showing, with -1 meaning none. Scene
 * screens are registered in a dictionary keyed by small integers, looked up by key or by a
 * substring of their GameObject name, and activated, deactivated, removed or cleared through those
 * keys. Prefabs come from an asset bundle when AssetBundleManager reports bundle mode, otherwise
 * from Resources.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class UIController : MonoBehaviour 
{
    #region UIController Instance

    /// <summary>
    /// Set in Awake with no guard, so the last UIController to wake replaces any earlier one.
    /// </summary>
    public static UIController Instance;

    private void Awake()
    {
        Instance = this;
        initialize();
    }
    #endregion

    #region local Variabe
    /// <summary>
    /// Keys are meant to run 0..Count-1; ClearCurrentSceneActivateUIObjLists indexes by position
    /// and relies on that.
    /// </summary>
    private Dictionary<int, UIObj> activatedUILists;
    #endregion

    #region private Properties

    #endregion

    #region public Properties
    public UIPopUpCommonMsg PopUpCommonMsg;
    /// <summary>
    /// Filled by loadDeadPopup when null and set back to null by ClearPopup.
    /// </summary>
    public UIDeadPopup deadPopup;

    /// <summary>
    /// Parent for both lazily created popups.
    /// </summary>
    public Transform PopupRoot;
    /// <summary>
    /// Parent for the server-loading panel created during Awake.
    /// </summary>
    public Transform ServerLoadingRoot;
    public Transform MonsterUIInfo;
    public Transform ActorHudRoot;
    #endregion

    #region private Variable
    /// <summary>
    /// Stays null if the loading prefab could not be created; the loading-sequence methods then do
    /// nothing or report false.
    /// </summary>
    private UIServerLoadingPanel uiserverLoading;
    /// <summary>
    /// Shared by the QA, community, outlaw and buy-confirm openers: each of them reuses this one
    /// instance.
    /// </summary>
    private UIPopUpCommon popup;
    #endregion

    #region public Variable
    /// <summary>
    /// -1 while no community request popup is active; set by SetActiveCommunityRequestPopup and
    /// reset to -1 by every other opener and by ClearPopup.
    /// </summary>
    public int CurrActiveCommunityRequestPopupType { get; private set; }
    /// <summary>
    /// -1 while no response-style popup is active; set by SetActiveQAPopup and
    /// SetActiveCommunityResponsePopup, reset by the other openers and by ClearPopup.
    /// </summary>
    public int CurrActiveCommunityResponsePopupType { get; private set; }    
    #endregion

    #region private Method

    #endregion

    #region public Method
    /// <summary>
    /// Shows a QA popup; its type is recorded as a response type, so IsActiveCommunityResponsePopup
    /// reports true afterwards.
    /// </summary>
    public void SetActiveQAPopup(int type, Action onConFirmCallback, Action onCancelCallback)
    {
        loadPopupObj();
        if (null != popup)
        {
            CurrActiveCommunityRequestPopupType = -1;
            CurrActiveCommunityResponsePopupType = type;
            popup.SetActiveQAPopup(type, onConFirmCallback, onCancelCallback);
        }
    }

    /// <summary>
    /// Records the type as the active request and clears the response type, so at most one of the
    /// two properties differs from -1.
    /// </summary>
    public void SetActiveCommunityRequestPopup(int type, string targetAvatarName, Action onConfirmCallback, Action onCancelCallback)
    {
        loadPopupObj();
        if (null != popup)
        {
            CurrActiveCommunityRequestPopupType = type;
            CurrActiveCommunityResponsePopupType = -1;            
            popup.SetActiveCommunityRequestPopup(type, targetAvatarName, onConfirmCallback, onCancelCallback);
        }
    }

    public void SetActiveCommunityResponsePopup(int type, string requesterAvatarName, Action onConfirmCallback, Action onCancelCallback)
    {
        loadPopupObj();
        if (null != popup)
        {
            CurrActiveCommunityRequestPopupType = -1;
            CurrActiveCommunityResponsePopupType = type;
            popup.SetActiveCommunityResponsePopup(type, requesterAvatarName, onConfirmCallback, onCancelCallback);
        }
    }

    /// <summary>
    /// True only while the popup object exists and a request type is recorded; after ClearPopup
    /// both checks fail.
    /// </summary>
    public bool IsActiveCommunityRequestPopup()
    {
        if(null == popup)
        {
            return false;
        }

        if(-1 != CurrActiveCommunityRequestPopupType)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Mirrors IsActiveCommunityRequestPopup for the response type, which SetActiveQAPopup also
    /// sets.
    /// </summary>
    public bool IsActiveCommunityResponsePopup()
    {
        if (null == popup)
        {
            return false;
        }

        if (-1 != CurrActiveCommunityResponsePopupType)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Shows the outlaw popup and clears both community types, so neither IsActive check reports
    /// true while it is up.
    /// </summary>
    public void OutLawPopupOpen( int type, Action onConfirmCallback, Action onCancelCallback)
    {
        loadPopupObj();
        if (null != popup)
        {
            CurrActiveCommunityRequestPopupType = -1;
            CurrActiveCommunityResponsePopupType = -1;
            popup.SetActiveOutLawPopup(type, onConfirmCallback, onCancelCallback);
        }
    }

    /// <summary>
    /// Builds the death popup if needed, deactivates every registered scene screen, then fills the
    /// popup with the penalty, outlaw state and lost items.
    /// </summary>
    public void DeadPopupOpen(int mExperiencePenalty, int outlawState, List<ITEM_FACTOR> loseItems, int count)
    {
        loadDeadPopup();

        // Runs before the null check, so scene screens are closed even when the dead popup could
        // not be set up.
        closeAllUI();
        
        if (null != deadPopup)
        {
            CurrActiveCommunityRequestPopupType = -1;
            CurrActiveCommunityResponsePopupType = -1;
            deadPopup.SetActiveDeadCommonPopup(mExperiencePenalty, outlawState, loseItems, count);
        }
    }

    public void OnBuyConfirmPopup(string titleStr, string contentStr, string bottomStr, Action onConfirmCallback, Action onCancelCallback)
    {
        loadPopupObj();
        if (null != popup)
        {
            CurrActiveCommunityRequestPopupType = -1;
            CurrActiveCommunityResponsePopupType = -1;
            popup.SetActiveConfrimPopup(titleStr, contentStr, bottomStr, onConfirmCallback, onCancelCallback);
        }
    }
    
    /// <summary>
    /// Destroys both cached popups and nulls the fields, so the next opener loads fresh prefabs;
    /// the type properties return to -1 only when a popup existed.
    /// </summary>
    public void ClearPopup()
    {
        if(null != popup)
        {
            CurrActiveCommunityRequestPopupType = -1;
            CurrActiveCommunityResponsePopupType = -1;
            Destroy(popup.gameObject);
            popup = null;
        }

        if(null != deadPopup)
        {
            CurrActiveCommunityRequestPopupType = -1;
            CurrActiveCommunityResponsePopupType = -1;
            Destroy(deadPopup.gameObject);
            deadPopup = null;
        }
    }

    public void SetDmgLabel()
    {
        
    }

    /// <summary>
    /// Does nothing when the loading panel failed to load during Awake.
    /// </summary>
    public void SetActiveServerLoadingSequence(bool isActive)
    {
        if (null != uiserverLoading)
        {
            uiserverLoading.ActiveInitiateLoading(isActive);
        }
    }

    public bool IsActiveSetActiveServerLoadingSequence()
    {
        if(null == uiserverLoading)
        {
            return false;
        }

        return uiserverLoading.GetActiveLoading();
    }

    /// <summary>
    /// Toggles this controller's own GameObject; the early return skips SetActive when the state
    /// already matches.
    /// </summary>
    public void SetActiveLocalUIRoot(bool isActive)
    {
        if (gameObject.activeSelf == isActive)
        {
            return;
        }

        gameObject.SetActive(isActive);
    }
    #endregion Method
    #region Method

    /// <summary>
    /// Activates the screen stored under key index. Only a null dictionary is guarded; a key it
    /// does not hold makes the indexer throw KeyNotFoundException, so callers must pass keys that
    /// were added.
    /// </summary>
    public void ActiveSceneUI(int index)
    {
        if (!isValidActivatedUIList())
        {
            return;
        }

        if (null != activatedUILists[index])
        {
            activatedUILists[index].ActivateUI();
        }
    }

    /// <summary>
    /// Deactivates the entry at key prevIndex - 1, e.g. prevIndex 3 deactivates key 2; as in
    /// ActiveSceneUI that key must be present.
    /// </summary>
    public void DeActiveSceneUI(int prevIndex)
    {
        if (!isValidActivatedUIList())
        {
            return;
        }

        if (null != activatedUILists[prevIndex - 1])
        {
            activatedUILists[prevIndex - 1].DeActivateUI();
        }
    }

    /// <summary>
    /// Coroutine form of AddCurrentSceneUIPrefabs: waits for the end of the current frame before
    /// validating and registering, and again after; it must be run with StartCoroutine to do
    /// anything.
    /// </summary>
    public IEnumerator AddCurrentSceneUIPrefabsCo(UIObj uiobj)
    {
        yield return new WaitForEndOfFrame();
        if (!isValidObj(uiobj))
        {
            yield break;
        }

        if (!isValidActivatedUIList())
        {
            yield break;
        }

        // The next key is the lowest unused one, e.g. with keys 0,1,2 the new screen gets 3. After a
        // Remove leaves a gap, the new screen takes the gap's key.
        activatedUILists.Add(getFreeKey(), uiobj);

        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Registers a screen immediately under the lowest free key; a null UIObj or one without
    /// CurrSceneUIObj is ignored. The same UIObj added twice ends up under two keys.
    /// </summary>
    public void AddCurrentSceneUIPrefabs(UIObj uiobj)
    {
        if (!isValidObj(uiobj))
        {
            return;
        }

        if(!isValidActivatedUIList())
        {
            return;
        }

        activatedUILists.Add(getFreeKey(), uiobj);
    }

    /// <summary>
    /// Finds the first registered screen whose name contains name and asks it to step back within
    /// its contents.
    /// </summary>
    public void ContentsBackBtn(UtilitySetting.E_SCENE_TYPE sceneType, string name, int index)
    {
        UIObj find = FindCurrentSceneActivatUIObjByName(sceneType, name);
        if (!isValidObj(find))
        {
            return;
        }

        find.BackActiveUIObjContents();
    }


    /// <returns>Non Exist Return -1</returns>
    public int FindCurrentSceneActivateUIObjIndexByName(UtilitySetting.E_SCENE_TYPE sceneType, string name)
    {
        // A null or empty name, or a missing dictionary, yields -1 before any search.
        if (!isValidActivatedUIListName(name))
        {
            return -1;
        }

        int index = -1;
        // Substring match on the GameObject name: the first entry enumerated whose name contains
        // name wins, e.g. Friend matches both UIFriend and UIFriendList, so the key returned
        // depends on dictionary enumeration order.
        foreach(var t in activatedUILists)
        {
            if (t.Value.CurrSceneUIObj.name.Contains(name))
            {
                index = t.Key;
                break;
            }
        }

        // A found key always passes the check.
        if (!isValidActivatedUIListIndex(index))
        {
            return -1;
        }

        return index;
    }


    /// <summary>
    /// Returns the UIObj component fetched with GetComponent from the entry's CurrSceneUIObj, or
    /// null for a negative or unheld key.
    /// </summary>
    public UIObj FindCurrentSceneActivateUIObjByIndex(UtilitySetting.E_SCENE_TYPE sceneType, int index)
    {
        if (!isValidActivatedUIListIndex(index))
        {
            return null;
        }

        return activatedUILists[index].CurrSceneUIObj.GetComponent<UIObj>();
    }

    /// <summary>
    /// Same name search as FindCurrentSceneActivateUIObjIndexByName; a miss leaves index at -1,
    /// which FindCurrentSceneActivateUIObjByIndex turns into null.
    /// </summary>
    public UIObj FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE sceneType, string name)
    {
        if (!isValidActivatedUIListName(name))
        {
            return null;
        }

        int index = -1;
        foreach (var t in activatedUILists)
        {
            if (t.Value.CurrSceneUIObj.name.Contains(name))
            {
                index = t.Key;
                break;
            }
        }      

        return FindCurrentSceneActivateUIObjByIndex(sceneType, index);
    }

    /// <summary>
    /// Returns index + 1 only when it passes the same check, i.e. the list holds that key.
    /// </summary>
    public int FindCurrentSceneActivatNextUIObjIndexByIndex(int index)
    {
        int nextIndex = -1;
        if (!isValidActivatedUIListIndex(index))
        {
            return -1;
        }

        // For example, keys 0, 1 and 3 with index 1 give nextIndex 2, which is not held, so -1 is
        // returned even though key 3 exists.
        nextIndex = index + 1;

        if (!isValidActivatedUIListIndex(nextIndex))
        {
            return -1;
        }

        return nextIndex;
    }

    /// <summary>
    /// Combines the name search with the next-key rule: finds the matching key, then returns key +
    /// 1 only if that key is held too.
    /// </summary>
    public int FindCurrentSceneActivatNextUIObjIndexByName(string name)
    {
        int nextIndex = -1;
        if (!isValidActivatedUIListName(name))
        {
            return -1;
        }

        int index = -1;
        foreach (var t in activatedUILists)
        {
            if (t.Value.CurrSceneUIObj.name.Contains(name))
            {
                index = t.Key;
                break;
            }
        }

        if (!isValidActivatedUIListIndex(index))
        {
            return -1;
        }

        nextIndex = index + 1;

        if (!isValidActivatedUIListIndex(nextIndex))
        {
            return -1;
        }

        return nextIndex;
    }

    /// <summary>
    /// Removing leaves a gap in the keys; later AddCurrentSceneUIPrefabs calls fill the lowest free
    /// key.
    /// </summary>
    public void RemoveCurrentSceneActivateUIObjByIndex(int index)
    {
        if(!isValidActivatedUIListIndex(index))
        {
            return;
        }

        // Only drops the registry entry; the screen's GameObject is neither deactivated nor
        // destroyed here.
        activatedUILists.Remove(index);
    }

    /// <summary>
    /// Removes the first entry whose name contains name; nothing happens when no name matches.
    /// </summary>
    public void RemoveCurrentSceneActivateUIObjByName(string name)
    {
        if(!isValidActivatedUIListName(name))
        {
            return;
        }

        int index = -1;
        foreach (var t in activatedUILists)
        {
            if (t.Value.CurrSceneUIObj.name.Contains(name))
            {
                index = t.Key;
                break;
            }
        }

        if (!isValidActivatedUIListIndex(index))
        {
            return;
        }

        RemoveCurrentSceneActivateUIObjByIndex(index);
    }

    /// <summary>
    /// Walks this controller's children from child position Count down to 0, destroying each walked
    /// child except those whose name contains CAMERA, then empties the registry. Child positions,
    /// not dictionary keys, drive the loop, so how many children are walked follows the registry
    /// size.
    /// </summary>
    public void ClearCurrentSceneActivateUIObjLists()
    {
        if(!isValidActivatedUIList())
        {
            return;
        }

        for(int i = activatedUILists.Count; i >= 0; --i)
        {
            GameObject go = transform.GetChild(i).gameObject;
            if (go.name.Contains("CAMERA"))
            {
                continue;
            }

            // DestroyImmediate removes the child at once, so the loop walks from the last
            // position down to keep earlier positions stable.
            DestroyImmediate(go);
        }

        // Clearing lets getFreeKey start again from 0.
        activatedUILists.Clear();
    }

    #endregion Method

    #region Initialize Method
    /// <summary>
    /// Called from Awake: the registry must exist before any add or lookup, since every method
    /// treats a null dictionary as invalid and returns early.
    /// </summary>
    private void initialize()
    {
        activatedUILists = new Dictionary<int, UIObj>();

        CurrActiveCommunityRequestPopupType    = -1;
        CurrActiveCommunityResponsePopupType    = -1;

        // Loaded last; AssetBundleManager.Instance must already be available when this Awake runs.
        loadServerLoadingPanel();
    }



    #endregion

    #region Validation Variable
    /// <summary>
    /// Shared gate for every name-based lookup: false for a missing dictionary or a null or empty
    /// name.
    /// </summary>
    private bool isValidActivatedUIListName(string findName)
    {
        if (!isValidActivatedUIList())
        {
            return false;
        }

        if (string.IsNullOrEmpty(findName))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Allows only a key the list holds.
    /// </summary>
    private bool isValidActivatedUIListIndex(int findIndex)
    {
        if (!isValidActivatedUIList())
        {
            return false;
        }

        if(findIndex < 0)
        {
            return false;
        }

        if(!activatedUILists.ContainsKey(findIndex))
        {
            return false;
        }

        return true;
    }

    // The lowest key not in use.
    private int getFreeKey()
    {
        // Probes 0, 1, 2 and so on until a key is missing; an empty dictionary gives 0, and keys
        // 0, 1, 3 give 2. The cost grows with the number of held keys.
        int key = 0;
        while (activatedUILists.ContainsKey(key))
        {
            ++key;
        }
        return key;
    }

    private bool isValidActivatedUIList()
    {
        if (null == activatedUILists)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// A screen must have CurrSceneUIObj set, because every name search reads CurrSceneUIObj.name.
    /// </summary>
    private bool isValidObj(UIObj uiObj)
    {
        if (null == uiObj)
        {
            return false;
        }

        if (null == uiObj.CurrSceneUIObj)
        {
            return false;
        }

        return true;
    }

    #endregion

    #region loadUI
    /// <summary>
    /// Creates the shared popup once and caches it; later calls return the cached one until
    /// ClearPopup nulls it.
    /// </summary>
    private UIPopUpCommon loadPopupObj()
    {
        if (null == popup)
        {
            GameObject go = null;
            if(AssetBundleManager.Instance.ASSETBUNDLE_MODE)
            {
				go = AssetLoad.CreateUIPrefabLoad("UIPopUpCommon");
            }
			else 
			{
				go = GameObject.Instantiate (Resources.Load<GameObject> ("UI_Prefab/UIPopUp/UIPopUpCommon")) as GameObject;
			}

            // Assigning transform.parent keeps the world position, so local position, rotation and
            // scale are reset afterwards to put the popup at PopupRoot's origin at unit scale.
            go.transform.parent = PopupRoot;
            go.transform.localPosition = Vector3.zero;
            go.transform.localRotation = Quaternion.identity;
            go.transform.localScale = Vector3.one;
            popup = go.GetComponent<UIPopUpCommon>();
        }

        return popup;
    }

    /// <summary>
    /// Same lazy pattern as loadPopupObj, but Initialize is called once on the new UIDeadPopup
    /// right after creation; a cached popup is returned without reinitializing.
    /// </summary>
    private UIDeadPopup loadDeadPopup()
    {
        if (null == deadPopup)
        {
            GameObject go = null;
            if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
            {
                go = AssetLoad.CreateUIPrefabLoad("UIDeadPopup");
            }
            else
            {
                go = GameObject.Instantiate(Resources.Load<GameObject>("UI_Prefab/UIPopUp/UIDeadPopup")) as GameObject;
            }

            go.transform.parent = PopupRoot;
            go.transform.localPosition = Vector3.zero;
            go.transform.localRotation = Quaternion.identity;
            go.transform.localScale = Vector3.one;
            deadPopup = go.GetComponent<UIDeadPopup>();
            deadPopup.Initialize();
        }


        return deadPopup;
    }

    /// <summary>
    /// Used by DeadPopupOpen; calls DeActivateUI on each registered screen without removing it from
    /// the registry.
    /// </summary>
    private void closeAllUI()
    {
        if(null == activatedUILists)
        {
            return;
        }

        // Walks every entry, so a gap left by a removal is skipped.
        foreach (var t in activatedUILists)
        {
            t.Value.DeActivateUI();
        }
    }

    /// <summary>
    /// Runs once from initialize; the panel is parented under ServerLoadingRoot, initialized and
    /// left hidden until SetActiveServerLoadingSequence(true).
    /// </summary>
    private void loadServerLoadingPanel()
    {
        GameObject go = null;

        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
        {
            go = AssetLoad.CreateUIPrefabLoad("UIServerLoading");
        }
        else
        {
            go = (GameObject.Instantiate(Resources.Load("UI_Prefab/UIServerLoading")) as GameObject);
        }

        // A failed load is checked for here and leaves uiserverLoading null.
        if (null != go)
        {
            go.transform.parent = ServerLoadingRoot;
            go.transform.localPosition = Vector3.zero;
            go.transform.localRotation = Quaternion.identity;
            go.transform.localScale = Vector3.one;
            uiserverLoading = go.GetComponent<UIServerLoadingPanel>();
            uiserverLoading.Initialize();
            uiserverLoading.ActiveInitiateLoading(false);
        }
    }

    /// <summary>
    /// Loads a prefab from UI_Prefab/ plus name, or from the bundle, and places it beside this
    /// controller under the same parent, at that parent's origin and unit scale; the caller owns
    /// the returned object.
    /// </summary>
    private GameObject reLoadUIObj(string name)
    {
        GameObject go = null;

        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
        {
            go = AssetLoad.CreateUIPrefabLoad(name);
        }
        else
        {
            go = (GameObject.Instantiate(Resources.Load("UI_Prefab/" + name)) as GameObject);
        }

        go.transform.parent = transform.parent;
        go.transform.localPosition = Vector3.zero;
        go.transform.localRotation = Quaternion.identity;
        go.transform.localScale = Vector3.one;

        return go;
    }
    #endregion load
}
