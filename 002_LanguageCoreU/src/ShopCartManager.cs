/*
 * Runs a shopping-cart panel. Opening it moves pending orders from a temporary list into the main
 * order list and creates a row for each from a template. It then switches between the empty-state
 * panel and the action buttons, and shows an item count capped at "99+". The total-price text adds
 * up the prices of selected orders. That text is rebuilt on each language change, through a
 * subscription made in Start and removed in OnDestroy.
 */
using System.Collections.Generic;
using LanguageCoreU;
using ScriptCoreU;
using UnityEngine;
using UnityEngine.UI;

public partial class ShopCartManager : MonoBehaviour
{
    private List<Toggle> listToggle = new List<Toggle>();
    /// <summary>
    /// Set by OpenShopCart and cleared by CloseShopCart; while it is true, OpenShopCart acts as a
    /// close toggle instead of reloading rows.
    /// </summary>
    private bool IsOpen;
    public GameObject ShopCartPanel;
    public GameObject ShopCartContent;
    public GameObject ShopCartClone;
    public GameObject NoContentPanel;
    public Text TotalText;
    public Toggle AllSelectToggle;
    public Text ShopCartCount;
    public GameObject ClearButton;
    public GameObject Settlement;

    [HideInInspector]
    public List<Commodity_OrderMonomer> OrderMonomer;
    [HideInInspector]
    public List<Commodity_OrderMonomer> OrderMonomer_Temp;

    [Header("ShopCartAttributePanel")]
    public ShopCartAttributeParameters m_ShopCartAttributeParameters = new ShopCartAttributeParameters();

    //用于选择组合镜片
    [Header("选择组合镜片")]
    public GameObject CollocationLensPanel;
    public Transform CollocationLensContent;
    public GameObject CollocationLensClone;
    public Button CollocationLensSureButton;
    public Button CollocationLensCloseButton;

    //没有可搭配的数据请输入
    public GameObject CollocationLensNoContent;

    Vector3 HyperopiaVector3 = new Vector3(320, -48, 0);
    Vector3 WaitforOptometryVector3 = new Vector3(540, -48, 0);

    [Header("LookOptometryDatePanel")]
    public LookOptometryParameters m_LookOptometryParameters = new LookOptometryParameters();

    [Header("删除购物车订单是搭配商品时的提示信息框")]
    public GameObject DelectPackagePanel;
    public Button Button_sure;
    public Button Button_cancel;

    // Use this for initialization
    void Start ()
    {
        // Both lists are nulled here, so OpenShopCart creates the main list on first use.
        OrderMonomer = null;
        OrderMonomer_Temp = null;
        // Must be paired with the removal in OnDestroy so the event stops calling into a destroyed
        // component.
        LanguageCore.reqLanguageUpdate += reqLanguageUpdate;
    }

    void OnDestroy()
    {
        LanguageCore.reqLanguageUpdate -= reqLanguageUpdate;
    }

