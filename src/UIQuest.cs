using UnityEngine;

/// <summary>
/// Quest panel; all lifecycle work is delegated to UIObj.
/// </summary>
public class UIQuest : UIObj
{
    #region 초기화

    /// <summary>
    /// UI 초기화. ( 무조건 init 시작전 호출해야함 )
    /// </summary>
    public override void Initialize(int depth)
    {
        // 씬 데이터 셋.
        setData(UtilitySetting.E_SCENE_TYPE.PLAY, this.gameObject);

        // 최하위 클래스.
        base.Initialize(depth); 
    }

    /// <summary>
    /// UI 제거.
    /// </summary>
    public override void DeInitialize()
    {
        base.DeInitialize();
    }

    // ------------------------------------------------------------------- //


    /// <summary>
    /// UI 활성화.
    /// </summary>
    public override void ActivateUI()
    {
        // Local activation runs before the base so base logic sees the new state.
        setactivate(true);

        // 최하위 클래스.
        base.ActivateUI();
    }

    /// <summary>
    /// UI 비활성화.
    /// </summary>
    public override void DeActivateUI()
    {
        setactivate(false);

        // 최하위 클래스.
        base.DeActivateUI();
    }
    #endregion
}
