/*
 * Shows a full-screen cover fade and a short-lived message label that other panels write to.
 * `FADE_IN` and `FADE_OUT` set the starting alpha and direction, then `Update` moves alpha each
 * frame and writes it into `CoverTex`'s colour. `SetLabelText` shows text that `Update` blanks
 * once the scaled timer reaches `labelLimitShowTime`. `reset` keeps `CoverTex`'s own colour so
 * fades change only its alpha.
 */
using UnityEngine;

/*
 *classname : COMMONPanelUI
 *desc : COMMON Panel UI객체
 */

public class COMMONPanelUI : UIObj {

    public UITexture CoverTex; // 화면에 씌우기위해
    public UILabel ExceptionLabel;

    private float speed;
    private float alpha; // 초기화후 fadeIN 혹은 fadeOut 시킬 때 사용되는 계수
    private bool fadeInAction;
    private bool fadeOutAction;

    private Color col;

    private float deltaTime;
    private bool isShowLabel;
    private float labelLimitShowTime = 1.0f;

    private void Update() {

        #region fade 주기 갱신
        if (fadeInAction && !fadeOutAction) {

            // With speed 1, a fade lasts 1 / `GLOBAL_DELTA_T` seconds; alpha is clamped to 1 and
            // both flags stop.
            alpha += UtilitySetting.GLOBAL_DELTA_T * speed * Time.deltaTime;

            if (alpha >= 1.0f) {
                fadeInAction = false;
                fadeOutAction = false;

                alpha = 1.0f;
            }

        }

        if (!fadeInAction && fadeOutAction) {
            alpha -= UtilitySetting.GLOBAL_DELTA_T * speed * Time.deltaTime;

            if (alpha <= 0.0f) {
                fadeInAction = false;
                fadeOutAction = false;

                alpha = 0.0f;
            }
        }

        // Alpha is written every frame even when no fade runs, so the cover holds its last value.
        if (null != CoverTex) {
            col.a = alpha;
            CoverTex.color = col;
        }
        #endregion // fade 주기 갱신

        #region 레이블 시간 갱신
        if (!isShowLabel) {
            return;
        }

        // The label timer uses the same scaling; with speed 1, a message stays 1 /
        // `GLOBAL_DELTA_T` seconds.
        deltaTime += UtilitySetting.GLOBAL_DELTA_T * speed * Time.deltaTime;

        if (deltaTime >= labelLimitShowTime) {
            // `SetLabelText` sets `isShowLabel` to true, so clearing the flag must come after this
            // call.
            SetLabelText(string.Empty, Color.white);

            deltaTime = 0.0f;
            isShowLabel = false;
        }
        #endregion // 레이블 시간 갱신
    }

    #region 스크립트 버튼 함수
    /// <summary>
    /// The timer is not restarted here, so text set while another message is showing disappears
    /// when the earlier timer runs out.
    /// </summary>
    public void SetLabelText(string text, Color color) {
        if (null != ExceptionLabel) {

            ExceptionLabel.text = text;
            ExceptionLabel.color = color;
        }

        isShowLabel = true;
    }

    public void FADE_IN() {
        alpha = 0.0f;
        fadeInAction = true;
        fadeOutAction = false;
    }

    public void FADE_OUT() {
        alpha = 1.0f;
        fadeInAction = false;
        fadeOutAction = true;
    }
    #endregion // 스크립트 버튼 함수

    #region override function
    public override void Initialize(int depth) {
        setData(UtilitySetting.E_SCENE_TYPE.TITLE, this.gameObject);

        reset();

        base.Initialize(depth);
    } // Initialize

    public override void DeInitialize() {
        base.DeInitialize();
    } // DeInitialize

    public override void ActivateUI() {
        base.ActivateUI();
    } // ActivateUI

    public override void DeActivateUI() {
        base.DeActivateUI();
    } // DeActivateUI
    #endregion // override function

    #region private 멤버 함수

    /// <summary>
    /// Captures `CoverTex`'s current colour as the base whose alpha the fades change, and leaves
    /// the panel active.
    /// </summary>
    private void reset() {
        speed = 1.0f;
        alpha = 0.0f;
        fadeInAction = false;
        fadeOutAction = false;
        if (null != CoverTex) {
            col = CoverTex.color;
        }
        deltaTime = 0.0f;
        isShowLabel = false;

        setactivate(true);
    }

    #endregion // private 멤버 함수
} // COMMONPanelUI
