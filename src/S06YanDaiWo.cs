/*
 * Steps a Unity scene through modes around a model driven by its Animation component. The public
 * Hit methods set three private flags and switch colliders, highlights, marker objects and an info
 * panel. Update checks those flags each frame against a mouse ray from the main camera. Two modes
 * arm one piece so a click plays a further clip; the third shows a see-through copy whose two
 * pieces fill the panel while the button is held over them.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class S06YanDaiWo : MonoBehaviour
{
    public GameObject baoJianSun, BaoJianSunT;
    public GameObject camerView;
    public GameObject biaoZhu01,biaoZhu02;
    //阉带窝板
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
    /// Turned on by Hit01Chai, Hit02Zhuang and a piece click in Update, and off by Hit03Chai,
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
        // With no collider under the mouse no branch runs, so the panel and highlights keep their
        // last state.
        if (Physics.Raycast(ray, out hit))
        {
            //拆
            if (isShouChai == true && hit.collider.gameObject.name == "SMJG01_WYDGS_EBo" && Input.GetMouseButtonDown(0))
            {
                // GetMouseButtonDown is true only in the frame of the press, so one click plays
                // the clip once; the collider and flashing that Hit03Chai turned on are switched
                // off again.
                bJS01.GetComponent<BoxCollider>().enabled = false;
                bJSFlash01.FlashingOff();
                baoJianSun.transform.GetComponent<Animation>().Play("YaDaiChai01");
                target.enabled = true;
            }
            //装
            if (isShouZhuang == true && Input.GetMouseButtonDown(0) && hit.collider.gameObject.name == "SMJG01_WYDGS_EBo")
            {
                // Same steps as above with the other clip; Hit03Chai and Hit04Zhuang never leave
                // both flags set, so at most one of these two branches runs.
                baoJianSun.transform.GetComponent<Animation>().Play("YaDaiZhuang01");
                bJS01.GetComponent<BoxCollider>().enabled = false;
                bJSFlash01.FlashingOff();
                target.enabled = true;
            }
            //不见
            if (isBuJian == true && Input.GetMouseButton(0))
            {
                // GetMouseButton stays true while held, so this runs every frame of the hold, and
                // the panel opens even when the ray hits neither named piece.
                zhiShiDian.SetActive(true);
                // Example: holding over the second piece while sprite01 shows swaps in sprite02
                // and resets the scroll once; later frames find sprite02 already set and leave the
                // scroll alone.
                Sprite page = panelContent.sprite;
                if (hit.collider.gameObject.name == "SMJG01_WYDGS_EBo")
                {
                    // Same grey for both pieces, with alpha 1 on the picked one and 0.15 on the
                    // other; reading material gives each renderer its own material copy.
                    bJS01T.GetComponent<MeshRenderer>().material.color = new Color(0.58f, 0.58f, 0.58f, 1.00f);
                    bJS02T.GetComponent<MeshRenderer>().material.color = new Color(0.58f, 0.58f, 0.58f, 0.15f);
                    biaoZhuT01.SetActive(true);
                    biaoZhuT02.SetActive(false);
                    panelContent.sprite = sprite01;
                    textName.text = "鹅脖";
                    // The panel height fits this piece's picture.
                    panelContent.GetComponent<RectTransform>().sizeDelta = new Vector2(360, 626);
                }
                else if (hit.collider.gameObject.name == "SMJG02_WYDGS_FuShou")
                {
                    bJS02T.GetComponent<MeshRenderer>().material.color = new Color(0.58f, 0.58f, 0.58f, 1.00f);
                    bJS01T.GetComponent<MeshRenderer>().material.color = new Color(0.58f, 0.58f, 0.58f, 0.15f);
                    biaoZhuT01.SetActive(false);
                    biaoZhuT02.SetActive(true);
                    panelContent.sprite = sprite02;
                    textName.text = "扶手";
                    panelContent.GetComponent<RectTransform>().sizeDelta = new Vector2(360, 626);
                }
                // The scrollbar value of 1 puts the view back at the top each time another
                // piece is picked, so holding the button does not undo scrolling.
                if (panelContent.sprite != page)
                {
                    scrollBarValue.GetComponent<Scrollbar>().value = 1;
                }
            }
        }
    }
    /// <summary>
    /// Clears all three flags so clicks in Update do nothing, hides the markers, turns off both
    /// piece colliders and highlights, closes the panel and plays the first clip.
    /// </summary>
    public void Hit01Chai()
    {
        target.enabled = true;
        baoJianSun.SetActive(true);
        BaoJianSunT.SetActive(false);
        // BiaoZhuF stops any earlier WaiterChai before the new one starts, so repeated calls
        // restart the 1.8-second wait.
        BiaoZhuF();
        isShouChai = false;
        isShouZhuang = false;
        isBuJian = false;
        baoJianSun.transform.GetComponent<Animation>().Play("YaDai_Open");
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
        baoJianSun.transform.GetComponent<Animation>().Play("YaDai_Close");
        ColliderControlF();
        FlashClose();
        StopCoroutine("WaiterChai");
        zhiShiDian.SetActive(false);
    }
    /// <summary>
    /// Arms the click branch by setting only isShouChai; ColliderControlF runs before bJS01's
    /// collider is turned back on, so only that piece stays clickable and flashing.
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
        baoJianSun.transform.GetComponent<Animation>().Play("YaDai_Closed");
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
        baoJianSun.transform.GetComponent<Animation>().Play("YaDai_Opend");
        BiaoZhuF();
        bJSFlash01.FlashingOn(Color.clear, Color.blue, 0.8f);
        bJS01.GetComponent<BoxCollider>().enabled = true;
        StopCoroutine("WaiterChai");
        zhiShiDian.SetActive(false);
    }
    /// <summary>
    /// Swaps in the see-through model and sets only isBuJian, so held presses drive the panel; both
    /// piece markers stay hidden until a piece is picked.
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
        // A name string only stops coroutines started with that same string, as Hit01Chai does.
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
    /// Closes the panel without changing mode; while isBuJian is set, the next held press opens it
    /// again.
    /// </summary>
    public void Hit06CloseZhiShiDian()
    {
        zhiShiDian.SetActive(false);
    }
}