    void reqLanguageUpdate()
    {
        updatePrite();
    }
    public void OpenShopCart()
    {
        // A repeated call closes the panel if it is still shown, and never adds rows a second
        // time.
        if(IsOpen)
        {
            if (ShopCartPanel.activeSelf)
            {
                CloseShopCart();
            }
            return;
        }

        IsOpen = true;
        ShopCartPanel.SetActive(true);

        ClassificationManager mClassificationManager = MainManager.Instance.gameObject.GetComponent<ClassificationManager>();
        if (MainManager.Instance.mainUIManager.IsOpenFilter)
        {
            MainManager.Instance.mainUIManager.Filter_eventTirigger();
        }
        if (OrderMonomer == null)
        {
            OrderMonomer = new List<Commodity_OrderMonomer>();
        }

        //防止删除无数据的本地订单，添加此判断
        if (OrderMonomer == null || OrderMonomer.Count == 0)
        {
            OrderMonomerController[] ss = ShopCartContent.GetComponentsInChildren<OrderMonomerController>();
            if (ss != null)
            {
                for (int i = 0; i < ss.Length; i++)
                {
                    if (ss[i].gameObject.name == "orderEntity")
                    {
                        // DestroyImmediate removes the rows now, before new clones are parented
                        // under the same content in this call.
                        DestroyImmediate(ss[i].gameObject);
                    }
                }
            }
        }
        ShopCartContent.GetComponent<RectTransform>().localPosition = Vector3.zero;
        if (OrderMonomer_Temp != null && OrderMonomer_Temp.Count != 0)
        {
            for (int i = 0; i < OrderMonomer_Temp.Count; i++)
            {
                // The name set below is what lets the cleanup above find this row on a later open.
                GameObject clone = Instantiate(ShopCartClone);
                clone.SetActive(true);
                clone.transform.SetParent(ShopCartContent.transform);
                clone.GetComponent<RectTransform>().localScale = Vector3.one;
                clone.name = "orderEntity";
                Commodity_OrderMonomer m_Commodity_OrderMonomer = OrderMonomer_Temp[i];
                // The object returned by Clone goes into both OrderMonomer and the row, so
                // clearing OrderMonomer_Temp afterwards does not empty the displayed rows.
                m_Commodity_OrderMonomer = m_Commodity_OrderMonomer.Clone();
                OrderMonomer.Add(m_Commodity_OrderMonomer);
                OrderMonomerController ss = clone.GetComponent<OrderMonomerController>();
                ss.orderMonomer = m_Commodity_OrderMonomer;
                ss.LoadOrderData();
            }
            OrderMonomer_Temp.Clear();
        }
        IsNullOrder();
        // Select-all is reset to off on every open.
        if (AllSelectToggle != null && AllSelectToggle.isOn)
        {
            AllSelectToggle.isOn = false;
        }
        // The temporary list was cleared above whenever it held items, so this is effectively
        // OrderMonomer.Count; for example, 120 orders show "99+" and 99 show "99".
        int TCount = (OrderMonomer != null ? OrderMonomer.Count : 0) + (OrderMonomer_Temp != null ? OrderMonomer_Temp.Count : 0);
        ShopCartCount.text = TCount <= 99 ? TCount + "" : "99+";
    }

    /// <summary>
    /// A null or empty order list shows the no-content panel and hides the clear and settlement
    /// buttons; any orders reverse both.
    /// </summary>
    public void IsNullOrder()
    {
        if (OrderMonomer == null || OrderMonomer.Count == 0)
        {
            if (!NoContentPanel.activeSelf)
            {
                NoContentPanel.SetActive(true);
            }
            ShowOrHideContent(false);
        }
        else
        {
            if (NoContentPanel.activeSelf)
            {
                NoContentPanel.SetActive(false);
            }
            ShowOrHideContent(true);
        }
    }

    /// <summary>
    /// SetActive is called only when the current state differs from the requested one.
    /// </summary>
    void ShowOrHideContent(bool _bool)
    {
        if(_bool)
        {
            if(!ClearButton.activeSelf)
            {
                ClearButton.SetActive(true);
            }
            if (!Settlement.activeSelf)
            {
                Settlement.SetActive(true);
            }
        }
        else
        {
            if (ClearButton.activeSelf)
            {
                ClearButton.SetActive(false);
            }
            if (Settlement.activeSelf)
            {
                Settlement.SetActive(false);
            }
        }
    }

    /// <param name="clearPrite">是否清空价格</param>
    public void updatePrite(bool clearPrite=false)
    {
        if (!clearPrite)
        {
            float price = 0;
            if (OrderMonomer != null)
            {
                for (int i = 0; i < OrderMonomer.Count; i++)
                {
                    if (OrderMonomer[i].IsSelect)
                        price += OrderMonomer[i].orderPrite;
                }
            }

            if (TotalText != null)
            {
                TotalText.text = LanguageHelper.GetLanguage(401) +
                                 "<color=red>" + MainManager.Instance.PriceStyle(price + "", 30) + "</color>   " + LanguageHelper.GetLanguage(402);
            }
        }
        else
        {
            if (TotalText != null)
            {
                TotalText.text = LanguageHelper.GetLanguage(401) +
                                 "<color=red>" + MainManager.Instance.PriceStyle("0", 30) + "</color>   " + LanguageHelper.GetLanguage(402);
            }
        }
    }

    /// <summary>
    /// Only hides the panel and clears the flag; the orders and their rows are kept for the next
    /// open.
    /// </summary>
    public void CloseShopCart()
    {
        IsOpen = false;
        if (ShopCartPanel != null)
        {
            ShopCartPanel.SetActive(false);
        }
    }
}
