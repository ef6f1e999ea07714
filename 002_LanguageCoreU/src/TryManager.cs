using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using ZXing;
using ZXing.QrCode;

/// <summary>
/// Slot N is the group of fields ending in _N. Load callbacks pick a slot from a
/// ModeltoActiveStateManager value, while reqUpdateMaterial picks one by comparing a GameObject
/// against TryModel_1 to TryModel_4 by reference.
/// </summary>
public class TryManager : MonoBehaviour
{
    #region TryAdd
    /// <summary>
    ///   <para>Where Add it to Parent</para>
    /// </summary>
    [HideInInspector]
    public GameObject TryModel_1;
    [HideInInspector]
    public MoreDataManager TryModel_1_Data;
    /// <summary>
    /// The slot's parent Transform; on the exhibition screen Start moves and rotates this
    /// Transform's own parent and adds an AutoRotateModel to this one. TryModel_1 above is the
    /// slot's current model: load callbacks and reqUpdateMaterial read it, and reqHistoryModelClear
    /// sets it to null.
    /// </summary>
    [Header("Where Add it to Parent")] public Transform TryModel_1_parent;
    /// <summary>
    /// Objects listed here are destroyed immediately by reqHistoryModelClear; every entry must
    /// still be a live object when that runs, because each one is reached through its gameObject
    /// property.
    /// </summary>
    [HideInInspector]
    public List<GameObject> TryModel_1_List = new List<GameObject>();

    [HideInInspector]
    public GameObject TryModel_2;
    [HideInInspector]
    public MoreDataManager TryModel_2_Data;
    public Transform TryModel_2_parent;
    [HideInInspector]
    public List<GameObject> TryModel_2_List = new List<GameObject>();

    [HideInInspector]
    public GameObject TryModel_3;
    [HideInInspector]
    public MoreDataManager TryModel_3_Data;
    public Transform TryModel_3_parent;
    [HideInInspector]
    public List<GameObject> TryModel_3_List = new List<GameObject>();

    [HideInInspector]
    public GameObject TryModel_4;
    [HideInInspector]
    public MoreDataManager TryModel_4_Data;
    public Transform TryModel_4_parent;
    [HideInInspector]
    public List<GameObject> TryModel_4_List = new List<GameObject>();

    public RectTransform MoreTry_SelectBox;
    [HideInInspector]
    public int current_select_index = 0;

    /// <summary>
    /// Counter labels show current/total for their slot. Start hides all four; they become visible
    /// again only through the load callbacks, reqUpdateMaterial or reqTry2D. In Try2D mode only
    /// label 1 is used and labels 2 to 4 are hidden.
    /// </summary>
    public Text TryModel_1_Number;
    public Text TryModel_2_Number;
    public Text TryModel_3_Number;
    public Text TryModel_4_Number;

    public OpenDetailPanelCtrl DetailPanelCtrl;
    #endregion

    #region Exhibition

    /// <summary>
    /// Poster planes used only on the exhibition screen; on any other screen Start destroys them.
    /// Each needs a MeshRenderer, since ExhibitionTextureInvoke fetches one with GetComponent.
    /// </summary>
    [Header("ExhibitionPlane")]
    public GameObject ExhibitionPlane1;
    public GameObject ExhibitionPlane2;
    public GameObject ExhibitionPlane3;
    public GameObject ExhibitionPlane4;

    /// <summary>
    /// Textures cycled across the four planes; a null or empty array makes every rotation tick do
    /// nothing.
    /// </summary>
    public Texture[] ExhibitionTextureArray;

    /// <summary>
    /// Starting offsets 0 to 3 keep the four planes on different textures. ExhibitionTextureInvoke
    /// increments before applying, so with at least five textures the first tick shows indices 1,
    /// 2, 3 and 4.
    /// </summary>
    private int ExhibitionTexture1Index = 0;
    private int ExhibitionTexture2Index = 1;
    private int ExhibitionTexture3Index = 2;
    private int ExhibitionTexture4Index = 3;

    #endregion

    /// <summary>
    /// Fetched lazily from MainManager.Instance's GameObject the first time a Try2D path runs, then
    /// reused for every later call.
    /// </summary>
    private TryFor2DController tryFor2DController;

    #region PD_Slider

    public Button PDSliderButton;

    /// <summary>
    /// The adjust pair goes on PDSliderButton while the slider is hidden and the close pair while
    /// it is shown; ShowPDSlider does the swap.
    /// </summary>
    public Sprite PDSliderButton_adjust_default_btn;
    public Sprite PDSliderButton_adjust_pressed_btn;

    public Sprite PDSliderButton_close_default_btn;
    public Sprite PDSliderButton_close_pressed_btn;

    public Slider PDSlider;
    public Text PDSliderValue;

    public Text PDSliderTipText;

    /// <summary>
    /// Flipped by every ShowPDSlider call. When true, the next call shows the slider and clears the
    /// flag; when false, it hides the slider and sets the flag. At the field's default of false,
    /// the first call therefore hides the slider.
    /// </summary>
    [HideInInspector]
    public bool PDSliderBool;

    #endregion

    [HideInInspector]
    public Vector2 Try2DSizeDelta = Vector2.zero;

