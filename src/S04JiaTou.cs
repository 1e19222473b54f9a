/*
 * Runs an interactive take-apart and put-together view of a 3D model. Public Hit methods pick a
 * mode by setting three flags, reset colliders, highlights and labels, and start a whole-model
 * animation. Each frame, Update casts a ray from the mouse and, depending on the active flag,
 * either advances a two-click sequence or shows details for the part under the cursor. The
 * take-apart sequence needs part 01 before part 02, and the put-together sequence needs the
 * reverse. The WaiterChai coroutine shows the labels 3.5 seconds after the open animation starts,
 * unless another Hit call stops it first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class S04JiaTou : MonoBehaviour
{
    Vector2 mouseStartPos, mouseEndPos;

    public GameObject baoJianSun;
    /// <summary>
    /// Hit05BuJian shows this object in place of baoJianSun, and every other Hit method swaps them
    /// back.
    /// </summary>
    public GameObject BaoJianSunT;

    public GameObject camerView;

    /// <summary>
    /// These labels are shown together by BiaoZhuT and hidden together by BiaoZhuF.
    /// </summary>
    public GameObject biaoZhu01;
    public GameObject biaoZhu02;
    public GameObject biaoZhu03;

    public GameObject bJS01;
    public GameObject bJS02;
    public GameObject bJS03;

    /// <summary>
    /// Each highlight is paired by number with bJS01 to bJS03, and a blue flash marks the part to
    /// click next.
    /// </summary>
    public HighlightableObject bJSFlash01;
    public HighlightableObject bJSFlash02;
    public HighlightableObject bJSFlash03;

    /// <summary>
    /// After any Hit call, at most one of these flags is true. Hit01Chai and Hit02Zhuang clear all
    /// three.
    /// </summary>
    bool isShouChai;
    bool isShouZhuang;
    bool isBuJian;
    private float distanceY = 3f;

    static Transform thing;

    public GameObject zhiShiDian;

    //信息面板
    public Image panelContent;
    public Text textName;
    public Sprite sprite01;
    public Sprite sprite02;
    public Sprite sprite03;
    public GameObject scrollBarValue;

    //影子模型
    public GameObject bJS01T;
    public GameObject bJS02T;
    public GameObject bJS03T;

    /// <summary>
    /// This collider is enabled by the open and close actions and at the end of each two-click
    /// sequence. It is disabled while a sequence or part-info mode is running.
    /// </summary>
    [SerializeField]
    private BoxCollider target;

    /// <summary>
    /// In part-info mode, only one of these labels is shown at a time, matching the picked part.
    /// </summary>
    public GameObject biaoZhuT01;
    public GameObject biaoZhuT02;
    public GameObject biaoZhuT03;


    // Use this for initialization
    void Start()
    {
        camerView.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        // One raycast per frame is shared by all three modes. When the ray hits no collider,
        // nothing below runs, so clicks on empty space are ignored.
        RaycastHit hit;
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        if (Physics.Raycast(ray, out hit))
        {
            // GetMouseButtonDown is true only on the frame the button is pressed, so a single
            // click advances at most one step.
            if (isShouChai && Input.GetMouseButtonDown(0))
            {
                // This is step one of taking the model apart. It disables part 01's collider so
                // the step cannot repeat. Then it plays JiaTouChai01 and enables and flashes part
                // 02 for step two.
                if (hit.collider.gameObject.name == "SMJG01_JTS_TiuiZu")
                {
                    bJS01.GetComponent<BoxCollider>().enabled = false;
                    bJSFlash01.FlashingOff();
                    baoJianSun.transform.GetComponent<Animation>().Play("JiaTouChai01");
                    bJS02.GetComponent<BoxCollider>().enabled = true;
                    bJSFlash02.FlashingOn(Color.clear,Color.blue,0.8f);
                }

                // Hit03Chai leaves bJS02's collider disabled, and only step one enables it.
                // Finishing here re-enables the target collider.
                if (hit.collider.gameObject.name == "SMJG02_JTS_YaZi")
                {
                    bJS02.GetComponent<BoxCollider>().enabled = false;
                    bJSFlash02.FlashingOff();
                    baoJianSun.transform.GetComponent<Animation>().Play("JiaTouChai02");
                    target.enabled = true;
                }
            }




            // Putting the model together runs in reverse order: part 02 first, then part 01. This
            // matches Hit04Zhuang, which enables only bJS02's collider.
            if (isShouZhuang && Input.GetMouseButtonDown(0))
            {
                if (hit.collider.gameObject.name == "SMJG02_JTS_YaZi")
                {
                    bJSFlash02.FlashingOff();
                    bJS02.GetComponent<BoxCollider>().enabled = false;
                    baoJianSun.transform.GetComponent<Animation>().Play("JiaTouZhuang02");
                    bJS01.GetComponent<BoxCollider>().enabled = true;
                    bJSFlash01.FlashingOn(Color.clear, Color.blue, 0.8f);
                }

                if (hit.collider.gameObject.name == "SMJG01_JTS_TiuiZu")
                {
                    bJSFlash01.FlashingOff();
                    bJS01.GetComponent<BoxCollider>().enabled = false;
                    baoJianSun.transform.GetComponent<Animation>().Play("JiaTouZhuang01");
                    target.enabled = true;
                }
            }

            


            // GetMouseButton is true on every frame the button is held. Dragging over different
            // parts therefore switches the selection continuously. The panel opens on any hit,
            // even one that matches no part.
            if (isBuJian && Input.GetMouseButton(0))
            {
                zhiShiDian.SetActive (true);
                // The sprite is captured before any branch runs, so the check below can tell
                // whether the selection changed on this frame.
                Sprite page = panelContent.sprite;
                if (hit.collider.gameObject.name == "SMJG01_JTS_TiuiZu")
                {
                    // For example, picking the legs makes shadow part 01 opaque grey (0.58, 0.58,
                    // 0.58, 1) and fades parts 02 and 03 to alpha 0.15.
                    bJS01T.GetComponent<MeshRenderer>().material.color =
                      new Color(0.58f, 0.58f, 0.58f, 1f);
                    bJS02T.GetComponent<MeshRenderer>().material.color =
                   new Color(0.58f, 0.58f, 0.58f, 0.15f);
                    bJS03T.GetComponent<MeshRenderer>().material.color =
                   new Color(0.58f, 0.58f, 0.58f, 0.15f);

                    biaoZhuT01.SetActive(true);
                    biaoZhuT02.SetActive(false);
                    biaoZhuT03.SetActive(false);

                    panelContent.sprite = sprite01;
                    textName.text = "腿足";
                    // Each part resets the panel to the same size.
                    panelContent.GetComponent<RectTransform>().sizeDelta = new Vector2(360f, 709f);
                }
                    

                if (hit.collider.gameObject.name == "SMJG02_JTS_YaZi")
                {
                    bJS02T.GetComponent<MeshRenderer>().material.color =
                   new Color(0.58f, 0.58f, 0.58f, 1f);
                    bJS01T.GetComponent<MeshRenderer>().material.color =
                   new Color(0.58f, 0.58f, 0.58f, 0.15f);
                    bJS03T.GetComponent<MeshRenderer>().material.color =
                   new Color(0.58f, 0.58f, 0.58f, 0.15f);

                    biaoZhuT01.SetActive(false);
                    biaoZhuT02.SetActive(true);
                    biaoZhuT03.SetActive(false);

                    panelContent.sprite = sprite02;
                    textName.text = "牙条";
                    panelContent.GetComponent<RectTransform>().sizeDelta = new Vector2(360f, 709f);
                }

                if (hit.collider.gameObject.name == "SMJG03_JTS_BianMo")
                {
                    bJS03T.GetComponent<MeshRenderer>().material.color =
                   new Color(0.58f, 0.58f, 0.58f, 1f);
                    bJS02T.GetComponent<MeshRenderer>().material.color =
                   new Color(0.58f, 0.58f, 0.58f, 0.15f);
                    bJS01T.GetComponent<MeshRenderer>().material.color =
                   new Color(0.58f, 0.58f, 0.58f, 0.15f);

                    biaoZhuT01.SetActive(false);
                    biaoZhuT02.SetActive(false);
                    biaoZhuT03.SetActive(true);

                    panelContent.sprite = sprite03;
                    textName.text = "边抹";
                    panelContent.GetComponent<RectTransform>().sizeDelta = new Vector2(360f, 709f);
                }
                // The scrollbar value of 1 brings the description back to its starting scroll
                // position when the pick changes, so holding the button does not undo scrolling.
                if (panelContent.sprite != page)
                {
                    scrollBarValue.GetComponent<Scrollbar>().value = 1;
                }
            }
        }
    }

    /// <summary>
    /// Plays the whole open animation. Animation.Stop halts any step clip still playing, so
    /// JiaTou_Open starts cleanly.
    /// </summary>
    public void Hit01Chai()
    {
        target.enabled = true;
        baoJianSun.SetActive(true);
        BaoJianSunT.SetActive(false);

        // BiaoZhuF stops WaiterChai. Calling it before StartCoroutine means an earlier pending
        // wait is cancelled while the new one survives.
        BiaoZhuF();

        isShouChai = false;
        isShouZhuang = false;
        isBuJian = false;
        baoJianSun.transform.GetComponent<Animation>().Stop();
        baoJianSun.transform.GetComponent<Animation>().Play("JiaTou_Open");
        // StopCoroutine with a string only stops coroutines that were started by name, so this
        // call must use the string form.
        StartCoroutine("WaiterChai");

        ColliderControlF();
        FlashClose();
        zhiShiDian.SetActive(false);
    
    }

    /// <summary>
    /// Waits 3.5 seconds and then shows all three labels. Any Hit call made in the meantime cancels
    /// it.
    /// </summary>
    IEnumerator WaiterChai()
    {
        yield return new WaitForSeconds(3.5f);
        BiaoZhuT();
    }

    /// <summary>
    /// Plays the close animation without scheduling labels. It also clears every mode, collider and
    /// highlight, so leftover steps cannot be clicked.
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
        baoJianSun.transform.GetComponent<Animation>().Stop();
        baoJianSun.transform.GetComponent<Animation>().Play("JiaTou_Close");

        ColliderControlF();
        FlashClose();
        StopCoroutine("WaiterChai");
        zhiShiDian.SetActive(false);
    
    }

    /// <summary>
    /// Starts the take-apart sequence from the closed pose, with only part 01 clickable and
    /// flashing. The target collider stays off until step two finishes.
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

        
        // This must come after ColliderControlF, which would otherwise switch it back off.
        bJS01.GetComponent<BoxCollider>().enabled = true;

        baoJianSun.transform.GetComponent<Animation>().Stop();
        baoJianSun.transform.GetComponent<Animation>().Play("JiaTou_Closed");
        BiaoZhuF();

        bJSFlash01.FlashingOn(Color.clear, Color.blue, 0.8f);
        bJSFlash02.FlashingOff();
        bJSFlash03.FlashingOff();

        StopCoroutine("WaiterChai");
        zhiShiDian.SetActive(false);
    }

    /// <summary>
    /// Starts the put-together sequence from the opened pose, with only part 02 clickable and
    /// flashing.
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

        baoJianSun.transform.GetComponent<Animation>().Stop();
        baoJianSun.transform.GetComponent<Animation>().Play("JiaTou_Opend");

        BiaoZhuF();

        bJSFlash01.FlashingOff();
        bJSFlash03.FlashingOff();
        bJSFlash02.FlashingOn(Color.clear, Color.blue, 0.8f);

        bJS02.GetComponent<BoxCollider>().enabled = true;

        StopCoroutine("WaiterChai");
        zhiShiDian.SetActive(false);
    }


    /// <summary>
    /// Switches to part-info mode on the BaoJianSunT model. It leaves the bJS colliders and
    /// highlights as they were and hides all per-part labels until a part is picked.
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

    void BiaoZhuT()
    {
        biaoZhu01.SetActive(true);
        biaoZhu02.SetActive(true);
        biaoZhu03.SetActive(true);
    }

    void BiaoZhuF()
    {
        StopCoroutine("WaiterChai");
        biaoZhu01.SetActive(false);
        biaoZhu02.SetActive(false);
        biaoZhu03.SetActive(false);
    }

    //控制碰撞体的开关
    void ColliderControlT()
    {
        bJS01.GetComponent<BoxCollider>().enabled = true;
        bJS02.GetComponent<BoxCollider>().enabled = true;
        bJS03.GetComponent<BoxCollider>().enabled = true;
    }

    void ColliderControlF()
    {
        bJS01.GetComponent<BoxCollider>().enabled = false;
        bJS02.GetComponent<BoxCollider>().enabled = false;
        bJS03.GetComponent<BoxCollider>().enabled = false;
    }

    /// <summary>
    /// Turns off all three highlights. The open and close actions call it so that no leftover step
    /// marker stays visible.
    /// </summary>
    void FlashClose()
    {
        bJSFlash01.FlashingOff();
        bJSFlash02.FlashingOff();
        bJSFlash03.FlashingOff();
    }

    /// <summary>
    /// Hides the info panel. In part-info mode, Update shows it again on the next frame the button
    /// is held over any collider.
    /// </summary>
    public void Hit06CloseZhiShiDian()
    {
        zhiShiDian.SetActive(false);

    }
}
