/*
 * Drives a pop-up More menu with three text buttons that switch MainManager between 2D and 3D
 * try-on, toggle one-touch try-on, and enter or leave try-on contrast. Clicking this object opens
 * or closes the panel. It also closes three seconds after opening, on a classification change, and
 * after a button acts. Each label names the state a click would switch to, uses a Chinese
 * fallback, and gets font size 30 for Chinese and 18 otherwise. EventController events apply the
 * same toggles, then call the matching controller on MainManager's object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class MoreFunctionPanelCtrl : MonoBehaviour {

    // More菜单面板（Try / Contract）
    [Tooltip("MoreMenuPanel")]
    public GameObject        MoreMenuPanel;

    // 按钮（2D Try / 3D Try）
    [Tooltip("2DTry or 3DTry")]
    public GameObject        MoreMenuButton1;

    // 按钮（One-Touch Try / Restore Product List）
    [Tooltip("OneKeyTry or Restore Product List")]
    public GameObject        MoreMenuButton2;

    // 按钮（Try-on Contrast / Exit Contrast）
    [Tooltip("More to Try")]
    public GameObject        MoreMenuButton3;

    // More菜单面板是否使用
    private bool             isUse                = false;
    // More菜单面板是否打开
    private bool             isOpen               = false;

    /// <summary>
    /// Language the labels were last built for. Besides choosing the font size, it lets OnEnable
    /// skip a rebuild when the language has not changed; before any refresh it holds "Chinese".
    /// </summary>
    private string                  language                = "Chinese";

    // Use this for initialization
    void Start () {
        
        // All clicks, on this object and on the three buttons, go to one handler that tells them
        // apart by the GameObject passed in; only the buttons get press and release highlighting.
        EventTriggerListener.Get(this.gameObject).reqOnPointerClick                 = MoreMenuPointerClickFunc;
        EventTriggerListener.Get(MoreMenuButton1.gameObject).reqOnPointerClick      = MoreMenuPointerClickFunc;
        EventTriggerListener.Get(MoreMenuButton1.gameObject).reqOnPointerDown       = MoreMenuPointerDown;      // 触碰按钮按下
        EventTriggerListener.Get(MoreMenuButton1.gameObject).reqOnPointerUp         = MoreMenuPointerUp;        // 触碰按钮抬起

        EventTriggerListener.Get(MoreMenuButton2.gameObject).reqOnPointerClick      = MoreMenuPointerClickFunc;
        EventTriggerListener.Get(MoreMenuButton2.gameObject).reqOnPointerDown       = MoreMenuPointerDown;      // 触碰按钮按下
        EventTriggerListener.Get(MoreMenuButton2.gameObject).reqOnPointerUp         = MoreMenuPointerUp;        // 触碰按钮抬起
        
        EventTriggerListener.Get(MoreMenuButton3.gameObject).reqOnPointerClick      = MoreMenuPointerClickFunc;
        EventTriggerListener.Get(MoreMenuButton3.gameObject).reqOnPointerDown       = MoreMenuPointerDown;      // 触碰按钮按下
        EventTriggerListener.Get(MoreMenuButton3.gameObject).reqOnPointerUp         = MoreMenuPointerUp;        // 触碰按钮抬起

        // These subscriptions are made in Start and dropped in OnDestroy, so the toggles keep
        // updating labels while the object is disabled, whereas the language hook lives only
        // between OnEnable and OnDisable.
        EventController.Instance.doUpdateClassificationType += doUpdateClassificationType;
        EventController.Instance.doTryFor2D                 += doTryFor2D;
        EventController.Instance.doTryForQuarivik               += doTryForQuarivik;
        EventController.Instance.doTryForContrast           += doTryForContrast;
    }

    void OnEnable()
    {
        LanguageCoreU.LanguageCore.reqLanguageUpdate                += reqLanguageUpdate;
        // LanguageCore.Instance is read only when LanguageProperties reports an instance, and
        // labels are rebuilt only when its language differs from the cached one.
        if( LanguageCoreU.LanguageProperties.hasInstance == true && 
            language != LanguageCoreU.LanguageCore.Instance.Language.language )
        {
            reqLanguageUpdate ();
        }
    }

    void OnDisable()
    {
        LanguageCoreU.LanguageCore.reqLanguageUpdate                -= reqLanguageUpdate;
    }

    /// <summary>
    /// Relabels every button from current MainManager state; for example, in Try2D mode button 1
    /// shows the 3D key because a click would switch to 3D. A TryTypeMode or TryTypeState outside
    /// the two checked values leaves that label's text as it was.
    /// </summary>
    void reqLanguageUpdate()
    {
        // The cache is updated first so the font-size test below uses the new language.
        language = LanguageCoreU.LanguageCore.Instance.Language.language;

        if (MainManager.Instance.TryTypeMode == TryTypeManager.Try2D)
        {
            MoreMenuButton1.GetComponent<Text>().text           = LanguageCoreU.LanguageCore.Instance.GetValueByKey("Main.Home.3DVirtualTryon", "3D试戴");
        }
        else if (MainManager.Instance.TryTypeMode == TryTypeManager.Try3D)
        {
            MoreMenuButton1.GetComponent<Text>().text           = LanguageCoreU.LanguageCore.Instance.GetValueByKey("Main.Home.2DVirtualTryon", "2D试戴");
        }

        if (MainManager.Instance.IsTryForQuarivik == false)
        {
            MoreMenuButton2.GetComponent<Text>().text           = LanguageCoreU.LanguageCore.Instance.GetValueByKey("Main.Home.OnekeyTryon", "一键试戴");
        }
        else
        {
            MoreMenuButton2.GetComponent<Text>().text           = LanguageCoreU.LanguageCore.Instance.GetValueByKey("Main.Home.BackOnekeyTryon", "恢复产品列表");
        }

        if (MainManager.Instance.TryTypeState == TryTypeManager.MoreTry)
        {
            MoreMenuButton3.GetComponent<Text>().text           = LanguageCoreU.LanguageCore.Instance.GetValueByKey("Main.Home.BackTryonContrast", "退出对比");
        }
        else if (MainManager.Instance.TryTypeState == TryTypeManager.OneTry)
        {
            MoreMenuButton3.GetComponent<Text>().text           = LanguageCoreU.LanguageCore.Instance.GetValueByKey("Main.Home.VirtualTryonContrast", "试戴对比");
        }

        // Font size follows the cached language string alone: "Chinese" gives 30 and any other
        // value gives 18.
        if (language == "Chinese")
        {
            MoreMenuButton1.GetComponent<Text>().fontSize       = 30;
            MoreMenuButton2.GetComponent<Text>().fontSize       = 30;
            MoreMenuButton3.GetComponent<Text>().fontSize       = 30;
        }
        else
        {
            MoreMenuButton1.GetComponent<Text>().fontSize       = 18;
            MoreMenuButton2.GetComponent<Text>().fontSize       = 18;
            MoreMenuButton3.GetComponent<Text>().fontSize       = 18;
        }
    }

    void OnDestroy()
    {
        EventController.Instance.doUpdateClassificationType     -= doUpdateClassificationType;
        EventController.Instance.doTryFor2D                     -= doTryFor2D;
        EventController.Instance.doTryForQuarivik                   -= doTryForQuarivik;
        EventController.Instance.doTryForContrast               -= doTryForContrast;
    }

    // 点击Menu菜单
    void MoreMenuPointerClickFunc(GameObject go, PointerEventData eventData)
    {
        // Dispatches by source. This object toggles the panel. Each button first removes the
        // native measurement, then, when the menu allows it, flips its MainManager state, relabels
        // itself, closes the panel and calls its controller with true.
        if( go == this.gameObject )
        {
            // Dropping any pending auto-close restarts the three-second count on each open and
            // keeps an old timer from firing after a manual close.
            if (IsInvoking("InvokeCloseMoreMenu"))
            {
                CancelInvoke("InvokeCloseMoreMenu");
            }

            // A click while open just closes the panel; only an opening click recomputes isUse and
            // arms the timer.
            if( isOpen == true )
            {
                isOpen              = false;
            }
            else
            {
                isOpen              = true;
                // The menu works for the three glasses categories, and its contrast button also for
                // coloured contact lenses; isUse is set only when the menu opens, so it keeps that
                // value until the next open.
                if(MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.GlassesType0 ||
                   MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.GlassesType1 ||
                   MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.GlassesType2 ||
                   MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.BeautyContactLenses )
                {
                    isUse       = true;
                }
                else
                {
                    isUse       = false;
                }

                // The panel hides itself three seconds after opening unless a click closes it
                // first.
                Invoke("InvokeCloseMoreMenu", 3f);
            }
           
            // 设置Menu菜单面板
            MoreMenuPanel.SetActive(isOpen);

            if (isOpen == true)
            {

                // Opening repeats the relabelling done by reqLanguageUpdate, so labels match any
                // state changed while the panel was hidden, and it refreshes the cached language.
                language = LanguageCoreU.LanguageCore.Instance.Language.language;

                if (MainManager.Instance.TryTypeMode == TryTypeManager.Try2D)
                {
                    MoreMenuButton1.GetComponent<Text>().text           = LanguageCoreU.LanguageCore.Instance.GetValueByKey("Main.Home.3DVirtualTryon", "3D试戴");
                }
                else if (MainManager.Instance.TryTypeMode == TryTypeManager.Try3D)
                {
                    MoreMenuButton1.GetComponent<Text>().text           = LanguageCoreU.LanguageCore.Instance.GetValueByKey("Main.Home.2DVirtualTryon", "2D试戴");
                }

                if (MainManager.Instance.IsTryForQuarivik == false)
                {
                    MoreMenuButton2.GetComponent<Text>().text           = LanguageCoreU.LanguageCore.Instance.GetValueByKey("Main.Home.OnekeyTryon", "一键试戴");
                }
                else
                {
                    MoreMenuButton2.GetComponent<Text>().text           = LanguageCoreU.LanguageCore.Instance.GetValueByKey("Main.Home.BackOnekeyTryon", "恢复产品列表");
                }
                if (MainManager.Instance.TryTypeState == TryTypeManager.MoreTry)
                {
                    MoreMenuButton3.GetComponent<Text>().text           = LanguageCoreU.LanguageCore.Instance.GetValueByKey("Main.Home.BackTryonContrast", "退出对比");
                }
                else if (MainManager.Instance.TryTypeState == TryTypeManager.OneTry)
                {
                    MoreMenuButton3.GetComponent<Text>().text           = LanguageCoreU.LanguageCore.Instance.GetValueByKey("Main.Home.VirtualTryonContrast", "试戴对比");
                }

                if (language == "Chinese")
                {
                    MoreMenuButton1.GetComponent<Text>().fontSize = 30;
                    MoreMenuButton2.GetComponent<Text>().fontSize = 30;
                    MoreMenuButton3.GetComponent<Text>().fontSize = 30;
                }
                else
                {
                    MoreMenuButton1.GetComponent<Text>().fontSize = 18;
                    MoreMenuButton2.GetComponent<Text>().fontSize = 18;
                    MoreMenuButton3.GetComponent<Text>().fontSize = 18;
                }


                // Dark grey (40/255 per channel) marks a button that answers clicks and Color.gray
                // one that ignores them; when isUse is false all three are greyed.
                if ( isUse == true )
                {
                    // Coloured contact lenses grey out buttons 1 and 2 and keep only contrast.
                    if (MainManager.Instance.classification_commodityEntityType != ClassificationTypeManager.BeautyContactLenses)
                    {
                        MoreMenuButton1.GetComponent<Text>().color      = new Color(40f / 255f, 40f / 255f, 40f / 255f);
                        MoreMenuButton2.GetComponent<Text>().color      = new Color(40f / 255f, 40f / 255f, 40f / 255f);
                    }
                    else
                    {
                        MoreMenuButton1.GetComponent<Text>().color      = Color.gray;
                        MoreMenuButton2.GetComponent<Text>().color      = Color.gray;
                    }

                    // Button 3 stays dark for every usable category, coloured contact lenses
                    // included.
                    MoreMenuButton3.GetComponent<Text>().color      = new Color(40f / 255f, 40f / 255f, 40f / 255f);
                }
                else
                {
                    MoreMenuButton1.GetComponent<Text>().color      = Color.gray;
                    MoreMenuButton2.GetComponent<Text>().color      = Color.gray;
                    MoreMenuButton3.GetComponent<Text>().color      = Color.gray;
                }
            }
        }
        else if( go == MoreMenuButton1.gameObject )
        {
            // 退出测量
			MainManager.Instance.RemoveMeasureNative();
			
            // The switch runs only if isUse is true and the category is not coloured contact
            // lenses, so otherwise the click only removes the measurement.
            if( isUse == true )
            {
                if(MainManager.Instance.classification_commodityEntityType != ClassificationTypeManager.BeautyContactLenses )
                {
                    // Mode and label flip together: from Try3D the mode becomes Try2D and the
                    // label reads the 3D key, ready for the next click to switch back.
                    if (MainManager.Instance.TryTypeMode == TryTypeManager.Try3D)
                    {
                        MoreMenuButton1.GetComponent<Text>().text           = LanguageCoreU.LanguageCore.Instance.GetValueByKey("Main.Home.3DVirtualTryon", "3D试戴");
                        MainManager.Instance.TryTypeMode = TryTypeManager.Try2D;
                    }
                    else
                    {
                        MoreMenuButton1.GetComponent<Text>().text           = LanguageCoreU.LanguageCore.Instance.GetValueByKey("Main.Home.2DVirtualTryon", "2D试戴");
                        MainManager.Instance.TryTypeMode = TryTypeManager.Try3D;
                    }

                    if (language == "Chinese")
                    {
                        MoreMenuButton1.GetComponent<Text>().fontSize       = 30;
                    }
                    else
                    {
                        MoreMenuButton1.GetComponent<Text>().fontSize       = 18;
                    }
    
                    // The panel closes before the controller runs, and TryTypeMode is already set
                    // when DoTryFor2D_func(true) is called on MainManager's object.
                    InvokeCloseMoreMenu();
                    Debug.Log("2D试戴+3D试戴");
                    MainManager.Instance.gameObject.GetComponent<TryFor2DController>().DoTryFor2D_func(true);           
                }
            }
        }
        else if ( go == MoreMenuButton2.gameObject )
        {
            // 退出测量
			MainManager.Instance.RemoveMeasureNative();
            
            if (isUse == true)
            {
				if(MainManager.Instance.classification_commodityEntityType != ClassificationTypeManager.BeautyContactLenses)
                {
                    // The flag toggles: false becomes true with the restore-product-list label,
                    // and true becomes false with the one-touch label.
                    if (MainManager.Instance.IsTryForQuarivik == false)
			        {
				        MoreMenuButton2.GetComponent<Text>().text       = LanguageCoreU.LanguageCore.Instance.GetValueByKey("Main.Home.BackOnekeyTryon", "恢复产品列表");
                        MainManager.Instance.IsTryForQuarivik               = true;
			        }
			        else
			        {
                        MoreMenuButton2.GetComponent<Text>().text       = LanguageCoreU.LanguageCore.Instance.GetValueByKey("Main.Home.OnekeyTryon", "一键试戴");
                        MainManager.Instance.IsTryForQuarivik               = false;
                    }

                    if (language == "Chinese")
                    {
                        MoreMenuButton2.GetComponent<Text>().fontSize = 30;
                    }
                    else
                    {
                        MoreMenuButton2.GetComponent<Text>().fontSize = 18;
                    }

                    // Same order as button 1: close the panel, then call TryForQuarivikController
                    // with the flag already flipped.
                    InvokeCloseMoreMenu();
                    Debug.Log("一键试戴+恢复产品列表");
                    MainManager.Instance.gameObject.GetComponent<TryForQuarivikController>().DoTryForQuarivik_func(true);
                }            	
            }
        }
        else if ( go == MoreMenuButton3.gameObject )
        {
            // 退出测量
			MainManager.Instance.RemoveMeasureNative();
            
            // Unlike buttons 1 and 2 there is no category test here, so with isUse true the
            // contrast toggle also works for coloured contact lenses.
            if ( isUse == true )
            {
                if (MainManager.Instance.TryTypeState == TryTypeManager.OneTry)
                {
                    MoreMenuButton3.GetComponent<Text>().text           = LanguageCoreU.LanguageCore.Instance.GetValueByKey("Main.Home.BackTryonContrast", "退出对比");
                    MainManager.Instance.TryTypeState = TryTypeManager.MoreTry;
                    // Entering contrast on the main screen shows the PD slider again when
                    // tryManager.PDSliderBool is set; leaving contrast does nothing with it.
                    if(MainManager.Instance.MainScreen == ScreenName.Main)
                    {
                        if(MainManager.Instance.tryManager.PDSliderBool == true)
                        {
                            MainManager.Instance.tryManager.ShowPDSlider();
                        }
                    }
                }
                else
                {
                    MoreMenuButton3.GetComponent<Text>().text           = LanguageCoreU.LanguageCore.Instance.GetValueByKey("Main.Home.VirtualTryonContrast", "试戴对比");
                    MainManager.Instance.TryTypeState = TryTypeManager.OneTry;
                }

                if (language == "Chinese")
                {
                    MoreMenuButton3.GetComponent<Text>().fontSize       = 30;
                }
                else
                {
                    MoreMenuButton3.GetComponent<Text>().fontSize       = 18;
                }

                InvokeCloseMoreMenu();
                MainManager.Instance.gameObject.GetComponent<TryForContrastController>().DoTryForContrast_func(true);
            }
        }
    }

    // 触碰按钮按下
    void MoreMenuPointerDown(GameObject go, PointerEventData eventData)
    {
        // Highlights a pressed button blue (35, 159, 220 over 255) only if it would act: any
        // button for the three glasses categories, only button 3 for coloured contact lenses. The
        // category is checked live here, while isUse still holds its value from the last open.
        if (isUse == true)
        {
            if(MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.GlassesType0 ||
               MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.GlassesType1 ||
               MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.GlassesType2 ||
				( MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.BeautyContactLenses && go == MoreMenuButton3.gameObject) )
            {
                go.GetComponent<Text>().color = new Color(35f / 255f, 159f / 255f, 220f / 255f);
            }
        }
    }

    // 触碰按钮抬起
    void MoreMenuPointerUp(GameObject go, PointerEventData eventData)
    {
        // Releasing restores the dark grey of a usable button under the same test as the press
        // highlight, so this handler leaves greyed buttons alone.
        if (isUse == true)
        {
            if(MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.GlassesType0 ||
               MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.GlassesType1 || 
               MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.GlassesType2 ||
				( MainManager.Instance.classification_commodityEntityType == ClassificationTypeManager.BeautyContactLenses && go == MoreMenuButton3.gameObject) )
            {
                go.GetComponent<Text>().color = new Color(40f / 255f, 40f / 255f, 40f / 255f);
            }
        }
    }

    /// <summary>
    /// Closes the panel from any path. It cancels a pending timed call so a direct call is not
    /// followed by a second close, clears isOpen and hides the panel; isUse keeps its value.
    /// </summary>
    void InvokeCloseMoreMenu()
    {
        CancelInvoke("InvokeCloseMoreMenu");

        isOpen                                                  = false;

        // 设置More菜单面板
        MoreMenuPanel.SetActive(isOpen);
    }

    /// <summary>
    /// A classification change closes the menu, so the next open recomputes isUse for the new
    /// category.
    /// </summary>
    void doUpdateClassificationType(ClassificationTypeManager Type)
    {
        InvokeCloseMoreMenu();
    }

    /// <summary>
    /// Event path for the 2D/3D switch. isDo true selects Try2D with the 3D label, false selects
    /// Try3D with the 2D label, and isDoCheck goes to DoTryFor2D_func. Unlike a click, it ignores
    /// isUse and leaves the measurement and the panel alone.
    /// </summary>
    void doTryFor2D(bool isDo, bool isDoCheck)
    {
        if( isDo == true )
        {
            MoreMenuButton1.GetComponent<Text>().text           = LanguageCoreU.LanguageCore.Instance.GetValueByKey("Main.Home.3DVirtualTryon", "3D试戴");
			MainManager.Instance.TryTypeMode = TryTypeManager.Try2D;
        }
        else
        {
            MoreMenuButton1.GetComponent<Text>().text           = LanguageCoreU.LanguageCore.Instance.GetValueByKey("Main.Home.2DVirtualTryon", "2D试戴");
			MainManager.Instance.TryTypeMode = TryTypeManager.Try3D;
        }

        if (language == "Chinese")
        {
            MoreMenuButton1.GetComponent<Text>().fontSize = 30;
        }
        else
        {
            MoreMenuButton1.GetComponent<Text>().fontSize = 18;
        }

        MainManager.Instance.gameObject.GetComponent<TryFor2DController>().DoTryFor2D_func(isDoCheck);
    }

    /// <summary>
    /// Event path for one-touch try-on: isDo becomes MainManager.IsTryForQuarivik directly, the
    /// label shows the opposite action, and isDoCheck goes to DoTryForQuarivik_func.
    /// </summary>
    void doTryForQuarivik(bool isDo, bool isDoCheck)
    {
        if (isDo == true)
        {
            MoreMenuButton2.GetComponent<Text>().text           = LanguageCoreU.LanguageCore.Instance.GetValueByKey("Main.Home.BackOnekeyTryon", "恢复产品列表");
            MainManager.Instance.IsTryForQuarivik                   = true;
        }
        else
        {
            MoreMenuButton2.GetComponent<Text>().text           = LanguageCoreU.LanguageCore.Instance.GetValueByKey("Main.Home.OnekeyTryon", "一键试戴");
            MainManager.Instance.IsTryForQuarivik                   = false;
        }

        if (language == "Chinese")
        {
            MoreMenuButton2.GetComponent<Text>().fontSize = 30;
        }
        else
        {
            MoreMenuButton2.GetComponent<Text>().fontSize = 18;
        }

        MainManager.Instance.gameObject.GetComponent<TryForQuarivikController>().DoTryForQuarivik_func(isDoCheck);
    }

    /// <summary>
    /// Event path for contrast: isDo true enters MoreTry and false returns to OneTry, without the
    /// PD slider step the button click performs.
    /// </summary>
    void doTryForContrast(bool isDo, bool isDoCheck)
    {
        if (isDo == true)
        {
            MoreMenuButton3.GetComponent<Text>().text           = LanguageCoreU.LanguageCore.Instance.GetValueByKey("Main.Home.BackTryonContrast", "退出对比");
            MainManager.Instance.TryTypeState = TryTypeManager.MoreTry;
        }
        else
        {
            MoreMenuButton3.GetComponent<Text>().text           = LanguageCoreU.LanguageCore.Instance.GetValueByKey("Main.Home.VirtualTryonContrast", "试戴对比");
            MainManager.Instance.TryTypeState = TryTypeManager.OneTry;
        }

        if (language == "Chinese")
        {
            MoreMenuButton3.GetComponent<Text>().fontSize = 30;
        }
        else
        {
            MoreMenuButton3.GetComponent<Text>().fontSize = 18;
        }

        MainManager.Instance.gameObject.GetComponent<TryForContrastController>().DoTryForContrast_func(isDoCheck);
    }
}