    /// <summary>
    /// Runs once when the component starts and leaves the counters, exhibition planes and PD
    /// controls in the state for the current MainScreen. MainManager.Instance must already exist
    /// here, as it is read without a null check.
    /// </summary>
    void Start()
    {
        // All counters begin hidden, whatever the scene had, so a label only appears once
        // something has loaded or been selected for that slot.
        if (this.TryModel_1_Number != null)
            this.TryModel_1_Number.gameObject.SetActive(false);
        if (this.TryModel_2_Number != null)
        {
            // With MainStyle set to Main_style_false, labels 2 and 4 are moved 240 units left on
            // local x from where the scene placed them; labels 1 and 3 stay put.
            if (MainManager.Instance.MainStyle == MainStyleType.Main_style_false)
            {
                this.TryModel_2_Number.gameObject.transform.localPosition = new Vector3(this.TryModel_2_Number.gameObject.transform.localPosition.x - 240f,
                    this.TryModel_2_Number.gameObject.transform.localPosition.y, this.TryModel_2_Number.gameObject.transform.localPosition.z);
            }                
            this.TryModel_2_Number.gameObject.SetActive(false);
        }
        if (this.TryModel_3_Number != null)
            this.TryModel_3_Number.gameObject.SetActive(false);
        if (this.TryModel_4_Number != null)
        {
            if (MainManager.Instance.MainStyle == MainStyleType.Main_style_false)
            {
                this.TryModel_4_Number.gameObject.transform.localPosition = new Vector3(this.TryModel_4_Number.gameObject.transform.localPosition.x - 240f,
                    this.TryModel_4_Number.gameObject.transform.localPosition.y, this.TryModel_4_Number.gameObject.transform.localPosition.z);
            }
            this.TryModel_4_Number.gameObject.SetActive(false);
        }       

        // On the exhibition screen, models sit on auto-rotating parents, posters start rotating
        // and the PD controls are hidden. Every other screen takes the else branch and removes the
        // exhibition objects.
        if (MainManager.Instance.MainScreen == ScreenName.Exhibition)
        {
            #region 3D
            // Both the parent Transform and its own parent must exist. The outer Transform is set
            // to local position (0, 0, 0.27) and turned 180 degrees about y, while the
            // AutoRotateModel goes on the inner one.
            if (this.TryModel_1_parent != null && this.TryModel_1_parent.transform.parent != null)
            {
                this.TryModel_1_parent.transform.parent.localPosition = new Vector3(0, 0, 0.27f);
                this.TryModel_1_parent.transform.parent.localRotation = Quaternion.Euler(0, 180, 0);
                //旋转展示
                this.TryModel_1_parent.gameObject.AddComponent<AutoRotateModel>();
                // GetComponent returns the first AutoRotateModel on the object, which is the one
                // just added unless one was already there.
                this.TryModel_1_parent.gameObject.GetComponent<AutoRotateModel>().v = new Vector3(0, 30, 0);
            }
            // Slots 2 to 4 get the same placement, rotation and AutoRotateModel as slot 1, each
            // guarded by its own null checks.
            if (this.TryModel_2_parent != null && this.TryModel_2_parent.transform.parent != null)
            {
                this.TryModel_2_parent.transform.parent.localPosition = new Vector3(0, 0, 0.27f);
                this.TryModel_2_parent.transform.parent.localRotation = Quaternion.Euler(0, 180, 0);
                //旋转展示
                this.TryModel_2_parent.gameObject.AddComponent<AutoRotateModel>();
                this.TryModel_2_parent.gameObject.GetComponent<AutoRotateModel>().v = new Vector3(0, 30, 0);
            }
            if (this.TryModel_3_parent != null && this.TryModel_3_parent.transform.parent != null)
            {
                this.TryModel_3_parent.transform.parent.localPosition = new Vector3(0, 0, 0.27f);
                this.TryModel_3_parent.transform.parent.localRotation = Quaternion.Euler(0, 180, 0);
                //旋转展示
                this.TryModel_3_parent.gameObject.AddComponent<AutoRotateModel>();
                this.TryModel_3_parent.gameObject.GetComponent<AutoRotateModel>().v = new Vector3(0, 30, 0);
            }
            if (this.TryModel_4_parent != null && this.TryModel_4_parent.transform.parent != null)
            {
                this.TryModel_4_parent.transform.parent.localPosition = new Vector3(0, 0, 0.27f);
                this.TryModel_4_parent.transform.parent.localRotation = Quaternion.Euler(0, 180, 0);
                //旋转展示
                this.TryModel_4_parent.gameObject.AddComponent<AutoRotateModel>();
                this.TryModel_4_parent.gameObject.GetComponent<AutoRotateModel>().v = new Vector3(0, 30, 0);
            }
            #endregion
            #region 2D
            // The planes are switched on here, but their textures first change only at the first
            // ExhibitionTextureInvoke call, five seconds later.
            if (this.ExhibitionPlane1 != null)
                this.ExhibitionPlane1.SetActive(true);
            if (this.ExhibitionPlane2 != null)
                this.ExhibitionPlane2.SetActive(true);
            if (this.ExhibitionPlane3 != null)
                this.ExhibitionPlane3.SetActive(true);
            if (this.ExhibitionPlane4 != null)
                this.ExhibitionPlane4.SetActive(true);

            // The method is found by its name string, first called after 5 seconds and then every
            // 5 seconds until cancelled. Renaming ExhibitionTextureInvoke without changing this
            // string stops the rotation without any compile error.
            this.InvokeRepeating("ExhibitionTextureInvoke", 5, 5);
            #endregion
            #region PD

            // PDSliderButton and PDSlider are used without null checks, so both must be assigned
            // whenever the exhibition screen is shown.
            this.PDSliderButton.gameObject.SetActive(false);
            this.PDSlider.gameObject.SetActive(false);
            #endregion
        }
        else
        {
            // Off the exhibition screen the planes are destroyed, and their fields and the texture
            // array are set to null. ExhibitionTextureInvoke would then find nothing to update
            // even if it were invoked.
            Destroy(ExhibitionPlane1);
            Destroy(ExhibitionPlane2);
            Destroy(ExhibitionPlane3);
            Destroy(ExhibitionPlane4);

            ExhibitionPlane1 = null;
            ExhibitionPlane2 = null;
            ExhibitionPlane3 = null;
            ExhibitionPlane4 = null;
            ExhibitionTextureArray = null;
        }
    }

    /// <summary>
    /// 海报轮换
    /// </summary>
    private void ExhibitionTextureInvoke()
    {
        // Does nothing for a null or empty array, which is the state Start leaves on
        // non-exhibition screens.
        if (ExhibitionTextureArray!=null && ExhibitionTextureArray.Length > 0)
        {
            #region ExhibitionPlane1
            // Each index is advanced and reset to 0 once it reaches Length, rather than taken
            // modulo. With 2 textures, the starting indices 0, 1, 2, 3 become 1, 0, 0, 0 on the
            // first tick and 0, 1, 1, 1 on the second. So with fewer than four textures, some
            // planes show the same one.
            this.ExhibitionTexture1Index++;
            if (this.ExhibitionTexture1Index >= ExhibitionTextureArray.Length)
            {
                this.ExhibitionTexture1Index = 0;
            }
            if (this.ExhibitionPlane1 != null)
            {
                // Renderer.material gives this renderer its own material instance, so setting
                // _MainTex changes only this plane and not others sharing the material asset.
                this.ExhibitionPlane1.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", ExhibitionTextureArray[this.ExhibitionTexture1Index]);
            }
            #endregion
            #region ExhibitionPlane2
            this.ExhibitionTexture2Index++;
            if (this.ExhibitionTexture2Index >= ExhibitionTextureArray.Length)
            {
                this.ExhibitionTexture2Index = 0;
            }
            if (this.ExhibitionPlane2 != null)
            {
                this.ExhibitionPlane2.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", ExhibitionTextureArray[this.ExhibitionTexture2Index]);
            }
            #endregion
            #region ExhibitionPlane3
            this.ExhibitionTexture3Index++;
            if (this.ExhibitionTexture3Index >= ExhibitionTextureArray.Length)
            {
                this.ExhibitionTexture3Index = 0;
            }
            if (this.ExhibitionPlane3 != null)
            {
                this.ExhibitionPlane3.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", ExhibitionTextureArray[this.ExhibitionTexture3Index]);
            }
            #endregion
            #region ExhibitionPlane4
            this.ExhibitionTexture4Index++;
            if (this.ExhibitionTexture4Index >= ExhibitionTextureArray.Length)
            {
                this.ExhibitionTexture4Index = 0;
            }
            if (this.ExhibitionPlane4 != null)
            {
                this.ExhibitionPlane4.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", ExhibitionTextureArray[this.ExhibitionTexture4Index]);
            }
            #endregion
        }
    }

