/*
 * Drives an interactive view of a three-part model: button handlers choose a mode, and Update
 * turns mouse clicks on named parts into animations. Each frame Update casts one ray from the main
 * camera through the cursor. In the two stepping modes, a left click on the part whose collider is
 * enabled plays that step's clip, then moves the collider and the blue flashing to the next part:
 * 1 to 3 when taking apart, 3 to 1 when putting together. In labeling mode, holding the button
 * over a part highlights its wireframe and fills the text panel. The button handlers rewrite the
 * shared state when switching mode: the mode flags, part colliders, flashing, labels and a delayed
 * label coroutine.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class S02ZhongJiao : MonoBehaviour
{

    private Vector2 mouseStartPos;              //定义鼠标按下时的位置

    private Vector2 mouseEndPos;                //定义鼠标离开时的位置

    /// <summary>
    /// Its Animation component plays every clip in this class. It is shown in the stepping and
    /// full-model modes and hidden for labeling.
    /// </summary>
    public GameObject baoJianSun;               //完整包件模型

    /// <summary>
    /// Only Hit05BuJian shows this; Hit01Chai to Hit04Zhuang hide it.
    /// </summary>
    public GameObject BaoJianSunT;              //拆解包件——线框模型

    public GameObject camerView;                //摄像机视角展示

    public GameObject biaoZhu01;                //标注物1

    public GameObject biaoZhu02;                //标注物2

    public GameObject biaoZhu03;                //标注物3

    /// <summary>
    /// In the stepping modes, Update enables the next part's BoxCollider and disables the current
    /// one after each step. The raycast cannot hit a disabled collider, so this fixes the click
    /// order.
    /// </summary>
    public GameObject bJS01;                    //包件——兔足

    public GameObject bJS02;                    //包件——牙条

    public GameObject bJS03;                    //包件——牙条

    /// <summary>
    /// FlashingOn(Color.clear, Color.blue, 0.8f) marks the part to click next, and FlashingOff
    /// clears it once that part's step has played.
    /// </summary>
    public HighlightableObject bJSFlash01;      //包件——兔足闪烁 

    public HighlightableObject bJSFlash02;      //包件——牙条闪烁 

    public HighlightableObject bJSFlash03;      //包件——牙条闪烁 

    /// <summary>
    /// At most one of these three is true. They start false, and each of Hit01Chai to Hit05BuJian
    /// assigns all three.
    /// </summary>
    private bool isShouChai;                    //点击手拆按钮

    private bool isShouZhuang;                  //点击手装按钮

    private bool isBuJian;                      //点击部件标注按钮

    private static Transform thing;

    public GameObject zhiShiDian;               //标注文字框

    public Image panelContent;                  //文字内容框

    public Text textName;                       //文字框标题

    public Sprite sprite01;                     //包件——兔足小册子内容

    public Sprite sprite02;                     //包件——牙条小册子内容

    public Sprite sprite03;                     //包件——牙条小册子内容

    /// <summary>
    /// This object must carry a Scrollbar, which Update fetches with GetComponent when the labeled
    /// page changes.
    /// </summary>
    public GameObject scrollBarValue;           //文字框滚动条

    /// <summary>
    /// Each needs a MeshRenderer. A pick sets the chosen wireframe to gray (0.58, 0.58, 0.58) with
    /// alpha 1 and the other two to alpha 0.15.
    /// </summary>
    public GameObject bJS01T;                   //包件——兔足标注线框

    public GameObject bJS02T;                   //包件——牙条标注线框

    public GameObject bJS03T;                   //包件——牙条标注线框

    /// <summary>
    /// Enabled by the full-model buttons and after the last step of either stepping sequence;
    /// disabled while stepping and in labeling mode.
    /// </summary>
    [SerializeField]
    private BoxCollider target;                 //完整包件模型碰撞

    /// <summary>
    /// After a pick in labeling mode exactly one of these is active, and Hit05BuJian hides all
    /// three on entry.
    /// </summary>
    public GameObject biaoZhuT01;               //选中标注物1_包件——兔足

    public GameObject biaoZhuT02;               //选中标注物2_包件——牙条

    public GameObject biaoZhuT03;               //选中标注物3_包件——牙条

    float distanceY = 3f;                       //视角移动上限（Y）

    void Start()
    {
        camerView.SetActive(true);          //摄像机视角模型显示

    }

    // Update is called once per frame
    void Update()
    {
        // The ray and its nearest hit are computed once per frame. All checks below therefore see
        // the same collider, even after an earlier branch enables another part's collider, so one
        // click advances at most one step.
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;

        // On frames where the ray hits no collider, nothing below runs, including clicks on empty
        // space.
        if (Physics.Raycast(ray, out hit))
        {
            // Taking apart runs part 1, 2, 3. Hit03Chai enables only part 1's collider, and each
            // click hands the collider and the flashing to the next part.
            if (isShouChai == true)
            {
                if (hit.collider.gameObject.name == "SMJG01_ZTS_ShuFangCai")         //正投影竖放材
                {
                    if (Input.GetMouseButtonDown(0))
                    {
                        bJS01.GetComponent<BoxCollider>().enabled = false;
                        bJSFlash01.FlashingOff();
                        baoJianSun.transform.GetComponent<Animation>().Play("ChaiZhongTou01");
                        bJS02.GetComponent<BoxCollider>().enabled = true;
                        bJSFlash02.FlashingOn(Color.clear, Color.blue, 0.8f);
                    }
                }

                if (Input.GetMouseButtonDown(0))
                {
                    if (hit.collider.gameObject.name == "SMJG02_ZTS_HengFangCai2")         //右视图横放材2
                    {
                        bJS02.GetComponent<BoxCollider>().enabled = false;
                        bJSFlash02.FlashingOff();
                        baoJianSun.transform.GetComponent<Animation>().Play("ChaiZhongTou02");
                        bJS03.GetComponent<BoxCollider>().enabled = true;
                        bJSFlash03.FlashingOn(Color.clear, Color.blue, 0.8f);
                    }
                    if (hit.collider.gameObject.name == "SMJG03_ZTS_HengFangCai1")         //左视图横放材1
                    {
                        bJS03.GetComponent<BoxCollider>().enabled = false;
                        bJSFlash03.FlashingOff();
                        baoJianSun.transform.GetComponent<Animation>().Play("ChaiZhongTou03");
                        // After part 3 the whole-model collider comes back on and no part collider
                        // remains enabled, so further clicks in this mode find no step to play.
                        target.enabled = true;
                    }
                }
            }

            // Putting together runs in reverse order, 3, 2, 1, starting from the collider and
            // flashing that Hit04Zhuang sets on part 3.
            if (isShouZhuang == true)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    if(hit.collider.gameObject.name == "SMJG03_ZTS_HengFangCai1")       //左视图横放材1
                    {
                        bJSFlash03.FlashingOff();
                        bJS03.GetComponent<BoxCollider>().enabled = false;
                        baoJianSun.transform.GetComponent<Animation>().Play("ZhuangZhongJiao03");
                        bJS02.GetComponent<BoxCollider>().enabled = true;
                        bJSFlash02.FlashingOn(Color.clear, Color.blue, 0.8f);
                    }
                }

                if (Input.GetMouseButtonDown(0))
                {
                    if (hit.collider.gameObject.name == "SMJG02_ZTS_HengFangCai2")      //右视图横放材2
                    {
                        bJSFlash02.FlashingOff();
                        bJS02.GetComponent<BoxCollider>().enabled = false;
                        baoJianSun.transform.GetComponent<Animation>().Play("ZhuangZhongJiao02");
                        bJS01.GetComponent<BoxCollider>().enabled = true;
                        bJSFlash01.FlashingOn(Color.clear, Color.blue, 0.8f);
                    }
                }

                if (Input.GetMouseButtonDown(0))
                {
                    if (hit.collider.gameObject.name == "SMJG01_ZTS_ShuFangCai")        //正投影竖放材
                    {
                        bJSFlash01.FlashingOff();
                        bJS01.GetComponent<BoxCollider>().enabled = false;
                        baoJianSun.transform.GetComponent<Animation>().Play("ZhuangZhongJiao01");
                        target.enabled = true;
                    }
                }
            }


            if (isBuJian == true)
            {
                // GetMouseButton is true on every frame the button is held, so dragging across
                // parts switches the page as the cursor moves, unlike the single-press checks
                // above.
                if(Input.GetMouseButton(0))
                {
                    // The panel opens for any hit while the button is held; if the hit matches
                    // none of the three names, it keeps the last page and title.
                    zhiShiDian.SetActive(true);
                    Sprite page = panelContent.sprite;

                    if (hit.collider.gameObject.name == "SMJG01_ZTS_ShuFangCai")         //正投影竖放材——腿足
                    {
                        // Example: picking part 1 leaves bJS01T at alpha 1 and sets the other two
                        // wireframes to 0.15, so only the chosen one keeps full alpha.
                        bJS01T.GetComponent<MeshRenderer>().material.color = new Color(0.58f, 0.58f, 0.58f, 1f);
                        bJS02T.GetComponent<MeshRenderer>().material.color = new Color(0.58f, 0.58f, 0.58f, 0.15f);
                        bJS03T.GetComponent<MeshRenderer>().material.color = new Color(0.58f, 0.58f, 0.58f, 0.15f);
                        biaoZhuT01.SetActive(true);
                        biaoZhuT02.SetActive(false);
                        biaoZhuT03.SetActive(false);
                        panelContent.sprite = sprite01;
                        textName.text = "腿足";
                        panelContent.GetComponent<RectTransform>().sizeDelta = new Vector2(360, 600);
                    }
                    if (hit.collider.gameObject.name == "SMJG02_ZTS_HengFangCai2")          //右视图横放材——牙条
                    {
                        bJS02T.GetComponent<MeshRenderer>().material.color = new Color(0.58f, 0.58f, 0.58f, 1f);
                        bJS01T.GetComponent<MeshRenderer>().material.color = new Color(0.58f, 0.58f, 0.58f, 0.15f);
                        bJS03T.GetComponent<MeshRenderer>().material.color = new Color(0.58f, 0.58f, 0.58f, 0.15f);
                        biaoZhuT01.SetActive(false);
                        biaoZhuT02.SetActive(true);
                        biaoZhuT03.SetActive(false);
                        panelContent.sprite = sprite02;
                        textName.text = "牙条";
                        panelContent.GetComponent<RectTransform>().sizeDelta = new Vector2(360, 600);
                    }
                    // Parts 2 and 3 share a title but use separate sprite fields. If both fields
                    // hold the same sprite, moving between them keeps the scroll position, because
                    // the reset below compares sprite references.
                    if (hit.collider.gameObject.name == "SMJG03_ZTS_HengFangCai1")          //左视图横放材——牙条
                    {
                        bJS03T.GetComponent<MeshRenderer>().material.color = new Color(0.58f, 0.58f, 0.58f, 1f);
                        bJS02T.GetComponent<MeshRenderer>().material.color = new Color(0.58f, 0.58f, 0.58f, 0.15f);
                        bJS01T.GetComponent<MeshRenderer>().material.color = new Color(0.58f, 0.58f, 0.58f, 0.15f);
                        biaoZhuT01.SetActive(false);
                        biaoZhuT02.SetActive(false);
                        biaoZhuT03.SetActive(true);
                        panelContent.sprite = sprite03;
                        textName.text = "牙条";
                        panelContent.GetComponent<RectTransform>().sizeDelta = new Vector2(360, 600);
                    }
                    // Value 1 puts the handle at the high end, which for a bottom-to-top
                    // scrollbar means a newly picked page starts at its top. It is set only
                    // when the page changes, so holding the button does not undo scrolling.
                    if (panelContent.sprite != page)
                    {
                        scrollBarValue.GetComponent<Scrollbar>().value = 1;
                    }
                }
            }
        }
    }

    /// <summary>
    /// BiaoZhuF runs before StartCoroutine because it stops WaiterChai; calling it afterwards would
    /// cancel the new timer. Pressing this button again restarts the 3.5 s delay from zero.
    /// Clearing the flags, colliders and flashing leaves Update with no mode to act on.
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
        baoJianSun.transform.GetComponent<Animation>().Play("ZhongJiao_Open");
        StartCoroutine("WaiterChai");
        ColliderControlF();
        FlashClose();
        zhiShiDian.SetActive(false);
    }
    /// <summary>
    /// Shows the three labels 3.5 seconds after Hit01Chai. It is started by name, which lets the
    /// StopCoroutine("WaiterChai") calls in the other handlers and BiaoZhuF cancel it before then.
    /// </summary>
    IEnumerator WaiterChai()
    {
        yield return new WaitForSeconds(3.5f);
        BiaoZhuT();
    }

    /// <summary>
    /// Does the same reset as Hit01Chai but plays ZhongJiao_Close and starts no label timer, so the
    /// labels stay hidden.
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
        baoJianSun.transform.GetComponent<Animation>().Play("ZhongJiao_Close");
        ColliderControlF();
        FlashClose();
        StopCoroutine("WaiterChai");
        zhiShiDian.SetActive(false);
    }

    /// <summary>
    /// ColliderControlF must run before bJS01's collider is enabled, or the reset would switch it
    /// off again. Only part 1 is then clickable and flashing, and target stays off until the last
    /// step.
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
        baoJianSun.transform.GetComponent<Animation>().Play("ZhongJiao_Closed");
        BiaoZhuF();
        bJSFlash01.FlashingOn(Color.clear, Color.blue, 0.8f);
        bJSFlash02.FlashingOff();
        bJSFlash03.FlashingOff();
        StopCoroutine("WaiterChai");
        zhiShiDian.SetActive(false);
    }

    /// <summary>
    /// Mirrors Hit03Chai but starts from part 3, whose collider and flashing are the only ones
    /// turned on, and plays ZhongJiao_Opend.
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
        baoJianSun.transform.GetComponent<Animation>().Play("ZhongJiao_Opend");
        BiaoZhuF();
        bJSFlash01.FlashingOff();
        bJSFlash02.FlashingOff();
        bJSFlash03.FlashingOn(Color.clear, Color.blue, 0.8f);
        bJS03.GetComponent<BoxCollider>().enabled = true;
        StopCoroutine("WaiterChai");
        zhiShiDian.SetActive(false);
    }

    /// <summary>
    /// Part colliders, wireframe colors and the text panel are left as they were; only the labels,
    /// the selection markers and the model visibility are reset.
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
        biaoZhuT03.SetActive(false);
    }

    void BiaoZhuT()
    {
        biaoZhu01.SetActive(true);
        biaoZhu02.SetActive(true);
        biaoZhu03.SetActive(true);
    }

    /// <summary>
    /// Also stops any pending label timer, so a late WaiterChai cannot show labels again after they
    /// are hidden.
    /// </summary>
    void BiaoZhuF()
    {
        StopCoroutine("WaiterChai");
        biaoZhu01.SetActive(false);
        biaoZhu02.SetActive(false);
        biaoZhu03.SetActive(false);
    }

    void ColliderControlT()
    {
        bJS01.GetComponent<BoxCollider>().enabled = true;
        bJS02.GetComponent<BoxCollider>().enabled = true;
        bJS03.GetComponent<BoxCollider>().enabled = true;
    }

    /// <summary>
    /// Hit01Chai to Hit04Zhuang call this so that no part collider from an earlier mode stays on.
    /// </summary>
    void ColliderControlF()
    {
        bJS01.GetComponent<BoxCollider>().enabled = false;
        bJS02.GetComponent<BoxCollider>().enabled = false;
        bJS03.GetComponent<BoxCollider>().enabled = false;
    }

    void FlashClose()
    {
        bJSFlash01.FlashingOff();
        bJSFlash02.FlashingOff();
        bJSFlash03.FlashingOff();
    }

    /// <summary>
    /// In labeling mode the next held click over any collider opens the panel again.
    /// </summary>
    public void Hit06CloseZhiShiDian()
    {
        zhiShiDian.SetActive(false);
    }

}
