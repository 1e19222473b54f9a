/*
 * Runs an interactive view of a three-piece model. UI buttons call the public Hit methods, and
 * each one picks a mode by setting the three flags, plays a clip on baoJianSun's Animation, and
 * resets colliders, highlight flashing and label objects. Update casts a ray from the mouse every
 * frame. In the step-by-step disassembly and assembly modes, a click on the enabled, flashing
 * piece plays that piece's clip and passes the collider and highlight on to the next piece. In
 * parts mode, holding the button over a piece fills the info panel for it and fades the other
 * pieces.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class S09QieDing : MonoBehaviour {

	Vector2 mouseStartPos;
	Vector2 mouseEndPos;
    /// <summary>
    /// The animated model that plays every clip below; BaoJianSunT is the alternate model shown
    /// only in parts mode.
    /// </summary>
    public GameObject baoJianSun;
    public GameObject BaoJianSunT;
    public GameObject camerView;
    public GameObject biaoZhu01;
    public GameObject biaoZhu02;
    public GameObject biaoZhu03;
    public GameObject bJS01;
    public GameObject bJS02;
    public GameObject bJS03;
    /// <summary>
    /// FlashingOn from clear to blue marks the piece the user should click next; FlashingOff clears
    /// that mark.
    /// </summary>
    public HighlightableObject bJSFlash01;
    public HighlightableObject bJSFlash02;
    public HighlightableObject bJSFlash03;

    /// <summary>
    /// Mode flags read by Update; each Hit method sets at most one of them to true.
    /// </summary>
    bool isShouChai;
    bool isShouZhuang;
    bool isBuJian;

    private static Transform thing;

    public GameObject zhiShiDian;

    public Image panelContent;
    public Text textName;
    public Sprite sprite01;
    public Sprite sprite02;
    public Sprite sprite03;
    public GameObject scrollBarValue;
    public GameObject bJS01T;
    public GameObject bJS02T;
    public GameObject bJS03T;

    /// <summary>
    /// Enabled by the full open and close modes and by the last click of each step sequence;
    /// disabled by the step and parts modes.
    /// </summary>
    [SerializeField]
    BoxCollider target;

    public GameObject biaoZhuT01;
    public GameObject biaoZhuT02;
    public GameObject biaoZhuT03;

    private float distanceY = 3.0f;
    void Start () {
        camerView.SetActive(true);
    }

    private void Update()
    {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;

        // If the ray hits no collider nothing happens this frame; otherwise hit holds the nearest
        // collider, and the piece is recognised by its GameObject name.
        if (Physics.Raycast(ray,out hit))
        {
            
            // Disassembly order is piece 1 (QieDing) then piece 2; a piece's collider is disabled
            // when it is clicked, so the raycast no longer finds it and its clip cannot replay.
            if (isShouChai)
            {
                if (hit.collider.gameObject.name == "SMJG01_QDS_QieDing" && Input.GetMouseButtonDown(0))
                {
                    bJS01.GetComponent<BoxCollider>().enabled = false;
                    bJSFlash01.FlashingOff();

                    baoJianSun.transform.GetComponent<Animation>().Play("QieDingChai01");

                    bJS02.GetComponent<BoxCollider>().enabled = true;
                    bJSFlash02.FlashingOn(Color.clear, Color.blue, 0.8f);

                }
                // Reachable only after step one, because Hit03Chai enables only piece 1's
                // collider; this last step re-enables target.
                if (Input.GetMouseButtonDown(0) && hit.collider.gameObject.name == "SMJG02_QDS_HuXingWanCai1")
                {
                    bJS02.GetComponent<BoxCollider>().enabled = false;
                    bJSFlash02.FlashingOff();

                    baoJianSun.transform.GetComponent<Animation>().Play("QieDingChai02");
                    target.enabled = true;
                }
            }

            // Assembly runs in reverse: piece 2 first, which then enables and flashes piece 1.
            if (isShouZhuang && Input.GetMouseButtonDown(0))
            {
                if (hit.collider.gameObject.name == "SMJG02_QDS_HuXingWanCai1")
                {
                    bJSFlash02.FlashingOff();
                    bJS02.GetComponent<BoxCollider>().enabled = false;

                    baoJianSun.transform.GetComponent<Animation>().Play("QieDingZhuang02");

                    bJS01.GetComponent<BoxCollider>().enabled = true;
                    bJSFlash01.FlashingOn(Color.clear, Color.blue, 0.8f);
                }
                if (hit.collider.gameObject.name == "SMJG01_QDS_QieDing")
                {
                    bJSFlash01.FlashingOff();
                    bJS01.GetComponent<BoxCollider>().enabled = false;

                    baoJianSun.transform.GetComponent<Animation>().Play("QieDingZhuang01");
                    target.enabled = true;
                }

            }
            // GetMouseButton is true on every frame the button is held, so this block repeats
            // while the user keeps pressing over a piece.
            if (isBuJian && Input.GetMouseButton(0))
            {
                zhiShiDian.SetActive(true);
                // The sprite from before this frame, compared below to see whether a different
                // piece was picked.
                Sprite page = panelContent.sprite;
                if(hit.collider.gameObject.name== "SMJG01_QDS_QieDing")
                {
                    // The picked piece keeps grey 0.58 at full alpha 1 and the other two drop to
                    // alpha 0.15, which leaves them faint when the material supports transparency.
                    bJS01T.GetComponent<MeshRenderer>().material.color = new Color(0.58f, 0.58f, 0.58f, 1f);
                    bJS02T.GetComponent<MeshRenderer>().material.color = new Color(0.58f, 0.58f, 0.58f, 0.15f);
                    bJS03T.GetComponent<MeshRenderer>().material.color = new Color(0.58f, 0.58f, 0.58f, 0.15f);
                    biaoZhuT01.SetActive(true);
                    biaoZhuT02.SetActive(false);
                    biaoZhuT03.SetActive(false);

                    panelContent.sprite = sprite01;
                    textName.text = "楔钉";
                    // All three pieces use the same 360 by 783 panel size, so only the sprite and
                    // the name change.
                    panelContent.GetComponent<RectTransform>().sizeDelta=new Vector2(360, 783);
                }
                if (hit.collider.gameObject.name == "SMJG02_QDS_HuXingWanCai1")
                {
                    bJS02T.GetComponent<MeshRenderer>().material.color = new Color(0.58f, 0.58f, 0.58f, 1f);
                    bJS01T.GetComponent<MeshRenderer>().material.color = new Color(0.58f, 0.58f, 0.58f, 0.15f);
                    bJS03T.GetComponent<MeshRenderer>().material.color = new Color(0.58f, 0.58f, 0.58f, 0.15f);
                    biaoZhuT01.SetActive(false);
                    biaoZhuT02.SetActive(true);
                    biaoZhuT03.SetActive(false);

                    panelContent.sprite = sprite02;
                    textName.text = "弧形弯材1";
                    panelContent.GetComponent<RectTransform>().sizeDelta = new Vector2(360, 783);
                }
                if (hit.collider.gameObject.name == "SMJG03_QDS_HuXingWanCai2")
                {
                    bJS03T.GetComponent<MeshRenderer>().material.color = new Color(0.58f, 0.58f, 0.58f, 1f);
                    bJS02T.GetComponent<MeshRenderer>().material.color = new Color(0.58f, 0.58f, 0.58f, 0.15f);
                    bJS01T.GetComponent<MeshRenderer>().material.color = new Color(0.58f, 0.58f, 0.58f, 0.15f);
                    biaoZhuT01.SetActive(false);
                    biaoZhuT02.SetActive(false);
                    biaoZhuT03.SetActive(true);

                    panelContent.sprite = sprite03;
                    textName.text = "弧形弯材2";
                    panelContent.GetComponent<RectTransform>().sizeDelta = new Vector2(360, 783);
                }
                // Sets the scroll position to 1 each time another piece is picked, so holding
                // the button does not undo scrolling.
                if (panelContent.sprite != page)
                {
                    scrollBarValue.GetComponent<Scrollbar>().value = 1;
                }
            }
        }

    }

    /// <summary>
    /// Full disassembly: plays the opening clip and shows the three labels 3.5 seconds later
    /// through WaiterChai.
    /// </summary>
    public void Hit01Chai()
    {
        target.enabled = true;
        baoJianSun.SetActive(true);
        BaoJianSunT.SetActive(false);
        // BiaoZhuF stops any pending WaiterChai before the new one starts below, so repeated
        // clicks restart the 3.5 second wait and do not stack timers.
        BiaoZhuF();
        isShouChai = false;
        isShouZhuang = false;
        isBuJian = false;
        baoJianSun.transform.GetComponent<Animation>().Play("QieDing_Open");
        // Started by name so that StopCoroutine("WaiterChai") in the other modes can cancel it.
        StartCoroutine("WaiterChai");
        ColliderControlF();
        FlashClose();
        zhiShiDian.SetActive(false);
    }
    /// <summary>
    /// 打开标注
    /// </summary>
    /// <returns></returns>
    IEnumerator WaiterChai()
    {
        yield return new WaitForSeconds(3.5f);
        BiaoZhuT();
    }

    /// <summary>
    /// Full assembly: plays the closing clip with the labels hidden and every piece inert.
    /// </summary>
    public void Hit02Zhuang()
    {
        target.enabled = true;
        baoJianSun.SetActive(true);
        BaoJianSunT.SetActive(false);
        BiaoZhuF();
        isShouChai = false;
        isShouZhuang = false;
        isBuJian = false;
        baoJianSun.transform.GetComponent<Animation>().Play("QieDing_Close");
        ColliderControlF();
        FlashClose();
        StopCoroutine("WaiterChai");
        zhiShiDian.SetActive(false);
    }

    /// <summary>
    /// Sets up step disassembly: the model is put in its closed pose, and only piece 1 gets a
    /// collider and flashing, which matches the first branch in Update.
    /// </summary>
    public void Hit03Chai()
    {
        target.enabled = false;
        baoJianSun.SetActive(true);
        BaoJianSunT.SetActive(false);
        ColliderControlF();
        isShouChai = true;
        isShouZhuang = false;
        isBuJian = false;
        // Runs after ColliderControlF has disabled all three colliders, so piece 1 ends up as the
        // only clickable piece.
        bJS01.GetComponent<BoxCollider>().enabled = true;
        baoJianSun.transform.GetComponent<Animation>().Play("QieDing_Closed");
        BiaoZhuF();

        bJSFlash01.FlashingOn(Color.clear, Color.blue, 0.8f);
        bJSFlash02.FlashingOff();
        bJSFlash03.FlashingOff();
        StopCoroutine("WaiterChai");
        zhiShiDian.SetActive(false);
    }

    /// <summary>
    /// Sets up step assembly from the opened pose, with only piece 2 clickable and flashing, which
    /// matches the first assembly branch in Update.
    /// </summary>
    public void Hit04Zhuang()
    {
        target.enabled = false;
        baoJianSun.SetActive(true);
        BaoJianSunT.SetActive(false);
        ColliderControlF();
        isShouChai = false;
        isShouZhuang = true;
        isBuJian = false;
        baoJianSun.transform.GetComponent<Animation>().Play("QieDing_Opend");
        BiaoZhuF();

        bJSFlash01.FlashingOff();
        bJSFlash02.FlashingOn(Color.clear, Color.blue, 0.8f);
        bJS02.GetComponent<BoxCollider>().enabled = true;
        StopCoroutine("WaiterChai");
        zhiShiDian.SetActive(false);
    }

    /// <summary>
    /// Switches to parts mode on the alternate model; the per-piece labels stay hidden until Update
    /// shows the one for the piece being held.
    /// </summary>
    public void Hit05BuJian()
    {
        target.enabled = false;
        baoJianSun.SetActive(false);
        BaoJianSunT.SetActive(true);
        BiaoZhuF();
        isShouChai = false;
        isShouZhuang = false;
        isBuJian = true;
        biaoZhuT01.SetActive(false);
        biaoZhuT02.SetActive(false);
        biaoZhuT03.SetActive(false);
    }
    /// <summary>
    /// Shows the three labels; WaiterChai is its only caller.
    /// </summary>
    private void BiaoZhuT()
    {
        biaoZhu01.SetActive(true);
        biaoZhu02.SetActive(true);
        biaoZhu03.SetActive(true);
    }
    /// <summary>
    /// Stopping WaiterChai here keeps labels from reappearing after the user has already switched
    /// to another mode.
    /// </summary>
    private void BiaoZhuF()
    {
        StopCoroutine("WaiterChai");
        biaoZhu01.SetActive(false);
        biaoZhu02.SetActive(false);
        biaoZhu03.SetActive(false);
    }
    /// <summary>
    /// Collider控制开
    /// </summary>
    private void ColliderControlT()
    {
        bJS01.GetComponent<BoxCollider>().enabled = true;
        bJS02.GetComponent<BoxCollider>().enabled = true;
        bJS03.GetComponent<BoxCollider>().enabled = true;
    }
    /// <summary>
    /// Collider控制关
    /// </summary>
    private void ColliderControlF()
    {
        bJS01.GetComponent<BoxCollider>().enabled = false;
        bJS02.GetComponent<BoxCollider>().enabled = false;
        bJS03.GetComponent<BoxCollider>().enabled = false;
    }
    /// <summary>
    /// Turns off the highlight on all three pieces, leaving no piece marked as next.
    /// </summary>
    private void FlashClose()
    {
        bJSFlash01.FlashingOff();
        bJSFlash02.FlashingOff();
        bJSFlash03.FlashingOff();
    }

    /// <summary>
    /// Hides the info panel that parts mode opens while a piece is held.
    /// </summary>
    public void Hit06CloseZhiShiDian()
    {
        zhiShiDian.SetActive(false);
    }
}