    /// <summary>
    /// Passes every argument unchanged to the resource manager and registers reqLoadStateCallback.
    /// The counter for the slot named by activeModel is then updated here when loading succeeds or
    /// fails.
    /// </summary>
    public void reqLoadTryModel(
        CommodityEntityTypeManager m_Type,
        string product_id,
        string modelUrl,
        int modelVersion,
        float A_Value,
        float DBL_Value,
        ModeltoActiveStateManager activeModel,
        bool IsContrast)
    {
        MainManager.Instance.resourceManager.reqLoadTryModel(m_Type,
            product_id,
            modelUrl,
            modelVersion,
            A_Value,
            DBL_Value,
            activeModel,
            IsContrast,
            this.reqLoadStateCallback);
    }
    #region Model Inforamtion
    /// <summary>
    /// Loading Model Status Callback
    /// <para>callback status</para>
    /// </summary>
    private void reqLoadStateCallback(ModeltoActiveStateManager activeModel, ModelLoadedStateManager index, string str)
    {
        // activeModel picks the slot; any value other than the four slot states is ignored. Only
        // Try3D mode touches a label, so in Try2D mode the counters are left for reqTry2D to set.
        if (activeModel == ModeltoActiveStateManager.TryModel_1_Active)
        {
            if (index == ModelLoadedStateManager.LoadOK)
            {
                // On success the counter starts at 1 of the material count, so a ModelJsonManager
                // listing 3 material names gives 1/3. TryModel_1 must already refer to the loaded
                // object when this runs; if it is null, the label is left as it was.
                if (MainManager.Instance.TryTypeMode == TryTypeManager.Try3D)
                {
                    if (this.TryModel_1_Number != null && TryModel_1 != null)
                    {
                        this.TryModel_1_Number.gameObject.SetActive(true);
                        this.TryModel_1_Number.text = "1/" + TryModel_1.GetComponent<ModelJsonManager>().materialNameArray.Length;
                    }
                }
            }
            else
            {
                // Any state other than LoadOK shows 0/0 on the slot's label.
                if (MainManager.Instance.TryTypeMode == TryTypeManager.Try3D && this.TryModel_1_Number != null)
                {
                    this.TryModel_1_Number.gameObject.SetActive(true);
                    this.TryModel_1_Number.text = "0/0";
                }
            }
        }
        else if (activeModel == ModeltoActiveStateManager.TryModel_2_Active)
        {
            // Slots 2 to 4 repeat the slot 1 logic against their own model field and label.
            if (index == ModelLoadedStateManager.LoadOK)
            {
                if (MainManager.Instance.TryTypeMode == TryTypeManager.Try3D)
                {
                    if (this.TryModel_2_Number != null && TryModel_2 != null)
                    {
                        this.TryModel_2_Number.gameObject.SetActive(true);
                        this.TryModel_2_Number.text = "1/" + TryModel_2.GetComponent<ModelJsonManager>().materialNameArray.Length;
                    }
                }
            }
            else
            {
                if (MainManager.Instance.TryTypeMode == TryTypeManager.Try3D && this.TryModel_2_Number != null)
                {
                    this.TryModel_2_Number.gameObject.SetActive(true);
                    this.TryModel_2_Number.text = "0/0";
                }
            }
        }
        else if (activeModel == ModeltoActiveStateManager.TryModel_3_Active)
        {
            if (index == ModelLoadedStateManager.LoadOK)
            {
                if (MainManager.Instance.TryTypeMode == TryTypeManager.Try3D)
                {
                    if (this.TryModel_3_Number != null && TryModel_3 != null)
                    {
                        this.TryModel_3_Number.gameObject.SetActive(true);
                        this.TryModel_3_Number.text = "1/" + TryModel_3.GetComponent<ModelJsonManager>().materialNameArray.Length;
                    }
                }
            }
            else
            {
                if (MainManager.Instance.TryTypeMode == TryTypeManager.Try3D && this.TryModel_3_Number != null)
                {
                    this.TryModel_3_Number.gameObject.SetActive(true);
                    this.TryModel_3_Number.text = "0/0";
                }
            }
        }
        else if (activeModel == ModeltoActiveStateManager.TryModel_4_Active)
        {
            if (index == ModelLoadedStateManager.LoadOK)
            {
                if (MainManager.Instance.TryTypeMode == TryTypeManager.Try3D)
                {
                    if (this.TryModel_4_Number != null && TryModel_4 != null)
                    {
                        this.TryModel_4_Number.gameObject.SetActive(true);
                        this.TryModel_4_Number.text = "1/" + TryModel_4.GetComponent<ModelJsonManager>().materialNameArray.Length;
                    }
                }
            }
            else
            {
                if (MainManager.Instance.TryTypeMode == TryTypeManager.Try3D && this.TryModel_4_Number != null)
                {
                    this.TryModel_4_Number.gameObject.SetActive(true);
                    this.TryModel_4_Number.text = "0/0";
                }
            }
        }
        else
        {
        }
    }
    #endregion

