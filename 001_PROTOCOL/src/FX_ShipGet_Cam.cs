/*
 * Plays a one-shot ship arrival camera effect. Start takes the Animator on the first child. Update
 * waits until that Animator's layer-0 state reaches normalized time 1, then drops the Cam_ShipGet
 * camera to depth 0, fades territory music back in, may open a notice, and destroys the object.
 * setMoveEff hands over two pooled effects that OnDestroy returns to FXManager. setStatus decides
 * whether the notice appears, so it must be set before the animation ends.
 */
using ValtaNix;
using UnityEngine;

public class FX_ShipGet_Cam : MonoBehaviour {
    private Animator shipAni;
    private GameObject moveEff;
    private GameObject move2Eff;
    private short eStatus;

    void Start() {
        shipAni = gameObject.transform.GetChild(0).GetComponent<Animator>();
    }

    void Update() {
        // Checked every frame. Destroy takes effect after this frame, so the block below runs
        // once.
        if (shipAni.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f) {
            Camera shipCam = NkUtil.GetChild(gameObject, "Cam_ShipGet").GetComponent<Camera>();
            shipCam.depth = 0.0f;
            AudioManager.Instance.PlayTerritoryBGMFadeIn();
            // Only status 3 opens the one-button message; pressing OK opens the address stored
            // under the text key.
            if (eStatus == 3) {
                ImportantMessageBoxDlg.Builder mngMessageCB = new ImportantMessageBoxDlg.Builder();
                mngMessageCB.SetText(NTextManager.Instance.GetText("UI_COMMON_NOTICE"),
                                  NTextManager.Instance.GetText("UI_REVIEW_MESSAGE"))
                                  .SetOneBtton()
                                  .SetPositiveButtonText(NTextManager.Instance.GetText("UI_REVIEW_BUTTON"))
                                  .SetButtonCB(r =>
                                  {
                                      if (r == ImportantMessageBoxDlg.IMessageCB.OK) {
                                          Application.OpenURL(NTextManager.Instance.GetText("UI_BUTTON_CLIENT_PATCH_GOOGLE_LINK"));
                                      }
                                  });

                ImportantMessageBoxDlg notice = UIFormManager.Instance.OpenUIForm<ImportantMessageBoxDlg>("ImportantMessageBoxDlg", "UI Root");
                notice.AddData(mngMessageCB.Build());
            }
            Destroy(gameObject);
        }
    }

    void OnDestroy() {
        FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.N_FX_ARRIVE__FX_MARKET_ARRIVE_PLANE, moveEff);
        FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.N_FX_ARRIVE__FX_MARKET_ARRIVE_PLANE02, move2Eff);
    }

    public void setMoveEff(GameObject moveEffect, GameObject move2Effect) {
        moveEff = moveEffect;
        move2Eff = move2Effect;

        // Invoke finds playStartSound by name, so renaming that method silently drops the sound.
        Invoke("playStartSound", 0.5f);
    }

    public void setStatus(short _eStatus) {
        eStatus = _eStatus;
    }

    void playStartSound() {
        AudioManager.Instance.PlaySFX(gameObject, "event_market", AudioManager.ePlayType.OVERLAP, 0.0f, 1.0f, true);
    }
};
