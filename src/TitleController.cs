/*
 * Runs the title scene's UI flow. Awake closes any open network socket and instantiates six UI
 * prefabs under UIController. Each one is initialized with a rising depth and registered, and then
 * the flow moves to step value 2. Each step change fades the common panel in and deactivates the
 * previous step's UI. It then shows or hides the background panel with a texture for the new step,
 * activates the new step's UI and fades out. Outside code switches steps through ChangeTitleStep,
 * either by enum or by its integer value.
 */
using UnityEngine;

public class TitleController : MonoBehaviour
{
    /// <summary>
    /// Set to this instance in Awake, so other scripts can reach the controller through the class.
    /// </summary>
    public static TitleController Instance;
    /// <summary>
    /// Per-tribe background objects; ChangeTribeBG keeps only the one at the requested index
    /// active.
    /// </summary>
    public GameObject[] Obj_TribeBG;
    public Transform Character_Root;
    private UtilitySetting.E_TITLESCENE_UI_TYPE currStep;
    private UtilitySetting.E_TITLESCENE_UI_TYPE prevStep;
    private COMMONPanelUI commonPanelUI;
    /// <summary>
    /// Depth handed to the next panel's Initialize. It starts at 1 after reset and rises by one per
    /// registered panel, so with all six loading, BG gets 1 and COMMON gets 6.
    /// </summary>
    private int uiOrderDepth;

    void Awake()
    {
        // Any socket the network object still holds is closed when the title scene starts.
        if (null != S02_NETWORK_OBJECT.Instance.mSocket)
        {
            S02_NETWORK_OBJECT.Instance.mSocket.Close();
        }

        Instance = this;

        // reset must come before the panel loads: it sets uiOrderDepth to 1 for the first
        // registration and puts both steps at NONE.
        reset();

        // Load order fixes each panel's depth. COMMON loads last, so it gets the highest depth,
        // and it is registered before initialize looks it up.
        loadBGPanel();
        loadLOGINPanel();
        loadTITLEPanel();
        loadCHARSELECTPanel();
        loadCHARCREATEPanel();
        loadCOMMONPanel();

        // initialize needs the COMMON panel registered above to set commonPanelUI before the first
        // step change fades.
        initialize();
    }

    //-------------------------------- Public Functions ---------------------------------

    public void ChangeTitleStep(int newStepIndex)
    {
        changeStep(newStepIndex);   
    }

    public void ChangeTitleStep(UtilitySetting.E_TITLESCENE_UI_TYPE nextStepType)
    {
        changeStep((int)nextStepType);
    }