    #region 美瞳
    /// <summary>
    /// req load model for 美瞳
    /// </summary>
    public void reqLoadTryMeitong(CommodityEntityTypeManager m_Type, MeitongInfoManager meitongData,string product_id, string modelUrl, string modelShader, ModeltoActiveStateManager activeModel, bool IsContrast)
    {
        // The resource manager receives the result of ScriptCoreU.AnonymousCoreU.Clone rather than
        // meitongData itself, and reqLoadMeitongCallback is registered for the outcome.
        var meitongData_Clone = ScriptCoreU.AnonymousCoreU.Clone<MeitongInfoManager>(meitongData);
        MainManager.Instance.resourceManager.reqLoadTryMeitong(m_Type, meitongData_Clone, product_id, modelUrl, modelShader, activeModel, IsContrast, this.reqLoadMeitongCallback);
    }
    /// <summary>
    ///  Loading Model Status Callback
    /// <para>callback status</para>
    /// </summary>
    private void reqLoadMeitongCallback(ModeltoActiveStateManager activeModel, ModelLoadedStateManager index, string str)
    {
        // Uses the same slot and mode selection as reqLoadStateCallback, but the total comes from
        // MeitongData.model_30d_url on the model's ModelJsonManager instead of materialNameArray.
        // With 5 URLs, a successful load shows 1/5.
        if (activeModel == ModeltoActiveStateManager.TryModel_1_Active)
        {
            if (index == ModelLoadedStateManager.LoadOK)
            {
                if (MainManager.Instance.TryTypeMode == TryTypeManager.Try3D)
                {
                    if (this.TryModel_1_Number != null && TryModel_1 != null)
                    {
                        this.TryModel_1_Number.gameObject.SetActive(true);
                        var m_ModelJsonManager = TryModel_1.GetComponent<ModelJsonManager>();
                        // Slot 1 falls back to 0/0 when the ModelJsonManager, its MeitongData or
                        // the URL list is missing.
                        if (m_ModelJsonManager != null && m_ModelJsonManager.MeitongData != null && m_ModelJsonManager.MeitongData.model_30d_url != null)
                        {
                            this.TryModel_1_Number.text = "1/" + m_ModelJsonManager.MeitongData.model_30d_url.Count;
                        }
                        else
                        {
                            this.TryModel_1_Number.text = "0/0";
                        }
                    }
                }
            }
            else
            {
                if (MainManager.Instance.TryTypeMode == TryTypeManager.Try3D && this.TryModel_1_Number != null)
                {
                    this.TryModel_1_Number.gameObject.SetActive(true);
                    this.TryModel_1_Number.text = "0/0";
                }
            }
        }
        else if (activeModel == ModeltoActiveStateManager.TryModel_2_Active)
        {
            // Slots 2 to 4 read the ModelJsonManager, MeitongData and model_30d_url chain without
            // null checks, so each of these must be present when LoadOK arrives for those slots.
            if (index == ModelLoadedStateManager.LoadOK)
            {
                if (MainManager.Instance.TryTypeMode == TryTypeManager.Try3D)
                {
                    if (this.TryModel_2_Number != null && TryModel_2 != null)
                    {
                        this.TryModel_2_Number.gameObject.SetActive(true);
                        this.TryModel_2_Number.text = "1/" + TryModel_2.GetComponent<ModelJsonManager>().MeitongData.model_30d_url.Count;
                    }
                }
            }
            else
            {
                if (MainManager.Instance.TryTypeMode == TryTypeManager.Try3D && this.TryModel_2_Number != null)
                {
                    this.TryModel_2_Number.gameObject.SetActive(true);
                    this.TryModel_2_Number.text = "0/0";
                }
            }
        }
        else if (activeModel == ModeltoActiveStateManager.TryModel_3_Active)
        {
            if (index == ModelLoadedStateManager.LoadOK)
            {
                if (MainManager.Instance.TryTypeMode == TryTypeManager.Try3D)
                {
                    if (this.TryModel_3_Number != null && TryModel_3 != null)
                    {
                        this.TryModel_3_Number.gameObject.SetActive(true);
                        this.TryModel_3_Number.text = "1/" + TryModel_3.GetComponent<ModelJsonManager>().MeitongData.model_30d_url.Count;
                    }
                }
            }
            else
            {
                if (MainManager.Instance.TryTypeMode == TryTypeManager.Try3D && this.TryModel_3_Number != null)
                {
                    this.TryModel_3_Number.gameObject.SetActive(true);
                    this.TryModel_3_Number.text = "0/0";
                }
            }
        }
        else if (activeModel == ModeltoActiveStateManager.TryModel_4_Active)
        {
            if (index == ModelLoadedStateManager.LoadOK)
            {
                if (MainManager.Instance.TryTypeMode == TryTypeManager.Try3D)
                {
                    if (this.TryModel_4_Number != null && TryModel_4 != null)
                    {
                        this.TryModel_4_Number.gameObject.SetActive(true);
                        this.TryModel_4_Number.text = "1/" + TryModel_4.GetComponent<ModelJsonManager>().MeitongData.model_30d_url.Count;
                    }
                }
            }
            else
            {
                if (MainManager.Instance.TryTypeMode == TryTypeManager.Try3D && this.TryModel_4_Number != null)
                {
                    this.TryModel_4_Number.gameObject.SetActive(true);
                    this.TryModel_4_Number.text = "0/0";
                }
            }
        }
        else
        {
        }
    }
    #endregion
    /// <summary>
    /// Model History Clear
    /// </summary>
    public void reqHistoryModelClear()
    {
        // Each slot's model reference is cleared, every object in its list is destroyed
        // immediately, and the list is emptied. The lists themselves are kept, so later loads can
        // add to them. Because TryModel_N becomes null, the slot buttons do nothing in Try3D mode
        // until a new model is assigned.
        TryModel_1 = null;
        if (TryModel_1_List != null)
        {
            if (TryModel_1_List.Count > 0)
            {
                for (int i = 0; i < TryModel_1_List.Count; i++)
                {
                    // DestroyImmediate removes the object at once rather than at the end of the
                    // frame, so nothing later in this frame still finds it. The entry is nulled
                    // before Clear empties the list.
                    UnityEngine.Object.DestroyImmediate(TryModel_1_List[i].gameObject);
                    TryModel_1_List[i] = null;
                }
                TryModel_1_List.Clear();
            }
        }
        TryModel_2 = null;
        if (TryModel_2_List != null)
        {
            if (TryModel_2_List.Count > 0)
            {
                for (int i = 0; i < TryModel_2_List.Count; i++)
                {
                    UnityEngine.Object.DestroyImmediate(TryModel_2_List[i].gameObject);
                    TryModel_2_List[i] = null;
                }
                TryModel_2_List.Clear();
            }
        }
        TryModel_3 = null;
        if (TryModel_3_List != null)
        {
            if (TryModel_3_List.Count > 0)
            {
                for (int i = 0; i < TryModel_3_List.Count; i++)
                {
                    UnityEngine.Object.DestroyImmediate(TryModel_3_List[i].gameObject);
                    TryModel_3_List[i] = null;
                }
                TryModel_3_List.Clear();
            }
        }
        TryModel_4 = null;
        if (TryModel_4_List != null)
        {
            if (TryModel_4_List.Count > 0)
            {
                for (int i = 0; i < TryModel_4_List.Count; i++)
                {
                    UnityEngine.Object.DestroyImmediate(TryModel_4_List[i].gameObject);
                    TryModel_4_List[i] = null;
                }
                TryModel_4_List.Clear();
            }
        }
    }
    /// <summary>
    /// material update
    /// </summary>
    /// <param name="_object"></param>
    /// <param name="updateIndex"></param>
    public void reqUpdateMaterial(GameObject _object, UpdateMaterialIndexManager updateIndex)
    {
        // Steps the look one place forward or back, wrapping at both ends. Because the index moves
        // by exactly one, it stays in range as long as the stored index already was. Try3D works
        // on the given model; Try2D ignores _object and steps the 2D image list of
        // MainManager.Instance.CommodityEntity.
        if (MainManager.Instance.TryTypeMode == TryTypeManager.Try3D)
        {
            //3D模型
            if (_object == null)
                return;
            // A model without a ModelJsonManager gets null here, and the method then does nothing.
            ModelJsonManager m_ModelJsonManager = _object.GetComponent<ModelJsonManager>();
            if (_object != null && m_ModelJsonManager != null)
            {
                // The three glasses types share one path that cycles materialNameArray by name.
                // Entity_Beautyglasses cycles the MeitongData URL list by index, and any other
                // type does nothing.
                if (m_ModelJsonManager.m_Type == CommodityEntityTypeManager.Entity_Sunglasses
                  || m_ModelJsonManager.m_Type == CommodityEntityTypeManager.Entity_Myopiaglasses
                  || m_ModelJsonManager.m_Type == CommodityEntityTypeManager.Entity_Functionalglasses)
                {
                    int matLength = m_ModelJsonManager.materialNameArray.Length;
                    // With a single material there is nothing to cycle, so the method returns
                    // without touching the index or the label.
                    if (matLength == 1)
                    {
                        return;
                    }
                    // Worked wrap with 4 materials: index 3 plus one gives 4, which is above 3, so
                    // it becomes 0; index 0 minus one gives -1, so it becomes 3.
                    int materialIndex = m_ModelJsonManager.materialIndex;
                    if (updateIndex == UpdateMaterialIndexManager.addIndex)
                    {
                        materialIndex = materialIndex + 1;
                    }
                    else
                    {
                        materialIndex = materialIndex - 1;
                    }
                    if (materialIndex > matLength - 1)
                    {
                        materialIndex = 0;
                    }
                    else if (materialIndex < 0)
                    {
                        materialIndex = matLength - 1;
                    }

                    // The new material is requested first and the index stored after it, so the
                    // ModelJsonManager holds the index of the last material requested. Stepping
                    // forward from index 1 of 4 stores 2 and shows 3/4.
                    MainManager.Instance.resourceManager.reqLoadTryMaterial(_object, m_ModelJsonManager.materialNameArray[materialIndex]);
                    m_ModelJsonManager.materialIndex = materialIndex;

                    // The label is chosen by comparing _object with the four slot models by
                    // reference; an object in no slot updates no label.
                    if (_object == TryModel_1)
                    {
                        if (this.TryModel_1_Number != null)
                        {
                            this.TryModel_1_Number.gameObject.SetActive(true);
                            this.TryModel_1_Number.text = (materialIndex + 1) + "/" + TryModel_1.GetComponent<ModelJsonManager>().materialNameArray.Length;
                        }
                    }
                    else if (_object == TryModel_2)
                    {
                        if (this.TryModel_2_Number != null)
                        {
                            this.TryModel_2_Number.gameObject.SetActive(true);
                            this.TryModel_2_Number.text = (materialIndex + 1) + "/" + TryModel_2.GetComponent<ModelJsonManager>().materialNameArray.Length;
                        }
                    }
                    else if (_object == TryModel_3)
                    {
                        if (this.TryModel_3_Number != null)
                        {
                            this.TryModel_3_Number.gameObject.SetActive(true);
                            this.TryModel_3_Number.text = (materialIndex + 1) + "/" + TryModel_3.GetComponent<ModelJsonManager>().materialNameArray.Length;
                        }
                    }
                    else if (_object == TryModel_4)
                    {
                        if (this.TryModel_4_Number != null)
                        {
                            this.TryModel_4_Number.gameObject.SetActive(true);
                            this.TryModel_4_Number.text = (materialIndex + 1) + "/" + TryModel_4.GetComponent<ModelJsonManager>().materialNameArray.Length;
                        }
                    }
                }
                else if (m_ModelJsonManager.m_Type == CommodityEntityTypeManager.Entity_Beautyglasses)
                {
                    // Missing MeitongData or a missing URL list makes this a no-op. The step and
                    // wrap match the material path, but the load goes through
                    // doLoadMaterialForMeitong with the index, and the total shown is the URL
                    // count.
                    if (m_ModelJsonManager.MeitongData != null && m_ModelJsonManager.MeitongData.model_30d_url != null)
                    {
                        int matLength = m_ModelJsonManager.MeitongData.model_30d_url.Count;
                        if (matLength == 1)
                        {
                            return;
                        }
                        int materialIndex = m_ModelJsonManager.materialIndex;
                        if (updateIndex == UpdateMaterialIndexManager.addIndex)
                        {
                            materialIndex = materialIndex + 1;
                        }
                        else
                        {
                            materialIndex = materialIndex - 1;
                        }
                        if (materialIndex > matLength - 1)
                        {
                            materialIndex = 0;
                        }
                        else if (materialIndex < 0)
                        {
                            materialIndex = matLength - 1;
                        }
          
                        MainManager.Instance.resourceManager.doLoadMaterialForMeitong(_object, materialIndex);
                        m_ModelJsonManager.materialIndex = materialIndex;

                        if (_object == TryModel_1)
                        {
                            if (this.TryModel_1_Number != null)
                            {
                                this.TryModel_1_Number.gameObject.SetActive(true);
                                this.TryModel_1_Number.text = (materialIndex + 1) + "/" + m_ModelJsonManager.MeitongData.model_30d_url.Count;
                            }
                        }
                        else if (_object == TryModel_2)
                        {
                            if (this.TryModel_2_Number != null)
                            {
                                this.TryModel_2_Number.gameObject.SetActive(true);
                                this.TryModel_2_Number.text = (materialIndex + 1) + "/" + m_ModelJsonManager.MeitongData.model_30d_url.Count;
                            }
                        }
                        else if (_object == TryModel_3)
                        {
                            if (this.TryModel_3_Number != null)
                            {
                                this.TryModel_3_Number.gameObject.SetActive(true);
                                this.TryModel_3_Number.text = (materialIndex + 1) + "/" + m_ModelJsonManager.MeitongData.model_30d_url.Count;
                            }
                        }
                        else if (_object == TryModel_4)
                        {
                            if (this.TryModel_4_Number != null)
                            {
                                this.TryModel_4_Number.gameObject.SetActive(true);
                                this.TryModel_4_Number.text = (materialIndex + 1) + "/" + m_ModelJsonManager.MeitongData.model_30d_url.Count;
                            }
                        }
                    }
                }
                else
                {
                }
            }
        }
        else if (MainManager.Instance.TryTypeMode == TryTypeManager.Try2D)
        {
            // Only one 2D image is shown, so the position is kept on the entity's
            // modelInfoManager.try20dIndex rather than on a model. It is shared by every slot's
            // buttons and survives between calls.
            if (this.tryFor2DController == null)
            {
                this.tryFor2DController = MainManager.Instance.gameObject.GetComponent<TryFor2DController>();
            }
            //平面效果
            if (MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.GlassesType1)
            {
                // GlassesType1 expects a CommodityEntity_Sunglasses. The as-cast gives null for
                // any other entity, and with no entity, no modelInfoManager or an empty
                // model_20d_url the branch does nothing. GlassesType0 and GlassesType2 below do
                // the same with Myopiaglasses and Functionalglasses entities.
                CommodityEntity_Sunglasses entity_Sunglasses = MainManager.Instance.CommodityEntity as CommodityEntity_Sunglasses;
                if (entity_Sunglasses != null
                    && entity_Sunglasses.modelInfoManager != null
                    && entity_Sunglasses.modelInfoManager.model_20d_url != null
                    && entity_Sunglasses.modelInfoManager.model_20d_url.Count > 0)
                {
                    int matLength = entity_Sunglasses.modelInfoManager.model_20d_url.Count;
                    if (matLength == 1)
                    {
                        return;
                    }
                    int materialIndex = entity_Sunglasses.modelInfoManager.try20dIndex;
                    if (updateIndex == UpdateMaterialIndexManager.addIndex)
                    {
                        materialIndex = materialIndex + 1;
                    }
                    else
                    {
                        materialIndex = materialIndex - 1;
                    }
                    if (materialIndex > matLength - 1)
                    {
                        materialIndex = 0;
                    }
                    else if (materialIndex < 0)
                    {
                        materialIndex = matLength - 1;
                    }

                    // The download is asynchronous. try20dIndex and the label are updated right
                    // after the request, before the texture arrives, and the callback hands the
                    // texture to reqInstanceTry2dImage once it does. With 3 URLs and try20dIndex
                    // 2, a forward step requests URL 0, stores 0 and shows 1/3.
                    MainManager.Instance.resourceManager.reqDownloadImage(entity_Sunglasses.modelInfoManager.model_20d_url[materialIndex], (texture) =>
                    {
                        tryFor2DController.reqInstanceTry2dImage(texture);
                    }, false, 8);

                    entity_Sunglasses.modelInfoManager.try20dIndex = materialIndex;

                    // Whichever slot's button started the step, the result appears on label 1 and
                    // labels 2 to 4 are hidden.
                    if (this.TryModel_1_Number != null)
                    {
                        this.TryModel_1_Number.gameObject.SetActive(true);
                        this.TryModel_1_Number.text = (materialIndex + 1) + "/" + entity_Sunglasses.modelInfoManager.model_20d_url.Count;
                    }
                    if (this.TryModel_2_Number != null)
                    {
                        this.TryModel_2_Number.gameObject.SetActive(false);
                    }
                    if (this.TryModel_3_Number != null)
                    {
                        this.TryModel_3_Number.gameObject.SetActive(false);
                    }
                    if (this.TryModel_4_Number != null)
                    {
                        this.TryModel_4_Number.gameObject.SetActive(false);
                    }
                }
            }
            else if (MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.GlassesType0)
            {
                // Same step, wrap, download and label logic for a CommodityEntity_Myopiaglasses
                // entity.
                CommodityEntity_Myopiaglasses entity_Myopiaglasses = MainManager.Instance.CommodityEntity as CommodityEntity_Myopiaglasses;
                if (entity_Myopiaglasses != null
                    && entity_Myopiaglasses.modelInfoManager != null
                    && entity_Myopiaglasses.modelInfoManager.model_20d_url != null
                    && entity_Myopiaglasses.modelInfoManager.model_20d_url.Count > 0)
                {
                    int matLength = entity_Myopiaglasses.modelInfoManager.model_20d_url.Count;
                    if (matLength == 1)
                    {
                        return;
                    }
                    int materialIndex = entity_Myopiaglasses.modelInfoManager.try20dIndex;
                    if (updateIndex == UpdateMaterialIndexManager.addIndex)
                    {
                        materialIndex = materialIndex + 1;
                    }
                    else
                    {
                        materialIndex = materialIndex - 1;
                    }
                    if (materialIndex > matLength - 1)
                    {
                        materialIndex = 0;
                    }
                    else if (materialIndex < 0)
                    {
                        materialIndex = matLength - 1;
                    }

                    MainManager.Instance.resourceManager.reqDownloadImage(entity_Myopiaglasses.modelInfoManager.model_20d_url[materialIndex], (texture) =>
                    {
                        tryFor2DController.reqInstanceTry2dImage(texture);
                    }, false, 8);

                    entity_Myopiaglasses.modelInfoManager.try20dIndex = materialIndex;

                    if (this.TryModel_1_Number != null)
                    {
                        this.TryModel_1_Number.gameObject.SetActive(true);
                        this.TryModel_1_Number.text = (materialIndex + 1) + "/" + entity_Myopiaglasses.modelInfoManager.model_20d_url.Count;
                    }
                    if (this.TryModel_2_Number != null)
                    {
                        this.TryModel_2_Number.gameObject.SetActive(false);
                    }
                    if (this.TryModel_3_Number != null)
                    {
                        this.TryModel_3_Number.gameObject.SetActive(false);
                    }
                    if (this.TryModel_4_Number != null)
                    {
                        this.TryModel_4_Number.gameObject.SetActive(false);
                    }
                }
            }
            else if (MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.GlassesType2)
            {
                // Same step, wrap, download and label logic for a
                // CommodityEntity_Functionalglasses entity.
                CommodityEntity_Functionalglasses entity_Functionalglasses = MainManager.Instance.CommodityEntity as CommodityEntity_Functionalglasses;
                if (entity_Functionalglasses != null
                    && entity_Functionalglasses.modelInfoManager != null
                    && entity_Functionalglasses.modelInfoManager.model_20d_url != null
                    && entity_Functionalglasses.modelInfoManager.model_20d_url.Count > 0)
                {
                    int matLength = entity_Functionalglasses.modelInfoManager.model_20d_url.Count;
                    if (matLength == 1)
                    {
                        return;
                    }
                    int materialIndex = entity_Functionalglasses.modelInfoManager.try20dIndex;
                    if (updateIndex == UpdateMaterialIndexManager.addIndex)
                    {
                        materialIndex = materialIndex + 1;
                    }
                    else
                    {
                        materialIndex = materialIndex - 1;
                    }
                    if (materialIndex > matLength - 1)
                    {
                        materialIndex = 0;
                    }
                    else if (materialIndex < 0)
                    {
                        materialIndex = matLength - 1;
                    }

                    MainManager.Instance.resourceManager.reqDownloadImage(entity_Functionalglasses.modelInfoManager.model_20d_url[materialIndex], (texture) =>
                    {
                        tryFor2DController.reqInstanceTry2dImage(texture);
                    }, false, 8);

                    entity_Functionalglasses.modelInfoManager.try20dIndex = materialIndex;

                    if (this.TryModel_1_Number != null)
                    {
                        this.TryModel_1_Number.gameObject.SetActive(true);
                        this.TryModel_1_Number.text = (materialIndex + 1) + "/" + entity_Functionalglasses.modelInfoManager.model_20d_url.Count;
                    }
                    if (this.TryModel_2_Number != null)
                    {
                        this.TryModel_2_Number.gameObject.SetActive(false);
                    }
                    if (this.TryModel_3_Number != null)
                    {
                        this.TryModel_3_Number.gameObject.SetActive(false);
                    }
                    if (this.TryModel_4_Number != null)
                    {
                        this.TryModel_4_Number.gameObject.SetActive(false);
                    }
                }
            }
            else
            {
            }
        }
    }

