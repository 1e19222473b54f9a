/*
 * Runs the same mode-and-click scheme as the three-part version, here for a model of two parts,
 * bJS01 and bJS02. Update casts one ray per frame from the main camera through the cursor. In the
 * stepping modes a click on the enabled part plays its clip and hands the collider and the blue
 * flashing to the other part: part 1 then 2 when taking apart, 2 then 1 when putting together. In
 * labeling mode, holding the button over a part highlights its wireframe and shows its page. The
 * button handlers rewrite the mode flags, colliders, flashing and label timer when switching mode.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class S03TZi : MonoBehaviour
{

    public GameObject baoJianSun;               //完整包件模型

    public GameObject BaoJianSunT;              //拆解包件——线框模型

    public GameObject camerView;                //摄像机视角展示

    public GameObject biaoZhu01;                //标注物1

    public GameObject biaoZhu02;                //标注物2

    /// <summary>
    /// Update enables one part's BoxCollider at a time while stepping; the raycast cannot hit a
    /// disabled collider, so this fixes which part can be clicked.
    /// </summary>
    public GameObject bJS01;                    //包件——横材

    public GameObject bJS02;                    //包件——竖材

    public HighlightableObject bJSFlash01;      //包件——横材闪烁 

    public HighlightableObject bJSFlash02;      //包件——竖材闪烁 

    /// <summary>
    /// At most one flag is true, since each of Hit01Chai to Hit05BuJian assigns all three and they
    /// start false.
    /// </summary>
    private bool isShouChai;                    //点击手拆按钮

    private bool isShouZhuang;                  //点击手装按钮

    private bool isBuJian;                      //点击部件标注按钮

    private static Transform thing;

    public GameObject zhiShiDian;               //标注文字框

    public Image panelContent;                  //文字内容框

    public Text textName;                       //文字框标题

    public Sprite sprite01;                     //包件——横式小册子内容

    public Sprite sprite02;                     //包件——竖式小册子内容

    public GameObject scrollBarValue;           //文字框滚动条

    /// <summary>
    /// Each needs a MeshRenderer. A pick sets the chosen wireframe to alpha 1 and the other to
    /// alpha 0.15, with gray 0.58 in every channel.
    /// </summary>
    public GameObject bJS01T;                   //包件——横材标注线框

    public GameObject bJS02T;                   //包件——竖材标注线框

    /// <summary>
    /// Turned off while stepping or labeling, and back on after the final step or by the full-model
    /// buttons.
    /// </summary>
    [SerializeField]
    private BoxCollider target;                 //完整包件模型碰撞

    public GameObject biaoZhuT01;               //选中标注物1_横材标注

    public GameObject biaoZhuT02;               //选中标注物2_竖材标注

    float distanceY = 3f;                       //视角移动上限（Y）

    void Start()
    {
        camerView.SetActive(true);          //摄像机视角模型显示

    }

    // Update is called once per frame
    void Update()
    {
        // The hit is fixed for the whole frame, so enabling part 2's collider in the first branch
        // cannot let the second branch fire on the same click.
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;

        if (Physics.Raycast(ray, out hit))
        {
            if (isShouChai == true)
            {
                // Hit03Chai leaves only part 1 clickable. Clicking it plays TZiChai01 and moves
                // the collider and the flashing to part 2, whose click finishes the sequence.
                if (Input.GetMouseButtonDown(0))
                {
                    if (hit.collider.gameObject.name == "SMJG01_YXTZS_HengCai")         //正投影横材
                    {
                        bJS01.GetComponent<BoxCollider>().enabled = false;
                        bJSFlash01.FlashingOff();
                        baoJianSun.transform.GetComponent<Animation>().Play("TZiChai01");
                        bJS02.GetComponent<BoxCollider>().enabled = true;
                        bJSFlash02.FlashingOn(Color.clear, Color.blue, 0.8f);
                    }
                }

                if (Input.GetMouseButtonDown(0))
                {
                    if (hit.collider.gameObject.name == "SMJG02_YXTZS_ShuCai")         //右视图竖材
                    {
                        bJS02.GetComponent<BoxCollider>().enabled = false;
                        bJSFlash02.FlashingOff();
                        baoJianSun.transform.GetComponent<Animation>().Play("TZiChai02");
                        // No part collider is left on, so later clicks in this mode find no step
                        // until a button resets it.
                        target.enabled = true;
                    }
                }
            }

            // Putting together starts at part 2, the only part Hit04Zhuang makes clickable and
            // flashing, and ends at part 1.
            if (isShouZhuang == true)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    if(hit.collider.gameObject.name == "SMJG02_YXTZS_ShuCai")       //右视图竖材
                    {
                        bJS02.GetComponent<BoxCollider>().enabled = false;
                        baoJianSun.transform.GetComponent<Animation>().Play("TZiZhuang02");
                        bJS01.GetComponent<BoxCollider>().enabled = true;
                        bJSFlash01.FlashingOn(Color.clear, Color.blue, 0.8f);
                        bJSFlash02.FlashingOff();
                    }
                }

                if (Input.GetMouseButtonDown(0))
                {
                    if (hit.collider.gameObject.name == "SMJG01_YXTZS_HengCai")        //正投影横材
                    {
                        bJSFlash01.FlashingOff();
                        bJS01.GetComponent<BoxCollider>().enabled = false;
                        baoJianSun.transform.GetComponent<Animation>().Play("TZiZhuang01");
                        target.enabled = true;
                    }
                }
            }


            if (isBuJian == true)
            {
                // Held rather than single-press, so sweeping the cursor across both parts swaps
                // the page every frame the hit changes.
                if(Input.GetMouseButton(0))
                {
                    // Any hit while the button is held opens the panel; a hit on neither part
                    // leaves the last page and title showing.
                    zhiShiDian.SetActive(true);
                    Sprite page = panelContent.sprite;

                    if (hit.collider.gameObject.name == "SMJG01_YXTZS_HengCai")         //正投影横材
                    {
                        bJS01T.GetComponent<MeshRenderer>().material.color = new Color(0.58f, 0.58f, 0.58f, 1f);
                        bJS02T.GetComponent<MeshRenderer>().material.color = new Color(0.58f, 0.58f, 0.58f, 0.15f);
                        biaoZhuT01.SetActive(true);
                        biaoZhuT02.SetActive(false);
                        panelContent.sprite = sprite01;
                        textName.text = "横材";
                        // Both pages use a 360 by 626 content size.
                        panelContent.GetComponent<RectTransform>().sizeDelta = new Vector2(360, 626);
                    }
                    if (hit.collider.gameObject.name == "SMJG02_YXTZS_ShuCai")          //右视图竖材
                    {
                        bJS02T.GetComponent<MeshRenderer>().material.color = new Color(0.58f, 0.58f, 0.58f, 1f);
                        bJS01T.GetComponent<MeshRenderer>().material.color = new Color(0.58f, 0.58f, 0.58f, 0.15f);
                        biaoZhuT01.SetActive(false);
                        biaoZhuT02.SetActive(true);
                        panelContent.sprite = sprite02;
                        textName.text = "竖材";
                        panelContent.GetComponent<RectTransform>().sizeDelta = new Vector2(360, 626);
                    }
                    // Value 1 sends a bottom-to-top scrollbar back to the top when the pick
                    // changes, so holding the button does not undo scrolling.
                    if (panelContent.sprite != page)
                    {
                        scrollBarValue.GetComponent<Scrollbar>().value = 1;
                    }
                }
            }
        }
    }

    /// <summary>
    /// BiaoZhuF must precede StartCoroutine, since it stops WaiterChai by name and would otherwise
    /// cancel the timer just started. A second press restarts the 2.5 s delay.
    /// </summary>
    public void Hit01Chai()    //点击手拆键，完整包件模型显示
    {
        target.enabled = true;
        baoJianSun.SetActive(true);
        BaoJianSunT.SetActive(false);
        BiaoZhuF();
        isShouChai = false;
        isShouZhuang = false;
        isBuJian = false;
        baoJianSun.transform.GetComponent<Animation>().Play("TZi_Open");
        StartCoroutine("WaiterChai");
        ColliderControlF();
        FlashClose();
        zhiShiDian.SetActive(false);
    }
    /// <summary>
    /// Shows both labels 2.5 seconds after Hit01Chai, unless BiaoZhuF or a named StopCoroutine call
    /// cancels it first.
    /// </summary>
    IEnumerator WaiterChai()
    {
        yield return new WaitForSeconds(2.5f);
        BiaoZhuT();
    }

    /// <summary>
    /// Performs the Hit01Chai reset with TZi_Close and no label timer, so the labels stay hidden.
    /// </summary>
    public void Hit02Zhuang()    //点击手装键，完整包件模型显示
    {
        target.enabled = true;
        baoJianSun.SetActive(true);
        BaoJianSunT.SetActive(false);
        BiaoZhuF();
        isShouChai = false;
        isShouZhuang = false;
        isBuJian = false;
        baoJianSun.transform.GetComponent<Animation>().Play("TZi_Close");
        ColliderControlF();
        FlashClose();
        StopCoroutine("WaiterChai");
        zhiShiDian.SetActive(false);
    }

    /// <summary>
    /// ColliderControlF runs before bJS01's collider is enabled, so after this handler part 1 is
    /// the only clickable part.
    /// </summary>
    public void Hit03Chai()    //点击拆状态键，拆解包件模型显示
    {
        target.enabled = false;
        baoJianSun.SetActive(true);
        BaoJianSunT.SetActive(false);
        ColliderControlF();
        isShouChai = true;
        isShouZhuang = false;
        isBuJian = false;
        bJS01.GetComponent<BoxCollider>().enabled = true;
        baoJianSun.transform.GetComponent<Animation>().Play("TZi_Closed");
        BiaoZhuF();
        bJSFlash01.FlashingOn(Color.clear, Color.blue, 0.8f);
        bJSFlash02.FlashingOff();
        StopCoroutine("WaiterChai");
        zhiShiDian.SetActive(false);
    }

    /// <summary>
    /// Mirrors Hit03Chai from the other end: part 2 gets the collider and the flashing, and
    /// TZi_Opend is played.
    /// </summary>
    public void Hit04Zhuang()    //点击装状态键，拆解包件模型显示
    {
        target.enabled = false;
        baoJianSun.SetActive(true);
        BaoJianSunT.SetActive(false);
        ColliderControlF();
        isShouChai = false;
        isShouZhuang = true;
        isBuJian = false;
        baoJianSun.transform.GetComponent<Animation>().Play("TZi_Opend");
        BiaoZhuF();
        bJSFlash02.FlashingOn(Color.clear, Color.blue, 0.8f);
        bJS02.GetComponent<BoxCollider>().enabled = true;
        bJSFlash01.FlashingOff();
        StopCoroutine("WaiterChai");
        zhiShiDian.SetActive(false);
    }

    /// <summary>
    /// Leaves part colliders, wireframe colors and the text panel as they were, and resets only the
    /// labels, the markers and the model visibility.
    /// </summary>
    public void Hit05BuJian()    //点击部件标注键，拆解包件模型显示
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
    }

    void BiaoZhuT()
    {
        biaoZhu01.SetActive(true);
        biaoZhu02.SetActive(true);
    }

    /// <summary>
    /// Stopping the timer here keeps a pending WaiterChai from showing labels again after they are
    /// hidden.
    /// </summary>
    void BiaoZhuF()
    {
        StopCoroutine("WaiterChai");
        biaoZhu01.SetActive(false);
        biaoZhu02.SetActive(false);
    }

    void ColliderControlT()
    {
        bJS01.GetComponent<BoxCollider>().enabled = true;
        bJS02.GetComponent<BoxCollider>().enabled = true;
    }

    void ColliderControlF()
    {
        bJS01.GetComponent<BoxCollider>().enabled = false;
        bJS02.GetComponent<BoxCollider>().enabled = false;
    }

    void FlashClose()
    {
        bJSFlash01.FlashingOff();
        bJSFlash02.FlashingOff();
    }

    /// <summary>
    /// While labeling mode is on, the next held click over any collider reopens the panel.
    /// </summary>
    public void Hit06CloseZhiShiDian()
    {
        zhiShiDian.SetActive(false);
    }

}