    public void ChangeTribeBG(int _tribeidx)
    {
        // A null array or a negative index leaves every background as it is. An index past the end
        // matches no slot, so the loop deactivates them all.
        if (null == Obj_TribeBG)
            return;

        if (_tribeidx <= -1)
            return;

        for (int i = 0; i < Obj_TribeBG.Length; i++)
        {
            // Null slots are skipped, so gaps in the array are tolerated.
            if (null != Obj_TribeBG[i])
            {
                if (i == _tribeidx)
                {
                    UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, Obj_TribeBG[i]);
                }
                else
                {
                    UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, Obj_TribeBG[i]);
                }
            }
        }
    }

    //-------------------------------- Private Functions ---------------------------------

    void initialize()
    {
        // Without UIController, commonPanelUI stays null and every later step change runs with no
        // fade.
        if (null != UIController.Instance)
        {
            commonPanelUI = UIController.Instance.FindCurrentSceneActivatUIObjByName
                (UtilitySetting.E_SCENE_TYPE.TITLE, UtilitySetting.E_TITLESCENE_UI_TYPE.COMMON.ToString()).CurrSceneUIObj.GetComponent<COMMONPanelUI>();
        }

        // Enters the first step by its integer value 2; changeStep skips this only if currStep
        // already holds that value.
        changeStep(2);
    }

    void changeStep(int nextStep)
    {
        // Requesting the current step again does nothing, so no fade or panel toggle runs.
        if ((int)currStep == nextStep)
            return;

        if( null != commonPanelUI)
        {
            // The fade-in starts before the panels swap; the matching fade-out runs at the end of
            // actStepAfter.
            commonPanelUI.FADE_IN();
        }

        // prevStep must be taken before currStep is overwritten, because actStepAfter deactivates
        // the UI of prevStep.
        prevStep = currStep;
        currStep = (UtilitySetting.E_TITLESCENE_UI_TYPE)nextStep;
        actStepAfter();
    }

    void actStepAfter()
    {
        // A previous step with value 0 is treated as having no UI to deactivate.
        if ((int)prevStep != 0)
        {
            if (null != UIController.Instance)
                UIController.Instance.DeActiveSceneUI((int)prevStep);
        }

        bgChange(currStep);

        int newStep = (int)currStep;

        if (null != UIController.Instance)
        {
            // Only entering step value 4 starts background music 0.
            if (newStep == 4)
            {
                S01_GLOBAL_OBJECT.Instance.PLAY_BGM_SOUND(0, false);
            }
            // The step value minus one is the index passed here, e.g. step 2 activates index 1.
            // The deactivate call above passes prevStep without the subtraction.
            UIController.Instance.ActiveSceneUI(newStep-1);
        }
        
        if ( null != commonPanelUI)
        {
            commonPanelUI.FADE_OUT();
        }
    }

    /// <summary>
    /// The BG panel shows texture 1 for LOGIN and texture 2 for TITLE and is hidden for both
    /// character screens. Any other step leaves it as it was.
    /// </summary>
    void bgChange(UtilitySetting.E_TITLESCENE_UI_TYPE currStep)
    {
        BGPanelUI uiBg = null;

        if (null != UIController.Instance)
        {
            uiBg = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.TITLE, UtilitySetting.E_TITLESCENE_UI_TYPE.BG.ToString()).CurrSceneUIObj.GetComponent<BGPanelUI>();
        }

        switch (currStep)
        {
            case UtilitySetting.E_TITLESCENE_UI_TYPE.LOGIN:

                if (null != uiBg)
                {
                    uiBg.ActivateUI();
                    uiBg.ChangeBgTexture(1);
                }

                break;

            case UtilitySetting.E_TITLESCENE_UI_TYPE.TITLE:

                if (null != uiBg)
                {
                    uiBg.ActivateUI();
                    uiBg.ChangeBgTexture(2);
                }

                break;

            case UtilitySetting.E_TITLESCENE_UI_TYPE.CHAR_CREATE:

                if (null != uiBg)
                {
                    uiBg.DeActivateUI();
                }

                break;

            case UtilitySetting.E_TITLESCENE_UI_TYPE.CHAR_SELECT:

                if (null != uiBg)
                {
                    uiBg.DeActivateUI();
                }

                break;
        }
    }

    void loadBGPanel()
    {
        addUIControllerList(UtilitySetting.E_TITLESCENE_UI_TYPE.BG, loadUIPrefabObj(UtilitySetting.E_SCENE_TYPE.TITLE.ToString(), UtilitySetting.E_TITLESCENE_UI_TYPE.BG.ToString()));
    }

    void loadLOGINPanel()
    {
        addUIControllerList(UtilitySetting.E_TITLESCENE_UI_TYPE.LOGIN, loadUIPrefabObj(UtilitySetting.E_SCENE_TYPE.TITLE.ToString(), UtilitySetting.E_TITLESCENE_UI_TYPE.LOGIN.ToString()));
    }

    void loadTITLEPanel()
    {
        addUIControllerList(UtilitySetting.E_TITLESCENE_UI_TYPE.TITLE, loadUIPrefabObj(UtilitySetting.E_SCENE_TYPE.TITLE.ToString(), UtilitySetting.E_TITLESCENE_UI_TYPE.TITLE.ToString()));
    }

    void loadCHARSELECTPanel()
    {
        // These two prefabs load by the literal names CHARSELECT and CHARCREATE rather than the
        // enum text used for the other panels.
        addUIControllerList(UtilitySetting.E_TITLESCENE_UI_TYPE.CHAR_SELECT, loadUIPrefabObj(UtilitySetting.E_SCENE_TYPE.TITLE.ToString(), "CHARSELECT"));
    }

    void loadCHARCREATEPanel()
    {
        addUIControllerList(UtilitySetting.E_TITLESCENE_UI_TYPE.CHAR_CREATE, loadUIPrefabObj(UtilitySetting.E_SCENE_TYPE.TITLE.ToString(), "CHARCREATE"));
    }

    void loadCOMMONPanel()
    {
        addUIControllerList(UtilitySetting.E_TITLESCENE_UI_TYPE.COMMON, loadUIPrefabObj(UtilitySetting.E_SCENE_TYPE.TITLE.ToString(), UtilitySetting.E_TITLESCENE_UI_TYPE.COMMON.ToString()));
    }

    //--------------------------------------------------------------------------------------

    GameObject loadUIPrefabObj(string path, string name)
    {
        GameObject go = (GameObject)Instantiate(Resources.Load(UtilitySetting.GetUIPath(path, name)));

        // Each clone is parented to UIController and reset to an identity local transform, so it
        // sits at the controller's origin at unit scale.
        go.transform.parent = UIController.Instance.transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localRotation = Quaternion.identity;
        go.transform.localScale = Vector3.one;

        return go;
    }

    void addUIControllerList(UtilitySetting.E_TITLESCENE_UI_TYPE type, GameObject go)
    {
        // A null object is logged and skipped. Its panel gets no depth, and the next panel takes
        // the number it would have had.
        if (null == go)
        {
            Debug.LogError(" ERROR ADD UI CONTROLLER LIST() - GAMEOBJECT IS NULL ");
            return;
        }

        UIObj uiObj = null;

        // Each step type maps to its own panel component. A type with no case, or a prefab missing
        // that component, leaves uiObj null and is logged.
        switch (type)
        {
            case UtilitySetting.E_TITLESCENE_UI_TYPE.BG:
                uiObj = go.GetComponent<BGPanelUI>();
                break;

            case UtilitySetting.E_TITLESCENE_UI_TYPE.LOGIN:
                uiObj = go.GetComponent<LOGINPanelUI>();
                break;

            case UtilitySetting.E_TITLESCENE_UI_TYPE.TITLE:
                uiObj = go.GetComponent<TITLEPanelUI>();
                break;

            case UtilitySetting.E_TITLESCENE_UI_TYPE.CHAR_SELECT:
                uiObj = go.GetComponent<CHARSELECTPanelUI>();
                break;

            case UtilitySetting.E_TITLESCENE_UI_TYPE.CHAR_CREATE:
                uiObj = go.GetComponent<CHARCREATEPanelUI>();
                break;

            case UtilitySetting.E_TITLESCENE_UI_TYPE.COMMON:
                uiObj = go.GetComponent<COMMONPanelUI>();
                break;
        }
        
        if (null == uiObj)
        {
            Debug.LogError(" ERROR UIOBJ IS NULL");
            return;
        }

        // The panel is initialized with its depth before UIController adds it to the scene's list.
        uiObj.Initialize(uiOrderDepth);

        if (null != UIController.Instance)
        {
            UIController.Instance.AddCurrentSceneUIPrefabs(uiObj);
        }
        
        // Depth rises only after a panel reaches this point, so failed panels above leave it
        // unchanged.
        uiOrderDepth++;
    }

    void reset()
    {
        // Both steps start at NONE, so the first changeStep call always differs from currStep
        // unless it asks for NONE itself.
        prevStep = UtilitySetting.E_TITLESCENE_UI_TYPE.NONE;
        currStep = UtilitySetting.E_TITLESCENE_UI_TYPE.NONE;
        uiOrderDepth = 1;
    }
}