    /// <summary>
    /// Jumps straight to Index instead of stepping. The bounds check runs only when MainScreen is
    /// Main: there, a count of 1 or an Index at or past the count returns with no change. So with 3
    /// materials, Index 2 loads the third and shows 3/3, while Index 3 is ignored. On other screens
    /// Index is used as given, and it is never checked against zero. Callers must pass a value from
    /// 0 to count minus one.
    /// </summary>
    public void reqUpdateMaterial(GameObject _object, int Index)
    {
        if (MainManager.Instance.TryTypeMode == TryTypeManager.Try3D)
        {
            //3D模型
            if (_object == null)
                return;
            ModelJsonManager m_ModelJsonManager = _object.GetComponent<ModelJsonManager>();
            if (_object != null && m_ModelJsonManager != null)
            {
                if (m_ModelJsonManager.m_Type == CommodityEntityTypeManager.Entity_Sunglasses
                 || m_ModelJsonManager.m_Type == CommodityEntityTypeManager.Entity_Myopiaglasses
                 || m_ModelJsonManager.m_Type == CommodityEntityTypeManager.Entity_Functionalglasses)
                {
                    int matLength = m_ModelJsonManager.materialNameArray.Length;

                    if (MainManager.Instance.MainScreen == ScreenName.Main)
                    {
                        if (matLength == 1 || matLength <= Index)
                        {
                            return;
                        }
                    }

                    // As in the stepping overload, the material is requested before the index is
                    // stored, and the label is picked by reference match against the slot models;
                    // Index 0 of 5 shows 1/5.
                    MainManager.Instance.resourceManager.reqLoadTryMaterial(_object, m_ModelJsonManager.materialNameArray[Index]);
                    m_ModelJsonManager.materialIndex = Index;

                    if (_object == TryModel_1)
                    {
                        if (this.TryModel_1_Number != null)
                        {
                            this.TryModel_1_Number.gameObject.SetActive(true);
                            this.TryModel_1_Number.text = (Index+1) + "/" + TryModel_1.GetComponent<ModelJsonManager>().materialNameArray.Length;
                        }
                    }
                    else if (_object == TryModel_2)
                    {
                        if (this.TryModel_2_Number != null)
                        {
                            this.TryModel_2_Number.gameObject.SetActive(true);
                            this.TryModel_2_Number.text = (Index + 1) + "/" + TryModel_2.GetComponent<ModelJsonManager>().materialNameArray.Length;
                        }
                    }
                    else if (_object == TryModel_3)
                    {
                        if (this.TryModel_3_Number != null)
                        {
                            this.TryModel_3_Number.gameObject.SetActive(true);
                            this.TryModel_3_Number.text = (Index + 1) + "/" + TryModel_3.GetComponent<ModelJsonManager>().materialNameArray.Length;
                        }
                    }
                    else if (_object == TryModel_4)
                    {
                        if (this.TryModel_4_Number != null)
                        {
                            this.TryModel_4_Number.gameObject.SetActive(true);
                            this.TryModel_4_Number.text = (Index + 1) + "/" + TryModel_4.GetComponent<ModelJsonManager>().materialNameArray.Length;
                        }
                    }
                }
                else if (m_ModelJsonManager.m_Type == CommodityEntityTypeManager.Entity_Beautyglasses)
                {
                    if (m_ModelJsonManager.MeitongData != null && m_ModelJsonManager.MeitongData.model_30d_url != null)
                    {
                        int matLength = m_ModelJsonManager.MeitongData.model_30d_url.Count;
                        // The Meitong path applies the same Main-only check, against the URL count
                        // instead of the material count.
                        if (MainManager.Instance.MainScreen == ScreenName.Main)
                        {
                            if (matLength == 1 || matLength <= Index)
                            {
                                return;
                            }
                        }

                        MainManager.Instance.resourceManager.doLoadMaterialForMeitong(_object, Index);
                        m_ModelJsonManager.materialIndex = Index;

                        if (_object == TryModel_1)
                        {
                            if (this.TryModel_1_Number != null)
                            {
                                this.TryModel_1_Number.gameObject.SetActive(true);
                                this.TryModel_1_Number.text = (Index + 1) + "/" + m_ModelJsonManager.MeitongData.model_30d_url.Count;
                            }
                        }
                        else if (_object == TryModel_2)
                        {
                            if (this.TryModel_2_Number != null)
                            {
                                this.TryModel_2_Number.gameObject.SetActive(true);
                                this.TryModel_2_Number.text = (Index + 1) + "/" + m_ModelJsonManager.MeitongData.model_30d_url.Count;
                            }
                        }
                        else if (_object == TryModel_3)
                        {
                            if (this.TryModel_3_Number != null)
                            {
                                this.TryModel_3_Number.gameObject.SetActive(true);
                                this.TryModel_3_Number.text = (Index + 1) + "/" + m_ModelJsonManager.MeitongData.model_30d_url.Count;
                            }
                        }
                        else if (_object == TryModel_4)
                        {
                            if (this.TryModel_4_Number != null)
                            {
                                this.TryModel_4_Number.gameObject.SetActive(true);
                                this.TryModel_4_Number.text = (Index + 1) + "/" + m_ModelJsonManager.MeitongData.model_30d_url.Count;
                            }
                        }
                    }
                }
                else
                {
                }
            }
        }
        else if (MainManager.Instance.TryTypeMode == TryTypeManager.Try2D)
        {
            // In Try2D the index is written to the entity's try20dIndex and shown on label 1 only,
            // as in the stepping overload.
            if (this.tryFor2DController == null)
            {
                this.tryFor2DController = MainManager.Instance.gameObject.GetComponent<TryFor2DController>();
            }
            //平面效果
            if (MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.GlassesType1)
            {
                CommodityEntity_Sunglasses entity_Sunglasses = MainManager.Instance.CommodityEntity as CommodityEntity_Sunglasses;
                if (entity_Sunglasses != null
                    && entity_Sunglasses.modelInfoManager != null
                    && entity_Sunglasses.modelInfoManager.model_20d_url != null
                    && entity_Sunglasses.modelInfoManager.model_20d_url.Count > 0)
                {
                    int matLength = entity_Sunglasses.modelInfoManager.model_20d_url.Count;
                    // For sunglasses the count and Index check is limited to the Main screen.
                    if (MainManager.Instance.MainScreen == ScreenName.Main)
                    {
                        if (matLength == 1 || matLength <= Index)
                        {
                            return;
                        }
                    }

                    // The image for Index is requested asynchronously; the stored index and the
                    // label change at once without waiting for the texture.
                    MainManager.Instance.resourceManager.reqDownloadImage(entity_Sunglasses.modelInfoManager.model_20d_url[Index], (texture) =>
                    {
                        tryFor2DController.reqInstanceTry2dImage(texture);
                    }, false, 8);

                    entity_Sunglasses.modelInfoManager.try20dIndex = Index;

                    if (this.TryModel_1_Number != null)
                    {
                        this.TryModel_1_Number.gameObject.SetActive(true);
                        this.TryModel_1_Number.text = (Index + 1) + "/" + entity_Sunglasses.modelInfoManager.model_20d_url.Count;
                    }
                    if (this.TryModel_2_Number != null)
                    {
                        this.TryModel_2_Number.gameObject.SetActive(false);
                    }
                    if (this.TryModel_3_Number != null)
                    {
                        this.TryModel_3_Number.gameObject.SetActive(false);
                    }
                    if (this.TryModel_4_Number != null)
                    {
                        this.TryModel_4_Number.gameObject.SetActive(false);
                    }
                }
            }
            else if (MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.GlassesType0)
            {
                CommodityEntity_Myopiaglasses entity_Myopiaglasses = MainManager.Instance.CommodityEntity as CommodityEntity_Myopiaglasses;
                if (entity_Myopiaglasses != null
                    && entity_Myopiaglasses.modelInfoManager != null
                    && entity_Myopiaglasses.modelInfoManager.model_20d_url != null
                    && entity_Myopiaglasses.modelInfoManager.model_20d_url.Count > 0)
                {
                    int matLength = entity_Myopiaglasses.modelInfoManager.model_20d_url.Count;
                    // Myopia and functional glasses check the count and Index on every screen,
                    // unlike the sunglasses branch above.
                    if (matLength == 1 || matLength <= Index)
                    {
                        return;
                    }

                    MainManager.Instance.resourceManager.reqDownloadImage(entity_Myopiaglasses.modelInfoManager.model_20d_url[Index], (texture) =>
                    {
                        tryFor2DController.reqInstanceTry2dImage(texture);
                    }, false, 8);

                    entity_Myopiaglasses.modelInfoManager.try20dIndex = Index;

                    if (this.TryModel_1_Number != null)
                    {
                        this.TryModel_1_Number.gameObject.SetActive(true);
                        this.TryModel_1_Number.text = (Index + 1) + "/" + entity_Myopiaglasses.modelInfoManager.model_20d_url.Count;
                    }
                    if (this.TryModel_2_Number != null)
                    {
                        this.TryModel_2_Number.gameObject.SetActive(false);
                    }
                    if (this.TryModel_3_Number != null)
                    {
                        this.TryModel_3_Number.gameObject.SetActive(false);
                    }
                    if (this.TryModel_4_Number != null)
                    {
                        this.TryModel_4_Number.gameObject.SetActive(false);
                    }
                }
            }
            else if (MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.GlassesType2)
            {
                CommodityEntity_Functionalglasses entity_Functionalglasses = MainManager.Instance.CommodityEntity as CommodityEntity_Functionalglasses;
                if (entity_Functionalglasses != null
                    && entity_Functionalglasses.modelInfoManager != null
                    && entity_Functionalglasses.modelInfoManager.model_20d_url != null
                    && entity_Functionalglasses.modelInfoManager.model_20d_url.Count > 0)
                {
                    int matLength = entity_Functionalglasses.modelInfoManager.model_20d_url.Count;
                    if (matLength == 1 || matLength <= Index)
                    {
                        return;
                    }

                    MainManager.Instance.resourceManager.reqDownloadImage(entity_Functionalglasses.modelInfoManager.model_20d_url[Index], (texture) =>
                    {
                        tryFor2DController.reqInstanceTry2dImage(texture);
                    }, false, 8);

                    entity_Functionalglasses.modelInfoManager.try20dIndex = Index;

                    if (this.TryModel_1_Number != null)
                    {
                        this.TryModel_1_Number.gameObject.SetActive(true);
                        this.TryModel_1_Number.text = (Index + 1) + "/" + entity_Functionalglasses.modelInfoManager.model_20d_url.Count;
                    }
                    if (this.TryModel_2_Number != null)
                    {
                        this.TryModel_2_Number.gameObject.SetActive(false);
                    }
                    if (this.TryModel_3_Number != null)
                    {
                        this.TryModel_3_Number.gameObject.SetActive(false);
                    }
                    if (this.TryModel_4_Number != null)
                    {
                        this.TryModel_4_Number.gameObject.SetActive(false);
                    }
                }
            }
            else
            {
            }
        }
    }


