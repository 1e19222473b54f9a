/*
 * Runs a Unity scene in modes around a model whose clips play through its Animation component.
 * Each public Hit method sets three private flags and switches colliders, highlights, markers and
 * the info panel to match. Update then casts a ray from the main camera through the mouse every
 * frame and acts on those flags. Two modes make one board clickable so a press plays a further
 * clip, and the third shows a see-through copy whose boards fill the panel while the button is
 * held over them.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class S07MenTou : MonoBehaviour
{
    public GameObject baoJianSun, BaoJianSunT;
    public GameObject camerView;
    public GameObject biaoZhu01, biaoZhu02;
    public GameObject bJS01, bJS02;
    public HighlightableObject bJSFlash01, bJSFlash02;
    //手势判断
    private bool isShouChai = false, isShouZhuang = false, isBuJian = false;
    //射线检测
    private static Transform thing;//被点击的示例物体
    //提示面板
    public GameObject zhiShiDian;
    public Image panelContent;
    public Text textName;
    public Sprite sprite01, sprite02;
    public GameObject scrollBarValue;
    //透明物体板
    public GameObject bJS01T, bJS02T;
    /// <summary>
    /// Enabled by Hit01Chai, Hit02Zhuang and a board click in Update; disabled by Hit03Chai,
    /// Hit04Zhuang and Hit05BuJian.
    /// </summary>
    [SerializeField]
    private BoxCollider target;
    public GameObject biaoZhuT01, biaoZhuT02;//标注符号
    private float distanceY = 3;
    void Start()
    {
        camerView.SetActive(true);
    }
    void Update()
    {
        Ray ray;//声明一射线  
        RaycastHit hit;//射线碰撞信息 
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        // If the ray hits no collider nothing below runs, so the panel, colours and markers stay
        // as they were.
        if (Physics.Raycast(ray, out hit))
        {
            //拆
            if (isShouChai == true && hit.collider.gameObject.name == "SMJG01_MTS_Ban1" && Input.GetMouseButtonDown(0))
            {
                // GetMouseButtonDown holds only for the frame of the press, so each click plays
                // the clip once; it also switches off the collider and flashing that Hit03Chai
                // turned on.
                bJS01.GetComponent<BoxCollider>().enabled = false;
                bJSFlash01.FlashingOff();
                baoJianSun.transform.GetComponent<Animation>().Play("MenTouChai01");
                target.enabled = true;
            }
            //装
            if (isShouZhuang == true && Input.GetMouseButtonDown(0) && hit.collider.gameObject.name == "SMJG01_MTS_Ban1")
            {
                // Mirrors the branch above with the other clip; the Hit methods never set both
                // flags together, so a click runs at most one of these branches.
                baoJianSun.transform.GetComponent<Animation>().Play("MenTouZhuang01");
                bJS01.GetComponent<BoxCollider>().enabled = false;
                bJSFlash01.FlashingOff();
                target.enabled = true;
            }
            //不见
            if (isBuJian == true && Input.GetMouseButton(0))
            {
                // GetMouseButton is true on every frame the button is held, so this repeats
                // through the hold, and the panel is shown even when the ray lands on neither
                // named board.
                zhiShiDian.SetActive(true);
                // Example: holding over the first board while sprite02 shows puts sprite01 in, so
                // the scroll resets once; the next frames already find sprite01 and skip the
                // reset.
                Sprite page = panelContent.sprite;
                if (hit.collider.gameObject.name == "SMJG01_MTS_Ban1")
                {
                    // Both boards share one grey; alpha 1 marks the picked board and 0.15 dims the
                    // other, and each material read makes a per-renderer copy.
                    bJS01T.GetComponent<MeshRenderer>().material.color = new Color(0.58f, 0.58f, 0.58f, 1.00f);
                    bJS02T.GetComponent<MeshRenderer>().material.color = new Color(0.58f, 0.58f, 0.58f, 0.15f);
                    biaoZhuT01.SetActive(true);
                    biaoZhuT02.SetActive(false);
                    panelContent.sprite = sprite01;
                    textName.text = "板1";
                    // Each board has its own panel height (752 here, 602 below) to match its picture.
                    panelContent.GetComponent<RectTransform>().sizeDelta = new Vector2(360, 752);
                }
                else if (hit.collider.gameObject.name == "SMJG02_MTS_Ban2")
                {
                    bJS02T.GetComponent<MeshRenderer>().material.color = new Color(0.58f, 0.58f, 0.58f, 1.00f);
                    bJS01T.GetComponent<MeshRenderer>().material.color = new Color(0.58f, 0.58f, 0.58f, 0.15f);
                    biaoZhuT01.SetActive(false);
                    biaoZhuT02.SetActive(true);
                    panelContent.sprite = sprite02;
                    textName.text = "板2";
                    panelContent.GetComponent<RectTransform>().sizeDelta = new Vector2(360, 602);
                }
                // The scrollbar value of 1 goes back to the top when the board picked changes,
                // so holding the button does not undo scrolling.
                if (panelContent.sprite != page)
                {
                    scrollBarValue.GetComponent<Scrollbar>().value = 1;
                }
            }
        }
    }
    /// <summary>
    /// Clears all three flags so Update ignores clicks, hides the markers, turns off both board
    /// colliders and highlights, closes the panel and plays the first clip.
    /// </summary>
    public void Hit01Chai()
    {
        target.enabled = true;
        baoJianSun.SetActive(true);
        BaoJianSunT.SetActive(false);
        // Calling BiaoZhuF before StartCoroutine stops any earlier WaiterChai, so repeated calls
        // restart the 1.8-second wait.
        BiaoZhuF();
        isShouChai = false;
        isShouZhuang = false;
        isBuJian = false;
        baoJianSun.transform.GetComponent<Animation>().Play("MenTou_Open");
        StartCoroutine("WaiterChai");
        ColliderControlF();
        FlashClose();
        zhiShiDian.SetActive(false);
    }
    IEnumerator WaiterChai()
    {
        yield return new WaitForSeconds(1.8f);
        BiaoZhuT();
    }
    public void Hit02Zhuang()
    {
        target.enabled = true;
        baoJianSun.SetActive(true);
        BaoJianSunT.SetActive(false);
        BiaoZhuF();
        isShouChai = false;
        isShouZhuang = false;
        isBuJian = false;
        baoJianSun.transform.GetComponent<Animation>().Play("MenTou_Close");
        ColliderControlF();
        FlashClose();
        StopCoroutine("WaiterChai");
        zhiShiDian.SetActive(false);
    }
    /// <summary>
    /// Sets only isShouChai; ColliderControlF must run before bJS01's collider is re-enabled, or
    /// that board would end up unclickable.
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
        baoJianSun.transform.GetComponent<Animation>().Play("MenTou_Closed");
        BiaoZhuF();
        bJSFlash01.FlashingOn(Color.clear, Color.blue, 0.8f);
        bJS01.GetComponent<BoxCollider>().enabled = true;
        StopCoroutine("WaiterChai");
        zhiShiDian.SetActive(false);
    }
    public void Hit04Zhuang()
    {
        target.enabled = false;
        baoJianSun.SetActive(true);
        BaoJianSunT.SetActive(false);
        ColliderControlF();
        isShouChai = false;
        isShouZhuang = true;
        isBuJian = false;
        baoJianSun.transform.GetComponent<Animation>().Play("MenTou_Opend");
        BiaoZhuF();
        bJSFlash01.FlashingOn(Color.clear, Color.blue, 0.8f);
        bJS01.GetComponent<BoxCollider>().enabled = true;
        StopCoroutine("WaiterChai");
        zhiShiDian.SetActive(false);
    }
    /// <summary>
    /// Shows the see-through model in place of the solid one and sets only isBuJian, so held
    /// presses fill the panel; both board markers start hidden.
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
    }
    void BiaoZhuT()
    {
        biaoZhu01.SetActive(true);
        biaoZhu02.SetActive(true);
    }
    void BiaoZhuF()
    {
        // Stopping by name only affects coroutines started with the same name string, as in
        // Hit01Chai.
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
    /// Hides the panel but keeps the mode, so while isBuJian is set a new held press brings it
    /// back.
    /// </summary>
    public void Hit06CloseZhiShiDian()
    {
        zhiShiDian.SetActive(false);
    }
}
