/*
 * Drives a login panel: it restores saved credentials, validates them, posts them to the
 * machine-login URL and, on a success reply, copies the returned store, machine and feature
 * settings into MainManager.Instance before starting the main flow. Awake prepares a logo folder
 * and hooks LoadLogoImage to every account edit, so each keystroke looks for a cached logo for
 * that account and falls back to a shared logo or the panel's starting texture. reqLogin, the
 * RequestLogin coroutine and ResultCallback share the IsInReq flag, which blocks a second request
 * until ResultCallback runs. Update adds Return-key login and opens an on-screen keyboard when a
 * field is clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using System;
using System.IO;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class AccountManager : MonoBehaviour
{   
    /// <summary>
    /// Reused for every click raycast in Update; it is created in Start from whatever EventSystem
    /// is current at that moment.
    /// </summary>
    private PointerEventData pointerEvent;
    /// <summary>
    /// Root folder for cached logo files, ending in a slash once Awake has run; LoadLogoImage, the
    /// fallback icon lookup and the RequestLogin success path all build paths from it.
    /// </summary>
    private string Logo_Image;
    /// <summary>
    /// The LoginLogo child found in Start; it stays null when no such child exists, and the logo
    /// routines check for that before touching it.
    /// </summary>
    private Transform LoginLogo;
    /// <summary>
    /// The RawImage texture the panel starts with, kept so the logo loaders can fall back to it and
    /// so SetLoginLogoTexture never destroys it.
    /// </summary>
    private Texture logoIcon;

    public InputField AccountInputField = null;
    public InputField PasswordField = null;
    public Text PromptText = null;

    /// <summary>
    /// Set by reqLogin and cleared by ResultCallback and LoginSuccess, so Return presses, keyboard
    /// confirms and auto-login cannot start overlapping requests.
    /// </summary>
    private bool IsInReq = false;

    /// <summary>
    /// RaycastAll appends to this list rather than replacing it, which is why Update clears it
    /// before each cast.
    /// </summary>
    private List<RaycastResult> pointerRaycast = new List<RaycastResult>();
    void Awake()
    {
        // Cached logos go under the Common Documents folder, which is shared by all users rather
        // than tied to the current user's documents.
        Logo_Image = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonDocuments) + "/ZallaVex/Image/";
        if (!Logo_Image.EndsWith("/"))
        {
            Logo_Image = Logo_Image + "/";
        }

        // Created up front so the folder exists before any logo lookup or save uses it.
        if (!Directory.Exists(Logo_Image))
        {
            Directory.CreateDirectory(Logo_Image);
        }

        // Registered in Awake, before Start assigns the saved account, so restoring the account
        // text already runs LoadLogoImage and shows that account's cached logo.
        AccountInputField.onValueChanged.AddListener(LoadLogoImage);
    }

    void Start()
    {
    	// This must run before the saved account text is assigned further down, because that
    	// assignment fires LoadLogoImage, whose callbacks read LoginLogo and logoIcon. FindChild
    	// searches direct children only.
    	LoginLogo = this.gameObject.transform.FindChild("LoginLogo");
        if (LoginLogo != null)
        {
            logoIcon = LoginLogo.GetComponent<RawImage>().texture;
        }

    	if (PromptText != null)
        {    
            // Starts with an empty prompt in the neutral grey (50,50,50) that LoginFail and
            // LoginSuccess also restore.
            PromptText.text = string.Empty; 
            PromptText.color = new Color(50f / 255f, 50f / 255f, 50f / 255f);
        }
            
        // Both fields come from the PlayerPrefs keys that LoginSuccess writes, so they stay empty
        // until a login has succeeded once.
        AccountInputField.text = PlayerPrefs.GetString("Account", string.Empty);
        PasswordField.text = PlayerPrefs.GetString("Password", string.Empty);

        pointerEvent = new PointerEventData(EventSystem.current);
        pointerRaycast = new List<RaycastResult>();

        // Logs in without user action when either MainManager condition holds and both restored
        // fields have non-whitespace text; with an empty field nothing is sent and the panel waits
        // for input.
        if (MainManager.Instance.dataBaseInteractiveManager.queryOldApplication() || MainManager.Instance.autoToLogin)
        {
            if(AccountInputField.text.Trim() != string.Empty && PasswordField.text.Trim() != string.Empty)
            {
                reqLogin();
            }
        }

        // Passes the running executable's path to the shortcut helper each time the panel starts.
        ScriptCoreU.SystemCoreU.fireShortcutOnDesktop("ZallaVex", System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName, null, null);
    }

    void Update()
    {
        // Return triggers a login on any frame; the IsInReq check inside reqLogin turns repeated
        // presses during a request into no-ops.
        if (Input.GetKeyDown(KeyCode.Return))
        {
            reqLogin();
        }

        // Keyboard handling applies only while one of the two fields has focus, so clicks made
        // while neither is focused are ignored.
        if (AccountInputField.isFocused || PasswordField.isFocused)
        {
            //鼠标左键触发
            if (Input.GetMouseButtonDown(0) && EventSystem.current.IsPointerOverGameObject())
            {
                pointerEvent.position = Input.mousePosition;
                pointerRaycast.Clear();
                EventSystem.current.RaycastAll(pointerEvent, pointerRaycast);
                // Only the front-most hit counts, since the event system sorts RaycastAll results,
                // and that object's name decides which field the on-screen keyboard is bound to.
                if (pointerRaycast != null && pointerRaycast.Count >= 1)
                {
                    if (pointerRaycast[0].gameObject.name == "InputField_Account")
                    {
                        // The first delegate calls KeyCodeTab on an InputInactiveManager attached
                        // to this object when one exists; the second delegate starts a login
                        // through reqLogin.
                        MainManager.Instance.ScreenKeyboardController.DisableKeyboard();
                        MainManager.Instance.ScreenKeyboardController.ActiveKeyboard(AccountInputField, delegate()
                        {
                            InputInactiveManager inputInactiveManager = this.GetComponent<InputInactiveManager>();
                            if (inputInactiveManager != null)
                            {
                                inputInactiveManager.KeyCodeTab();
                            }
                        }, delegate()
                        {
                            reqLogin();
                        });
                    }
                    else if (pointerRaycast[0].gameObject.name == "InputField_Password")
                    {
                        // Same binding as for the account field, aimed at PasswordField.
                        MainManager.Instance.ScreenKeyboardController.DisableKeyboard();
                        MainManager.Instance.ScreenKeyboardController.ActiveKeyboard(PasswordField, delegate()
                        {
                            InputInactiveManager inputInactiveManager = this.GetComponent<InputInactiveManager>();
                            if (inputInactiveManager != null)
                            {
                                inputInactiveManager.KeyCodeTab();
                            }
                        }, delegate()
                        {
                            reqLogin();
                        });
                    }
                }

            }
        }
    }

    /// <summary>
    /// Entry point for every login trigger: Start, the Return key and the keyboard's confirm
    /// delegate. After IsInReq is set, each path either reaches ResultCallback, which clears the
    /// flag, or starts RequestLogin. The no-network check runs first, so that case never shows the
    /// in-progress prompt.
    /// </summary>
    public void reqLogin()
    {
        if(IsInReq)
        {
            return;
        }
        IsInReq = true;

        if (MainManager.Instance.IsNotReachable())
        {
            ResultCallback(LanguageCoreU.LanguageCore.Instance.GetValueByKey("Internet.NoInternetService", "无网络"));
            return;
        } 
        // The in-progress text is picked by comparing the language name to "Chinese" directly
        // instead of through GetValueByKey, so any other language gets the English text; a
        // validation message below can replace it at once.
        if (PromptText != null)
        {
            if (LanguageCoreU.LanguageCore.Instance.Language.language == "Chinese")
            {
                PromptText.text = "正在登录..."; 
                PromptText.color = new Color(76f / 255f, 175f / 255f, 80f / 255f);
            }
            else
            {
                PromptText.text = "Login..."; 
                PromptText.color = new Color(76f / 255f, 175f / 255f, 80f / 255f);
            }
        }

        // Trimmed copies are validated, so a field holding only whitespace counts as empty.
        string account = AccountInputField.text.Trim();
        string password = PasswordField.text.Trim();
        if (account == null || account.Trim().Length == 0)
        {
            ResultCallback(LanguageCoreU.LanguageCore.Instance.GetValueByKey("Login.Null.Account", "请输入账号！"));
            return;
        }
        if (password == null || password.Trim().Length == 0)
        {
            ResultCallback(LanguageCoreU.LanguageCore.Instance.GetValueByKey("Login.Null.Password", "请输入密码！"));
            return;
        }
        // Only a minimum length is enforced here: a five-character password such as abc12 is
        // rejected, while abc123 goes on to the request.
        if (password != null && password.Trim().Length < 6)
        {
            ResultCallback(LanguageCoreU.LanguageCore.Instance.GetValueByKey("Login.Password.Short", "密码应为6-16个字母或数字！"));
            return;
        }

        StartCoroutine(RequestLogin(account.Trim(), password.Trim()));
    }

    /// <summary>
    /// Posts the trimmed account and password as form fields and waits for the reply across frames.
    /// Each completed branch reports through ResultCallback, so IsInReq is released after a
    /// success, a known error code, a reply without result_code, malformed JSON or a transport
    /// error.
    /// </summary>
    IEnumerator RequestLogin(string account, string password)
    {
        WWWForm form = new WWWForm();
        form.AddField("account", account);
        form.AddField("password", password);
        WWW www = new WWW(ConstManager.Url_MachineLogin, form);
        yield return www;
        if (www.isDone)
        {
            if (www.error == null)
            {
                string resultStr = www.text;
                try
                {
                    // Any exception from parsing or from reading a key lands in the catch below
                    // and shows the generic failure for 3 seconds instead of 2.
                    JsonData jsonData = JsonMapper.ToObject(resultStr);
                    if(((IDictionary)jsonData).Contains("result_code"))
                    {
                        string result_code = jsonData["result_code"].ToString();
                        if (result_code == "machine_login_success")
                        {
                            // A success reply is accepted only when all six identity fields are
                            // non-null; otherwise the generic failure is shown and nothing is
                            // stored. The optional keys after this are each guarded by Contains,
                            // so a reply without them leaves the earlier MainManager values as
                            // they were.
                            if(jsonData["store_id"] != null
                                && jsonData["store_name"] != null
                                && jsonData["customer_id"] != null
                                && jsonData["machine_id"] != null
                                && jsonData["machine_md5_token"] != null
                                && jsonData["machine_verify_token"] != null
                             )
                            {
                                MainManager.Instance.StoreID = jsonData["store_id"].ToString();
                                MainManager.Instance.StoreName = jsonData["store_name"].ToString();
                                MainManager.Instance.CustomerID = jsonData["customer_id"].ToString();
                                MainManager.Instance.MachineID = jsonData["machine_id"].ToString();
                                MainManager.Instance.machine_md5_token = jsonData["machine_md5_token"].ToString();
                                MainManager.Instance.machine_verify_token = jsonData["machine_verify_token"].ToString();
                                if(((IDictionary)jsonData).Contains("optometry_guide") && jsonData["optometry_guide"] != null)
                                {
                                    MainManager.Instance.optometry_guide = jsonData["optometry_guide"].ToString();   
                                }
                                if(((IDictionary)jsonData).Contains("after_sale_protection") && jsonData["after_sale_protection"] != null)
                                {
                                    MainManager.Instance.after_sale_protection = jsonData["after_sale_protection"].ToString();   
                                }

                                if(((IDictionary)jsonData).Contains("customer_logo") && jsonData["customer_logo"] != null)
                                {
                                    string customer_logo = jsonData["customer_logo"].ToString();
                                    // Receives the logo value, the logo folder and the submitted
                                    // account; LoadLogoImage looks up cached logos by account text
                                    // under that same folder.
                                    MainManager.Instance.resourceManager.SaveLogoImage(customer_logo, Logo_Image, account); 
                                }
                                if(((IDictionary)jsonData).Contains("machine_type") && jsonData["machine_type"] != null)
                                {
                                    string machine_type = jsonData["machine_type"].ToString();
                                    // The substring tests run in order and are case-sensitive: a
                                    // type containing both MTX and tarsier becomes MTX, and a type
                                    // matching none of the three also falls back to MTX.
                                    if (machine_type.Contains("MTX"))
                                    {
                                        MainManager.Instance.MainSystem = SystemTypeManager.MTX;
                                    }
                                    else if (machine_type.Contains("tarsier"))
                                    {
                                        // Telephone, vendor, printer and shipment settings are
                                        // read only for tarsier machines; for the other types they
                                        // keep whatever MainManager already held.
                                        if(((IDictionary)jsonData).Contains("customer_telphone") && jsonData["customer_telphone"] != null)
                                        {
                                            MainManager.Instance.customer_telphone = jsonData["customer_telphone"].ToString();   
                                        }

                                        if (((IDictionary)jsonData).Contains("vendor_type") && jsonData["vendor_type"] != null)
                                        {
                                            string vendor_type = jsonData["vendor_type"].ToString();
                                            // Only the exact vendor_type A selects TARSIER_A; any
                                            // other value, or a missing key, selects TARSIER_B.
                                            if (vendor_type == "A")
                                            {
                                                MainManager.Instance.MainSystem = SystemTypeManager.TARSIER_A;
                                            }
                                            else
                                            {
                                                MainManager.Instance.MainSystem = SystemTypeManager.TARSIER_B;
                                            }
                                        }
                                        else
                                        {
                                            MainManager.Instance.MainSystem = SystemTypeManager.TARSIER_B;
                                        }


                                        if (((IDictionary)jsonData).Contains("is_pos") && jsonData["is_pos"] != null)
                                        {
                                            MainManager.Instance.PrinterState = jsonData["is_pos"].ToString();
                                        }

                                        if (((IDictionary)jsonData).Contains("max_shipment_count") && jsonData["max_shipment_count"] != null)
                                        {
                                            // int.TryParse resets its out value to 0 on failure,
                                            // so a non-numeric max_shipment_count such as abc
                                            // stores 0, not the initial 1.
                                            int ShipmentTime = 1;
                                            int.TryParse(jsonData["max_shipment_count"].ToString(), out ShipmentTime);
                                            MainManager.Instance.ShipmentTime = ShipmentTime;
                                        }
                                    }
                                    else if (machine_type.Contains("one_machine"))
                                    {
                                        MainManager.Instance.MainSystem = SystemTypeManager.ONE_MACHINE;
                                    }
                                    else
                                    {
                                        MainManager.Instance.MainSystem = SystemTypeManager.MTX; 
                                    }

                                }

                                if (((IDictionary)jsonData).Contains("is_can_share_photo") && jsonData["is_can_share_photo"] != null)
                                {
                                    bool is_can_share_photo = false;
                                    // bool.TryParse accepts true or false in any letter case; any
                                    // other text leaves false.
                                    bool.TryParse(jsonData["is_can_share_photo"].ToString(), out is_can_share_photo);
                                    MainManager.Instance.is_can_share_photo = is_can_share_photo;
                                }

                                if (((IDictionary)jsonData).Contains("can_apple_pay"))
                                {
                                    if (jsonData["can_apple_pay"] != null)
                                    {
                                        // TryParse writes straight into the orderManager field
                                        // through out and sets false itself when the text does not
                                        // parse. A key that is present but null leaves the
                                        // previous setting.
                                        MainManager.Instance.orderManager.hasApplePay = false;
                                        bool.TryParse(jsonData["can_apple_pay"].ToString(), out MainManager.Instance.orderManager.hasApplePay);
                                    }
                                }

                                if(((IDictionary)jsonData).Contains("customer_wechat_appid") && jsonData["customer_wechat_appid"] != null)
                                {
                                    MainManager.Instance.customer_wechat_appid = jsonData["customer_wechat_appid"].ToString(); 
                                }

                                 
                                // ResultCallback compares against this exact literal to choose the
                                // success path, so the two must change together.
                                ResultCallback("登录成功");
                                MainManager.Instance.splitScreenManager.reqSplitScreenForFalse();
                            }
                            else
                            {
                                ResultCallback(LanguageCoreU.LanguageCore.Instance.GetValueByKey("Login.Failure", "登录失败，请稍后再试！"));
                            }
                        }
                        else if (result_code == "password_error")
                        {
                            ResultCallback(LanguageCoreU.LanguageCore.Instance.GetValueByKey("Login.Error.Password", "账号或密码错误！"));
                        }
                        else if (result_code == "account_not_existed")
                        {
                            ResultCallback(LanguageCoreU.LanguageCore.Instance.GetValueByKey("Login.Error.Account", "账号不存在！"));
                        }
                        else
                        {
                            ResultCallback(LanguageCoreU.LanguageCore.Instance.GetValueByKey("Login.Failure", "登录失败，请稍后再试！"));
                        }
                    }
                    else
                    {
                        // A reply without result_code keeps its message for 3 seconds, like a
                        // parse exception below.
                        ResultCallback(LanguageCoreU.LanguageCore.Instance.GetValueByKey("Login.Failure", "登录失败，请稍后再试！"), 3.0f);
                    }
                }
                catch
                {
                     ResultCallback(LanguageCoreU.LanguageCore.Instance.GetValueByKey("Login.Failure", "登录失败，请稍后再试！"), 3.0f);
                }
                www.Dispose();
            }
            else
            {
                // Transport errors append the raw error text on a second line.
                ResultCallback(LanguageCoreU.LanguageCore.Instance.GetValueByKey("Login.Failure", "登录失败，请稍后再试！") + "\n" + www.error, 3.0f);
                Debug.Log(www.error);
                www.Dispose();
            }
        }
    }

    /// <summary>
    /// Single exit point for every login attempt: it clears IsInReq, then either starts the main
    /// flow or shows the message in red and clears it after value seconds (2 by default, 3 for
    /// replies without result_code, exceptions and transport errors). On success, LoginSuccess runs
    /// 2 seconds later to save the credentials and hide the panel.
    /// </summary>
    private void ResultCallback(string resultStr, float value = 2f)
    {
        IsInReq = false;

        if (resultStr.Equals("登录成功"))
        {
            if (PromptText != null)
            {
                PromptText.text = LanguageCoreU.LanguageCore.Instance.GetValueByKey("Login.Successfully", "登录成功");
                PromptText.color = new Color(76f / 255f, 175f / 255f, 80f / 255f);
            }

            // reqStartMain and DisableKeyboard run at once; only the credential save and the
            // hiding of the panel wait for the 2-second invoke.
            this.Invoke("LoginSuccess", 2f);
            MainManager.Instance.reqStartMain();
            MainManager.Instance.ScreenKeyboardController.DisableKeyboard();

           
        }
        else
        {
            if (PromptText != null)
            {
                PromptText.text = resultStr;
                PromptText.color = new Color(244f / 255f, 67f / 255f, 54f / 255f);
                // The clearing coroutine starts only when PromptText exists; without it a failure
                // leaves nothing visible.
                StartCoroutine(LoginFail(value));
            }
        }
    }

    /// <summary>
    /// Runs from the Invoke scheduled in ResultCallback. Saving the trimmed field texts here, after
    /// the server accepted them, is what lets Start restore and auto-submit them next time;
    /// deactivating the GameObject hides the panel and stops its Update handling.
    /// </summary>
    void LoginSuccess()
    {
        if (this.IsInvoking("LoginSuccess"))
        {
            this.CancelInvoke("LoginSuccess");
        }
        PlayerPrefs.SetString("Account", AccountInputField.text.Trim());
        PlayerPrefs.SetString("Password", PasswordField.text.Trim());

        PromptText.text = string.Empty;
        PromptText.color = new Color(50f / 255f, 50f / 255f, 50f / 255f); 
        IsInReq = false;
        this.gameObject.SetActive(false);
    }

    IEnumerator LoginFail(float value = 2f)
    {
        // Waits the given number of seconds, then restores the empty grey prompt.
        yield return new WaitForSeconds(value); 
        if (PromptText != null)
        {
            PromptText.text = string.Empty; 
            PromptText.color = new Color(50f / 255f, 50f / 255f, 50f / 255f);
        }
    }


    /// <summary>
    /// Called with the full account text on every edit. It looks for a cached logo in a folder and
    /// a file both named from EncryptForMD5 of that text and shows it if it loads; a missing
    /// folder, a missing file or a failed load drops to reqLoadDalravexZallaVexIcon.
    /// </summary>
    private void LoadLogoImage(string value)
    {
        if (Directory.Exists(Logo_Image + "dalravex" + MainManager.Instance.resourceManager.EncryptForMD5(value) + "/"))
        {
            if (File.Exists(Logo_Image + "dalravex" + MainManager.Instance.resourceManager.EncryptForMD5(value)
                + "/" + MainManager.Instance.resourceManager.EncryptForMD5(value)))
            {
                StartCoroutine(doDownloadLogoImage("file:///" + Logo_Image + "dalravex" + MainManager.Instance.resourceManager.EncryptForMD5(value) + "/" +
                         MainManager.Instance.resourceManager.EncryptForMD5(value), delegate (Texture2D texture)
                {
                    if (texture != null)
                    {
                        // Checked again inside the callback, because it runs frames after the
                        // lookup started.
                        if (this != null && LoginLogo != null)
                        {
                            SetLoginLogoTexture(texture);

                            // Fits the logo to the box. An image taller than 400 is scaled to
                            // height 400 and, if that leaves it wider than 960, rescaled to width
                            // 960; otherwise only widths over 900 are scaled down. For 3000x500:
                            // 2400x400, then 960x160. For 1800x300: 900x150. Smaller images are
                            // never enlarged.
                            float width = texture.width;
                            float height = texture.height;
                            if (height > 400)
                            {
                                width = (width * 400) / height;
                                height = 400;
                                if (width > 960)
                                {
                                    height = (height * 960) / width;
                                    width = 960;
                                }
                            }
                            else if (width > 900)
                            {
                                height = (height * 900) / width;
                                width = 900;
                            }

                            LoginLogo.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);
                        }
                        texture = null;
                    }
                    else
                    {
                        reqLoadDalravexZallaVexIcon();
                    }
                }));
            }
            else
            {
                reqLoadDalravexZallaVexIcon();
            }
        }
        else
        {
            reqLoadDalravexZallaVexIcon();
        }
    
    }

    /// <summary>
    /// Shows a loaded logo, destroying the one it replaces unless that is the built-in icon.
    /// </summary>
    private void SetLoginLogoTexture(Texture2D texture)
    {
        // The new texture is also excluded, so showing the same texture again does not destroy
        // what is about to be displayed.
        Texture oldTexture = LoginLogo.GetComponent<RawImage>().texture;
        if (oldTexture != null && oldTexture != logoIcon && oldTexture != texture)
        {
            Destroy(oldTexture);
        }
        LoginLogo.GetComponent<RawImage>().texture = texture;
    }

    /// <summary>
    /// Fallback when no account-specific logo loads: it tries one shared file in the logo folder
    /// named from EncryptForMD5 of a fixed key, sizes it with the same limits as LoadLogoImage, and
    /// otherwise restores logoIcon at 606 by 220.
    /// </summary>
    private void reqLoadDalravexZallaVexIcon()
    {
        if(File.Exists(Logo_Image + "/" + MainManager.Instance.resourceManager.EncryptForMD5("dalravexZallaVex")))
        {
            StartCoroutine(doDownloadLogoImage("file:///" + Logo_Image + "/" + MainManager.Instance.resourceManager.EncryptForMD5("dalravexZallaVex"), delegate (Texture2D texture)
            {
                if (texture != null)
                {
                    if (this != null && LoginLogo != null)
                    {
                        SetLoginLogoTexture(texture);

                        float width = texture.width;
                        float height = texture.height;
                        if (height > 400)
                        {
                            width = (width * 400) / height;
                            height = 400;
                            if (width > 960)
                            {
                                height = (height * 960) / width;
                                width = 960;
                            }
                        }
                        else if (width > 900)
                        {
                            height = (height * 900) / width;
                            width = 900;
                        }

                        LoginLogo.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);
                    }
                    texture = null;
                }
                else
                {
                    // A failed read also ends at logoIcon, so it still replaces the logo of a
                    // previously typed account.
                    if (LoginLogo != null)
                    {
                        LoginLogo.GetComponent<RawImage>().texture = logoIcon;
                        LoginLogo.GetComponent<RectTransform>().sizeDelta = new Vector2(606, 220);
                    }
                }
            }));
        }
        else
        {
            if (LoginLogo != null)
            {
                LoginLogo.GetComponent<RawImage>().texture = logoIcon;
                LoginLogo.GetComponent<RectTransform>().sizeDelta = new Vector2(606, 220);
            }
        }
    }

    /// <summary>
    /// 下载图片资源，完成后返回 Texture2D 对象给回调
    /// </summary>
    IEnumerator doDownloadLogoImage(string url, System.Action<Texture2D> callback)
    {
        if (url == null || url == string.Empty || url.Trim() == string.Empty)
        {
            if(callback != null)
            {
                callback.Invoke(null);
            }

            yield break;
        }

        WWW www = new WWW(url);
        yield return www;
        if (www.isDone)
        {
            if (www.error == null)
            {
                if (callback != null)
                {
                    callback(www.texture);
                }

                // The callback receives the texture before Dispose; once it is shown,
                // SetLoginLogoTexture destroys it when a later logo replaces it.
                www.Dispose();
            }
            else
            {
                if (callback != null)
                {
                    callback.Invoke(null);
                }
                www.Dispose();
            }
        }
    }
}