    /// <summary>
    /// Each button handler passes its slot's current model and a direction to the stepping
    /// reqUpdateMaterial. In Try3D a slot with no model does nothing; in Try2D the model is
    /// ignored, so every slot's buttons step the same 2D image list.
    /// </summary>
    public void TryModel_1_add_CilckEventTrigger()
    {
        this.reqUpdateMaterial(TryModel_1, UpdateMaterialIndexManager.addIndex);
    }
    public void TryModel_1_del_CilckEventTrigger()
    {
        this.reqUpdateMaterial(TryModel_1, UpdateMaterialIndexManager.delIndex);
    }
    public void TryModel_2_add_CilckEventTrigger()
    {
        this.reqUpdateMaterial(TryModel_2, UpdateMaterialIndexManager.addIndex);
    }
    public void TryModel_2_del_ilckEventTrigger()
    {
        this.reqUpdateMaterial(TryModel_2, UpdateMaterialIndexManager.delIndex);
    }
    public void TryModel_3_add_CilckEventTrigger()
    {
        this.reqUpdateMaterial(TryModel_3, UpdateMaterialIndexManager.addIndex);
    }
    public void TryModel_3_del_CilckEventTrigger()
    {
        this.reqUpdateMaterial(TryModel_3, UpdateMaterialIndexManager.delIndex);
    }
    public void TryModel_4_add_CilckEventTrigger()
    {
        this.reqUpdateMaterial(TryModel_4, UpdateMaterialIndexManager.addIndex);
    }
    public void TryModel_4_del_CilckEventTrigger()
    {
        this.reqUpdateMaterial(TryModel_4, UpdateMaterialIndexManager.delIndex);
    }



