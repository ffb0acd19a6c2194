/*
 * Hosts the two login views and switches between them: step 0 shows PlatformLogin and hides
 * AccountLogin, and step 1 does the reverse. Initialize initializes both child views and leaves
 * the panel inactive; ActivateUI later shows it starting at step 0. AccountLogin reports entered
 * credentials through SetAccountData, which keeps them in ID and PW and saves them to PlayerPrefs.
 */
using UnityEngine;

public class LOGINPanelUI : UIObj {
    // Step 0 : PLATFORM LOGIN
    // Step 1 : ACCOUNT LOGIN
    public AccountLogin AccountRoot;
    public PlatformLogin PlatformRoot;

    public string ID { get; private set; }

    public string PW { get; private set; }

    public void ChangeStep(int nextStep) {
        changeStep(nextStep);
    }

    /// <summary>
    /// Empty or null values are ignored, so a blank field never overwrites a stored ID or password.
    /// </summary>
    public void SetAccountData(string id, string pw) {
        if (false == string.IsNullOrEmpty(id)){
            ID = id;
            PlayerPrefs.SetString("mI_ID", ID);
        }

        if (false == string.IsNullOrEmpty(pw)){
            PW = pw;
            PlayerPrefs.SetString("mPASSWORD", PW);
        }
    }

    /// <summary>
    /// setData runs before reset, and base.Initialize runs last, after both child views are
    /// initialized and the panel is deactivated.
    /// </summary>
    public override void Initialize(int depth) {
        setData(UtilitySetting.E_SCENE_TYPE.TITLE, gameObject);

        reset();

        base.Initialize(depth);
    }

    public override void DeInitialize() {
        base.DeInitialize();
    }

    /// <summary>
    /// Every activation restarts at step 0, so the platform view shows first even if the account
    /// view was open when the panel was last hidden.
    /// </summary>
    public override void ActivateUI() {
        setactivate(true);

        changeStep(0);

        base.ActivateUI();
    }

    public override void DeActivateUI() {
        base.DeActivateUI();

        setactivate(false);
    }

    private void initialize() {
        if (null != AccountRoot) {
            AccountRoot.Initialize();
        }
        if (null != PlatformRoot) {
            PlatformRoot.Initialize();
        }
    }

    private void changeStep(int nextStep) {
        switch (nextStep) {
            case 0:
                if (null != AccountRoot) {
                    AccountRoot.SetActive(false);
                }
                if (null != PlatformRoot) {
                    PlatformRoot.SetActive(true);
                }

                break;

            case 1:
                if (null != AccountRoot) {
                    AccountRoot.SetActive(true);
                }
                if (null != PlatformRoot) {
                    PlatformRoot.SetActive(false);
                }

                break;

            // Any other step leaves both views as they were and only logs the value.
            default:
                Debug.LogError("!!!!! NEXT STEP INDEX ERROR !!!!! " + nextStep);
                break;
        }
    }

    private void reset() {
        initialize();

        setactivate(false);
    }
}
