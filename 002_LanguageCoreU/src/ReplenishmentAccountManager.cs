/*
 * Runs a login form for replenishment staff and a countdown that closes the form. reqLogin checks
 * the network and the input, then RequestLogin posts the credentials and machine id and passes
 * each outcome to ResultCallback. reqLogin can be started by Enter, by the on-screen keyboard's
 * submit callback or by other callers. On failure ResultCallback shows the message briefly and
 * unlocks retries; on success it opens the replenishment panels, starts the data request and hides
 * the form two seconds later through LoginSuccess. IsInReq is shared by these steps so only one
 * login runs at a time, while ReplenishmentDownTime separately counts the cancel label down.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using LanguageCoreU;

/// <summary>
/// 账号验证管理
/// </summary>
public class ReplenishmentAccountManager : MonoBehaviour
{
    /// <summary>
    /// Reused for every click raycast; its position is overwritten before each use.
    /// </summary>
    private PointerEventData pointerEvent;
    private List<RaycastResult> pointerRaycast = new List<RaycastResult>();
    //账号、密码
    public InputField AccountInputField;
    public InputField PasswordField;
    public Text PromptText;
    //不需要补货按钮
    public Text ReplenishmentCancel;
    /// <summary>
    /// Seconds left before the form closes itself; set to 120 by ReplenishmentDownTime and lowered
    /// once per second by DownTimeInvoking.
    /// </summary>
    private int downTime = 120;

    /// <summary>
    /// True from the start of reqLogin until ResultCallback reports a failure or LoginSuccess runs,
    /// so repeated submits can't start a second request meanwhile.
    /// </summary>
    private bool IsInReq;

    private void Start()
    {
        if (PromptText != null)
        {
            PromptText.text = string.Empty;
            PromptText.color = new Color(50 / 255f, 50 / 255f, 50 / 255f);
        }
        pointerEvent = new PointerEventData(EventSystem.current);
        pointerRaycast = new List<RaycastResult>();
        // The cancel label's GameObject needs a Button component, otherwise GetComponent returns
        // null and this line throws.
        ReplenishmentCancel.GetComponent<Button>().onClick.AddListener(() =>
        {
            ReplenishmentClose();
        });
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Return))
        {
            reqLogin();
        }
        // The on-screen keyboard is only retargeted when a click lands while one of the two fields
        // already has focus.
        if (AccountInputField.isFocused || PasswordField.isFocused)
        {
            if (Input.GetMouseButtonDown(0))
            {
                //UI界面
                if (EventSystem.current.IsPointerOverGameObject())
                {
                    //获取鼠标所在位置
                    pointerEvent.position = Input.mousePosition;
                    pointerRaycast.Clear();//解决
                    EventSystem.current.RaycastAll(pointerEvent, pointerRaycast);
                    //这个数组存储了EventSystem的射线打到的所有物体
                    if (pointerRaycast != null && pointerRaycast.Count >= 1)
                    {
                        // Only the topmost raycast hit is checked, and only by its GameObject
                        // name, so renaming the fields in the scene stops the keyboard from
                        // opening.
                        if (pointerRaycast[0].gameObject.name == "InputField_Account")
                        {
                            // The keyboard is closed before reopening so it binds to the clicked
                            // field; the first callback moves focus through a sibling
                            // InputInactiveManager if one exists, the second submits the login.
                            MainManager.Instance.ScreenKeyboardController.DisableKeyboard();
                            MainManager.Instance.ScreenKeyboardController.ActiveKeyboard(AccountInputField, () =>
                            {
                                InputInactiveManager inputInactiveManager = GetComponent<InputInactiveManager>();
                                if (inputInactiveManager != null)
                                {
                                    inputInactiveManager.KeyCodeTab();
                                }
                            }, () =>
                            {
                                reqLogin();
                            });
                        }
                        else if (pointerRaycast[0].gameObject.name == "InputField_Password")
                        {
                            MainManager.Instance.ScreenKeyboardController.DisableKeyboard();
                            MainManager.Instance.ScreenKeyboardController.ActiveKeyboard(PasswordField, () =>
                            {
                                InputInactiveManager inputInactiveManager = GetComponent<InputInactiveManager>();
                                if (inputInactiveManager != null)
                                {
                                    inputInactiveManager.KeyCodeTab();
                                }
                            }, () =>
                            {
                                reqLogin();
                            });
                        }
                    }
                }
            }
        }
    }

    public void reqLogin()
    {
        //已经在请求状态
        if (IsInReq)
        {
            return;
        }
        // Set before the network check; each early return below goes through ResultCallback with a
        // failure message, which clears the flag again.
        IsInReq = true;

        if (MainManager.Instance.IsNotReachable())
        {
            ResultCallback(LanguageCore.Instance.GetValueByKey("Internet.NoInternetService", "无网络"));
            return;
        }

        if (PromptText != null)
        {
            if (LanguageCore.Instance.Language.language == "Chinese")
            {
                PromptText.text = "正在登录...";
                PromptText.color = new Color(76 / 255f, 175 / 255f, 80 / 255f);
            }
            else
            {
                PromptText.text = "Login...";
                PromptText.color = new Color(76 / 255f, 175 / 255f, 80 / 255f);
            }
        }
        // Trimming here makes an entry of only spaces fail the empty check; e.g. "  abc  " becomes
        // "abc".
        string account = AccountInputField.text.Trim();
        string password = PasswordField.text.Trim();
        if (account == null || (account.Trim().Length == 0))
        {
            ResultCallback(LanguageCore.Instance.GetValueByKey("Login.Null.Account", "请输入账号！"));
            return;
        }
        if (password == null || (password.Trim().Length == 0))
        {
            ResultCallback(LanguageCore.Instance.GetValueByKey("Login.Null.Password", "请输入密码！"));
            return;
        }
        // Only a minimum of six characters is enforced here; "12345" is rejected, "123456" passes.
        if (password != null && password.Trim().Length < 6)
        {
            ResultCallback(LanguageCore.Instance.GetValueByKey("Login.Password.Short", "密码应为6-16个字母或数字！"));
            return;
        }
        StartCoroutine(RequestLogin(account.Trim(), password.Trim()));
    }

    IEnumerator RequestLogin(string account, string password)
    {
        WWWForm form = new WWWForm();
        form.AddField("account", account);
        form.AddField("password", password);
        form.AddField("machine_id", MainManager.Instance.MachineID);

        // The request is sent at construction; the coroutine resumes once the download finishes or
        // fails.
        WWW www = new WWW(ConstManager.Url_replenishment_login, form);
        yield return www;
        if (www.isDone)
        {
            if (www.error == null)
            {
                string resultStr = www.text;
                try
                {
                    LitJson.JsonData jsonData = LitJson.JsonMapper.ToObject(resultStr);
                    if (((IDictionary)jsonData).Contains("result_code"))
                    {
                        string result_code = jsonData["result_code"].ToString();
                        // A success reply must carry replenishment.id; any exception while reading
                        // it lands in the catch below with the three-second failure message.
                        if (result_code == "login_success")
                        {
                            if (jsonData["replenishment"]["id"] != null)
                            {
                                MainManager.Instance.ReplenishmentID = jsonData["replenishment"]["id"].ToString();
                                // This exact literal is the success marker that ResultCallback
                                // tests for; the user sees a localized text instead.
                                ResultCallback("登录成功");
                            }
                            else
                            {
                                ResultCallback(LanguageCore.Instance.GetValueByKey("Login.Failure", "登录失败，请稍后再试！"));
                            }
                        }
                        else if (result_code == "password_error")
                        {
                            ResultCallback(LanguageCore.Instance.GetValueByKey("Login.Error.Password", "账号或密码错误！"));
                        }
                        else if (result_code == "account_not_existed")
                        {
                            ResultCallback(LanguageCore.Instance.GetValueByKey("Login.Error.Account", "账号不存在！"));
                        }
                        else
                        {
                            ResultCallback(LanguageCore.Instance.GetValueByKey("Login.Failure", "登录失败，请稍后再试！"));
                        }

                    }
                    else
                    {
                        // A reply without result_code, or text that isn't valid JSON, keeps the
                        // error on screen for 3 seconds instead of the default 2.
                        ResultCallback(LanguageCore.Instance.GetValueByKey("Login.Failure", "登录失败，请稍后再试！"), 3);
                    }
                }
                catch
                {
                    ResultCallback(LanguageCore.Instance.GetValueByKey("Login.Failure", "登录失败，请稍后再试！"), 3);
                }

                www.Dispose();
            }
            else
            {
                ResultCallback(LanguageCore.Instance.GetValueByKey("Login.Failure", "登录失败，请稍后再试！") + "\n" + www.error, 3);
                Debug.Log(www.error);
                www.Dispose();
            }
        }
    }

    /// <summary>
    /// value is how many seconds a failure message stays before LoginFail clears it; it is ignored
    /// on success.
    /// </summary>
    private void ResultCallback(string resultStr, float value = 2)
    {
        // Any other string, including every localized failure message, is handled as a failure.
        if (resultStr == "登录成功")
        {
            if (PromptText != null)
            {
                PromptText.text = LanguageCore.Instance.GetValueByKey("Login.Successfully", "登录成功");
                PromptText.color = new Color(76 / 255f, 175 / 255f, 80 / 255f);
            }
            // IsInReq stays true during the 2-second pause, so no new login can start before the
            // form closes.
            Invoke("LoginSuccess", 2f);

            if (MainManager.Instance.mainUIManager.ReplenishmentPanel != null)
            {
                //有要补充的货物
                MainManager.Instance.mainUIManager.ReplenishmentPanel.SetActive(true);
                MainManager.Instance.mainUIManager.ReplenishmentErrorPanel.SetActive(false);
            }
            MainManager.Instance.mainUIManager.doReplenishmentToast(1);

            // Set to zero before the data request coroutine starts; the callback passed with it
            // logs and calls QueryReplenishmentData with null.
            MainManager.Instance.dataBaseInteractiveManager.reqReplenishmentData_start_index = 0;
            StartCoroutine(MainManager.Instance.dataBaseInteractiveManager.ReqReplenishmentData(() =>
            {
                Debug.Log("补货数据请求超时30秒，请检查问题所在！");
                MainManager.Instance.mainUIManager.QueryReplenishmentData(null);
            }, 5));

            //关闭键盘
            MainManager.Instance.ScreenKeyboardController.DisableKeyboard();
        }
        else
        {
            // Cleared before the message is shown so the user can retry right away.
            IsInReq = false;

            if (PromptText != null)
            {
                PromptText.text = resultStr;
                PromptText.color = new Color(244 / 255f, 67 / 255f, 54 / 255f);
                // If PromptText is missing, no message and no clearing coroutine run, but retries
                // are still unlocked.
                StartCoroutine(LoginFail(value));
            }
        }
    }

    void LoginSuccess()
    {
        if (IsInvoking("LoginSuccess"))
        {
            CancelInvoke("LoginSuccess");
        }
        PromptText.text = string.Empty;
        PromptText.color = new Color(50 / 255f, 50 / 255f, 50 / 255f);
        AccountInputField.text = string.Empty;
        PasswordField.text = string.Empty;
        IsInReq = false;
        // Deactivating the GameObject stops this component's Update calls until the form is shown
        // again.
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Resets the prompt to the neutral grey after value seconds; e.g. a server error passes 3.
    /// </summary>
    IEnumerator LoginFail(float value = 2)
    {
        yield return new WaitForSeconds(value);
        if (PromptText != null)
        {
            PromptText.text = string.Empty;
            PromptText.color = new Color(50 / 255f, 50 / 255f, 50 / 255f);
        }
    }

    public void ReplenishmentDownTime()
    {
        // Restarts at 120 on every call; the old repeating invoke is cancelled first so two
        // schedules can't each subtract a second per tick.
        downTime = 120;
        if (LanguageCore.Instance.Language.language == "Chinese")
        {
            ReplenishmentCancel.text = "我不想补货了（" + downTime + "s）";
        }
        else
        {
            ReplenishmentCancel.text = "I don't want to replenish the goods（" + downTime + "s）";
        }
        CancelInvoke("DownTimeInvoking");
        InvokeRepeating("DownTimeInvoking", 1f, 1f);
    }

    void DownTimeInvoking()
    {
        // The label shows 120 at once, 119 after one second, and the 120th tick reaches 0 and
        // closes the form, about two minutes after the call.
        downTime = downTime - 1;
        if (downTime <= 0)
        {
            ReplenishmentClose();
        }
        else
        {
            if (LanguageCore.Instance.Language.language == "Chinese")
            {
                ReplenishmentCancel.text = "我不想补货了（" + downTime + "s）";
            }
            else
            {
                ReplenishmentCancel.text = "I don't want to replenish the goods（" + downTime + "s）";
            }
        }
    }

    /// <summary>
    /// Shared by the cancel button and the countdown end; it stops the ticking so a hidden form
    /// doesn't keep counting.
    /// </summary>
    void ReplenishmentClose()
    {
        if (IsInvoking("DownTimeInvoking"))
        {
            CancelInvoke("DownTimeInvoking");
        }
        gameObject.SetActive(false);
    }
}