    /// <summary>
    /// Starts the 2D view on the first image of the current entity's model_20d_url; type picks the
    /// expected entity class as in the Try2D branch of reqUpdateMaterial. If URLs exist and the
    /// controller's Try2dTrue is set, label 1 shows 1/N and the first URL is downloaded. If the
    /// entity is missing, of another class or has no URLs, label 1 shows 0/0. If URLs exist but
    /// Try2dTrue is false, nothing changes.
    /// </summary>
    public void reqTry2D(ClassificationTypeManager type)
    {
        if (this.tryFor2DController == null)
        {
            this.tryFor2DController = MainManager.Instance.gameObject.GetComponent<TryFor2DController>();
        }
        if (type == ClassificationTypeManager.GlassesType1)
        {
            CommodityEntity_Sunglasses entity_Sunglasses = MainManager.Instance.CommodityEntity as CommodityEntity_Sunglasses;
            if (entity_Sunglasses != null
                && entity_Sunglasses.modelInfoManager != null
                && entity_Sunglasses.modelInfoManager.model_20d_url != null
                && entity_Sunglasses.modelInfoManager.model_20d_url.Count > 0)
            {
                // The labels are set before the download starts, so 1/N shows while the image is
                // still loading, and also if the download yields nothing.
                if (tryFor2DController.Try2dTrue)
                {
                    if (this.TryModel_1_Number != null)
                    {
                        this.TryModel_1_Number.gameObject.SetActive(true);
                        this.TryModel_1_Number.text = "1/" + entity_Sunglasses.modelInfoManager.model_20d_url.Count;
                    }

                    if (this.TryModel_2_Number != null)
                    {
                        this.TryModel_2_Number.gameObject.SetActive(false);
                    }
                    if (this.TryModel_3_Number != null)
                    {
                        this.TryModel_3_Number.gameObject.SetActive(false);
                    }
                    if (this.TryModel_4_Number != null)
                    {
                        this.TryModel_4_Number.gameObject.SetActive(false);
                    }

                    // A null texture from the download resets the 2D image through InitTry2DImage
                    // instead of instancing a new one.
                    MainManager.Instance.resourceManager.reqDownloadImage(entity_Sunglasses.modelInfoManager.model_20d_url[0], (texture) =>
                    {
                        if (texture != null)
                        {
                            tryFor2DController.reqInstanceTry2dImage(texture);
                        }
                        else
                        {
                            tryFor2DController.InitTry2DImage();
                        }
                    }, false, 8);
                }

            }
            else
            {
                // With no usable entity or URL list, label 1 reads 0/0 and the other labels are
                // hidden.
                if (this.TryModel_1_Number != null)
                {
                    this.TryModel_1_Number.gameObject.SetActive(true);
                    this.TryModel_1_Number.text = "0/0";
                }
                if (this.TryModel_2_Number != null)
                {
                    this.TryModel_2_Number.gameObject.SetActive(false);
                }
                if (this.TryModel_3_Number != null)
                {
                    this.TryModel_3_Number.gameObject.SetActive(false);
                }
                if (this.TryModel_4_Number != null)
                {
                    this.TryModel_4_Number.gameObject.SetActive(false);
                }
            }
        }
        else if (type == ClassificationTypeManager.GlassesType0)
        {
            CommodityEntity_Myopiaglasses entity_Myopiaglasses = MainManager.Instance.CommodityEntity as CommodityEntity_Myopiaglasses;
            if (entity_Myopiaglasses != null
                && entity_Myopiaglasses.modelInfoManager != null
                && entity_Myopiaglasses.modelInfoManager.model_20d_url != null
                && entity_Myopiaglasses.modelInfoManager.model_20d_url.Count > 0)
            {
                if (tryFor2DController.Try2dTrue && tryFor2DController.Try2dTrue)
                {
                    if (this.TryModel_1_Number != null)
                    {
                        this.TryModel_1_Number.gameObject.SetActive(true);
                        this.TryModel_1_Number.text = "1/" + entity_Myopiaglasses.modelInfoManager.model_20d_url.Count;
                    }
                    if (this.TryModel_2_Number != null)
                    {
                        this.TryModel_2_Number.gameObject.SetActive(false);
                    }
                    if (this.TryModel_3_Number != null)
                    {
                        this.TryModel_3_Number.gameObject.SetActive(false);
                    }
                    if (this.TryModel_4_Number != null)
                    {
                        this.TryModel_4_Number.gameObject.SetActive(false);
                    }
                    MainManager.Instance.resourceManager.reqDownloadImage(entity_Myopiaglasses.modelInfoManager.model_20d_url[0], (texture) =>
                     {
                         if (texture != null)
                         {
                             tryFor2DController.reqInstanceTry2dImage(texture);
                         }
                         else
                         {
                             tryFor2DController.InitTry2DImage();
                         }
                     }, false, 8);
                }
            }
            else
            {
                if (this.TryModel_1_Number != null)
                {
                    this.TryModel_1_Number.gameObject.SetActive(true);
                    this.TryModel_1_Number.text = "0/0";
                }
                if (this.TryModel_2_Number != null)
                {
                    this.TryModel_2_Number.gameObject.SetActive(false);
                }
                if (this.TryModel_3_Number != null)
                {
                    this.TryModel_3_Number.gameObject.SetActive(false);
                }
                if (this.TryModel_4_Number != null)
                {
                    this.TryModel_4_Number.gameObject.SetActive(false);
                }
            }
        }
        else if (type == ClassificationTypeManager.GlassesType2)
        {
            CommodityEntity_Functionalglasses entity_Functionalglasses = MainManager.Instance.CommodityEntity as CommodityEntity_Functionalglasses;
            if (entity_Functionalglasses != null
                && entity_Functionalglasses.modelInfoManager != null
                && entity_Functionalglasses.modelInfoManager.model_20d_url != null
                && entity_Functionalglasses.modelInfoManager.model_20d_url.Count > 0)
            {
                if (tryFor2DController.Try2dTrue && tryFor2DController.Try2dTrue)
                {
                    if (this.TryModel_1_Number != null)
                    {
                        this.TryModel_1_Number.gameObject.SetActive(true);
                        this.TryModel_1_Number.text = "1/" + entity_Functionalglasses.modelInfoManager.model_20d_url.Count;
                    }
                    if (this.TryModel_2_Number != null)
                    {
                        this.TryModel_2_Number.gameObject.SetActive(false);
                    }
                    if (this.TryModel_3_Number != null)
                    {
                        this.TryModel_3_Number.gameObject.SetActive(false);
                    }
                    if (this.TryModel_4_Number != null)
                    {
                        this.TryModel_4_Number.gameObject.SetActive(false);
                    }
                    MainManager.Instance.resourceManager.reqDownloadImage(entity_Functionalglasses.modelInfoManager.model_20d_url[0], (texture) =>
                    {
                        if (texture != null)
                        {
                            tryFor2DController.reqInstanceTry2dImage(texture);
                        }
                        else
                        {
                            tryFor2DController.InitTry2DImage();
                        }
                    }, false, 8);
                }
            }
            else
            {
                if (this.TryModel_1_Number != null)
                {
                    this.TryModel_1_Number.gameObject.SetActive(true);
                    this.TryModel_1_Number.text = "0/0";
                }
                if (this.TryModel_2_Number != null)
                {
                    this.TryModel_2_Number.gameObject.SetActive(false);
                }
                if (this.TryModel_3_Number != null)
                {
                    this.TryModel_3_Number.gameObject.SetActive(false);
                }
                if (this.TryModel_4_Number != null)
                {
                    this.TryModel_4_Number.gameObject.SetActive(false);
                }
            }
        }
        else
        {
        }
    }
    #region PD_Slider
    /// <summary>
    /// Toggles the PD slider and swaps the button artwork to match, driven and flipped by
    /// PDSliderBool.
    /// </summary>
    public void ShowPDSlider()
    {
        // SpriteState is a struct, so this copy is edited and then assigned back to the button;
        // editing it without the assignment would leave the button unchanged. Only the pressed
        // sprite goes through SpriteState, while the normal sprite is set directly on the button
        // image.
        var sprite = PDSliderButton.spriteState;
        // When the flag is true, the close artwork and the slider are shown and the flag is
        // cleared, so the next call hides the slider.
        if (this.PDSliderBool == true)
        {
            sprite.pressedSprite = this.PDSliderButton_close_pressed_btn;
            PDSliderButton.spriteState = sprite;
            PDSliderButton.image.sprite = this.PDSliderButton_close_default_btn;
            this.PDSliderBool = false;
            this.PDSlider.gameObject.SetActive(true);
        }
        else
        {
            // When the flag is false, the adjust artwork is shown, the slider is hidden and the
            // flag is set, so the next call shows the slider again.
            sprite.pressedSprite = this.PDSliderButton_adjust_pressed_btn;
            PDSliderButton.spriteState = sprite;
            PDSliderButton.image.sprite = this.PDSliderButton_adjust_default_btn;
            this.PDSliderBool = true;
            this.PDSlider.gameObject.SetActive(false);
        }
    }
    public void PDSliderValueChanged()
    {
    }

    /// <summary>
    /// pd Value Change
    /// </summary>
    /// <param name="value"></param>
    public void pdValueChanged(float value)
    {
    }
    /// <summary>
    /// Empties the tip text when a label is assigned, then cancels every pending Invoke of this
    /// method by name. If it was scheduled with InvokeRepeating, it therefore runs once and stops.
    /// </summary>
    private void clearPDSliderTipText()
    {
        if (this.PDSliderTipText != null)
        this.PDSliderTipText.text = string.Empty;
        base.CancelInvoke("clearPDSliderTipText");
    }
    #endregion
}
