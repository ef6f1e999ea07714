/*
 * Wraps a remote face-recognition HTTP service as a Unity component. Each public method checks
 * device reachability and its arguments, reports bad input at once through the caller's callback,
 * and otherwise starts a coroutine that posts a form to one endpoint URL from
 * FaceppConstantManager. The coroutine passes the response text back with the caller's
 * callbackIndex. On a failed request it waits requestRate seconds and starts a fresh copy of
 * itself with requestTime one lower, sending RequestIsError once the count is spent. Path variants
 * read the file into bytes and reuse the byte-array coroutine. Only static readonly constants are
 * shared, so concurrent calls stay independent.
 */
using System;
using System.IO;
using LitJson;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using FaceppSDK;

/// <summary>
/// Face++ API管理类
/// 所有API请求地址均通过此类管理
/// </summary>
public class FaceppServerManager : MonoBehaviour
{
    /// <summary>
    /// Empty constructor. Unity creates components itself, and every field in this class is static
    /// readonly and set when the type loads, so no instance needs any setup here.
    /// </summary>
    public FaceppServerManager()
    {
    }

    /// <summary>
    /// 访问速率，默认为1S
    /// </summary>
    private static readonly float requestRate = 1f;

    /// <summary>
    /// 网络不可用错误字符串
    /// </summary>
    private static readonly string NetworkIsError = "{\"error_message\":\"Network Is Error.\"}";

    /// <summary>
    /// 值错误字符串
    /// </summary>
    private static readonly string ValueIsError = "{\"error_message\":\"Value Is Error.\"}";

    /// <summary>
    /// 请求错误字符串
    /// </summary>
    private static readonly string RequestIsError = "{\"error_message\":\"Request Is Error.\"}";

    /// <summary>
    /// Start is empty, so nothing has to run before the public calls. They do need an active
    /// GameObject, because each call that passes its checks calls StartCoroutine on this component.
    /// </summary>
    private void Start()
    {
    }

    #region Detect
    #region 种类

    #region Url

    /// <summary>
    /// Detect_Url检测图片中的人脸,每次调用，返回一个人脸的检测。
    /// </summary>
    /// <param name="image_url">图片的URL</param>
    /// <param name="return_landmark">是否检测并返回人脸关键点 : 0-不检测关键点（默认值）；1-检测25点关键点。</param>
    /// <param name="return_attributes">是否检测并返回属性：none或all，或性别（gender）、年龄（age）、微笑（smiling）、人种（ethnicity）。</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    public void Detect_Url(string image_url, int return_landmark = 0, string return_attributes = "none", Action<int, string> resultCallback = null,
                           int callbackIndex = -1, int requestTime = 5)
    {
        //网络不可用，直接通过回调返回错误信息
        if (IsNotReachable())
        {
            // Every public entry point checks reachability first. With no network, even invalid
            // arguments get NetworkIsError rather than ValueIsError, and the callback runs inside
            // this call, before it returns.
            Debug.Log("当前网络不可用");
            if (resultCallback != null)
            {
                // The callback can run synchronously here or in a later frame from the coroutine,
                // so a handler must not assume that the call has already returned when it runs.
                resultCallback(callbackIndex, NetworkIsError);
            }
            return;
        }

        // Null and "" are both rejected with ValueIsError. Any other text, such as whitespace or a
        // malformed URL, is passed on, and only the server can reject it.
        if (image_url == null || image_url == string.Empty)
        {
            Debug.Log("image_url不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // The method returns void right after starting the coroutine. The callback is the only way
        // the caller learns the outcome, and with a null callback the result is only logged.
        StartCoroutine(reqDetect_Url(image_url, return_landmark, return_attributes, resultCallback, callbackIndex, requestTime));
    }

    /// <summary>
    /// 异步请求Detect_Url
    /// </summary>
    /// <param name="image_url">图片的URL</param>
    /// <param name="return_landmark">是否检测并返回人脸关键点 : 0-不检测关键点（默认值）；1-检测25点关键点。</param>
    /// <param name="return_attributes">是否检测并返回属性：none或all，或性别（gender）、年龄（age）、微笑（smiling）、人种（ethnicity）。</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    private IEnumerator reqDetect_Url(string image_url, int return_landmark = 0, string return_attributes = "none",
                                      Action<int, string> resultCallback = null, int callbackIndex = -1, int requestTime = 5)
    {
        #region 参数封装
        // Each attempt builds a new WWWForm because a retry starts a whole new coroutine. A form
        // from a failed attempt is never reused.
        WWWForm formData = new WWWForm();

        // Every request carries the credentials as plain form fields read from
        // FaceppConstantManager at send time, so each retry picks up their values at that moment.
        formData.AddField("api_key", FaceppConstantManager.API_Key);
        formData.AddField("api_secret", FaceppConstantManager.API_Secret);

        formData.AddField("image_url", image_url);
        // Any nonzero return_landmark is sent as 1, so 2 and -1 both become return_landmark=1. A
        // value of 0 leaves the field out and the server's default applies.
        if (return_landmark != 0)
        {
            formData.AddField("return_landmark", 1);
        }
        // The value "none" means the field is left out. Any other string, such as "gender,age", is
        // forwarded unchanged, with no local check of its contents.
        if (return_attributes != "none")
        {
            formData.AddField("return_attributes", return_attributes);
        }
        #endregion

        // Passing a form makes WWW send a POST to Detect_API. The transfer starts when the object
        // is constructed, and the yield below suspends this coroutine until it ends.
        WWW www = new WWW(FaceppConstantManager.Detect_API, formData);

        // Yielding a WWW resumes the coroutine in a later frame, once the download has completed
        // or failed, so callers never block on the network.
        yield return www;
        if (www.isDone)
        {
            // A null error counts as success. The body is passed on as raw text whether or not the
            // image held a face, because all parsing is left to the callback.
            if (www.error == null)
            {
                Debug.Log(www.text);

                #region 将返回值传递到外部
                if (resultCallback != null)
                {
                    // The callback receives the callbackIndex the caller passed in, so several
                    // requests that share one handler can be told apart. With the default argument
                    // the index is -1.
                    resultCallback(callbackIndex, www.text);
                }
                #endregion

                // The response string was already given to the callback, so disposing the WWW
                // afterwards does not change what the callback received.
                www.Dispose();
            }
            else
            {
                Debug.Log(www.error);
                www.Dispose();

                #region 请求超时或请求错误则重试
                // The count is tested before it is decreased. With requestTime 5, attempts run
                // with 5, 4, 3, 2, 1 and 0, so up to six requests go out, and a failure at 0 ends
                // the chain. Passing 0 or a negative number gives a single attempt with no retry.
                if (requestTime <= 0)
                {
                    Debug.Log("Detect失败且执行完毕！");

                    #region 将返回值传递到外部
                    if (resultCallback != null)
                    {
                        resultCallback(callbackIndex, RequestIsError);
                    }
                    #endregion

                    // yield break ends this coroutine without starting another, so each call
                    // reaches exactly one terminal callback along this path.
                    yield break;
                }

                // requestTime is a parameter of this call and is not shared, so concurrent calls
                // count their retries separately. The decreased value travels into the next
                // coroutine.
                requestTime--;

                // requestRate is the constant 1, so this branch always waits. The test only
                // matters if the constant is set to 0 or less, in which case the next attempt
                // starts without a pause.
                if (requestRate > 0)
                {
                    // WaitForSeconds counts scaled game time, so the one-second pause stretches or
                    // shrinks with Time.timeScale and does not elapse while the time scale is 0.
                    yield return new WaitForSeconds(requestRate);
                }

                // The retry runs as a new coroutine started from this one, which then finishes.
                // The chain belongs to this component, so destroying or deactivating its
                // GameObject stops it and no further callback is made.
                StartCoroutine(reqDetect_Url(image_url, return_landmark, return_attributes, resultCallback, callbackIndex, requestTime));
                #endregion
            }
        }
    }

    #endregion

    #region 图片路径

    /// <summary>
    /// Detect_Image_path检测图片中的人脸。
    /// </summary>
    /// <param name="image_file">图片文件的完整路径</param>
    /// <param name="return_landmark">是否检测并返回人脸关键点 : 0-不检测关键点（默认值）；1-检测25点关键点。</param>
    /// <param name="return_attributes">是否检测并返回属性：none或all，或性别（gender）、年龄（age）、微笑（smiling）、人种（ethnicity）。</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    public void Detect_Image_path(string image_file, int return_landmark = 0, string return_attributes = "none", Action<int, string> resultCallback = null,
                                  int callbackIndex = -1, int requestTime = 5)
    {
        //网络不可用，直接通过回调返回错误信息
        if (IsNotReachable())
        {
            // The file is opened only after both the network check and the argument check pass, so
            // an unreachable device never touches the disk.
            Debug.Log("当前网络不可用");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, NetworkIsError);
            }
            return;
        }

        // Only null and "" are caught here. A non-empty path is handed to the FileStream
        // constructor as written, with no local check that a file exists there.
        if (image_file == null || image_file == string.Empty)
        {
            Debug.Log("image_file路径不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // FileMode.Open requires an existing file and never creates one, and FileAccess.Read opens
        // it without write access.
        FileStream fileinfo = new FileStream(image_file, FileMode.Open, FileAccess.Read);
        if (fileinfo == null)
        {
            Debug.Log("image_file文件不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // The buffer is sized from the stream length, so a 120000-byte image gives a 120000-byte
        // array. The stream is closed before the coroutine starts, so the file is not held open
        // during the network wait.
        byte[] tempM = new byte[fileinfo.Length];
        fileinfo.Read(tempM, 0, tempM.Length);
        fileinfo.Close();

        if (tempM == null)
        {
            Debug.Log("image_file文件不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // An empty file gives a zero-length array. It is rejected here with ValueIsError rather
        // than sent as an empty image part.
        if (tempM != null && tempM.Length == 0)
        {
            Debug.Log("image_file文件不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // From this point the path form and the byte form share reqDetect_Image, so form building
        // and retrying for both happen in one place.
        StartCoroutine(reqDetect_Image(tempM, return_landmark, return_attributes, resultCallback, callbackIndex, requestTime));
    }
    #endregion

    #region 图片文件

    /// <summary>
    /// Detect_Image_file检测图片中的人脸。
    /// </summary>
    /// <param name="image_file">图片文件</param>
    /// <param name="return_landmark">是否检测并返回人脸关键点 : 0-不检测关键点（默认值）；1-检测25点关键点。</param>
    /// <param name="return_attributes">是否检测并返回属性：none或all，或性别（gender）、年龄（age）、微笑（smiling）、人种（ethnicity）。</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    public void Detect_Image_file(byte[] image_file, int return_landmark = 0, string return_attributes = "none", Action<int, string> resultCallback = null,
                                  int callbackIndex = -1, int requestTime = 5)
    {
        //网络不可用，直接通过回调返回错误信息
        if (IsNotReachable())
        {
            // The byte form needs no disk access. After the reachability check, only the array
            // itself is examined.
            Debug.Log("当前网络不可用");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, NetworkIsError);
            }
            return;
        }

        // A null array fails with ValueIsError before any request is made.
        if (image_file == null)
        {
            Debug.Log("image_file文件不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // A zero-length array is rejected as well. Any non-empty array is sent as it is, with no
        // check that it holds image data.
        if (image_file != null && image_file.Length == 0)
        {
            Debug.Log("image_file文件不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // The coroutine and every retry receive the same array reference, not a copy, so the
        // caller should leave its contents alone until the callback has fired.
        StartCoroutine(reqDetect_Image(image_file, return_landmark, return_attributes, resultCallback, callbackIndex, requestTime));
    }

    /// <summary>
    /// 异步请求Detect_Image
    /// </summary>
    /// <param name="image_file">图片文件</param>
    /// <param name="return_landmark">是否检测并返回人脸关键点 : 0-不检测关键点（默认值）；1-检测25点关键点。</param>
    /// <param name="return_attributes">是否检测并返回属性：none或all，或性别（gender）、年龄（age）、微笑（smiling）、人种（ethnicity）。</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    private IEnumerator reqDetect_Image(byte[] image_file, int return_landmark = 0, string return_attributes = "none",
                                        Action<int, string> resultCallback = null, int callbackIndex = -1, int requestTime = 5)
    {
        #region 参数封装

        // The form follows the same layout as the URL coroutine, except that the image travels as
        // a binary part named image_file instead of a URL field.
        WWWForm formData = new WWWForm();

        formData.AddField("api_key", FaceppConstantManager.API_Key);
        formData.AddField("api_secret", FaceppConstantManager.API_Secret);

        // Adding binary data makes WWWForm encode the body as multipart/form-data. Forms that
        // contain only text fields are sent URL-encoded.
        formData.AddBinaryData("image_file", image_file);
        if (return_landmark != 0)
        {
            formData.AddField("return_landmark", 1);
        }
        if (return_attributes != "none")
        {
            formData.AddField("return_attributes", return_attributes);
        }

        #endregion

        // Both detect coroutines post to the same Detect_API endpoint. Only the field that carries
        // the image differs.
        WWW www = new WWW(FaceppConstantManager.Detect_API, formData);

        // Suspends until the upload and the response finish. A large image only lengthens this
        // wait and does not block the frame loop.
        yield return www;
        if (www.isDone)
        {
            if (www.error == null)
            {
                Debug.Log(www.text);

                #region 将返回值传递到外部
                if (resultCallback != null)
                {
                    resultCallback(callbackIndex, www.text);
                }
                #endregion

                www.Dispose();
            }
            else
            {
                Debug.Log(www.error);
                www.Dispose();

                #region 请求超时或请求错误则重试
                // The retry budget matches the URL form. For example, requestTime 2 gives attempts
                // at 2, 1 and 0, which means three requests and two one-second pauses before
                // RequestIsError.
                if (requestTime <= 0)
                {
                    Debug.Log("Detect失败且执行完毕！");

                    #region 将返回值传递到外部
                    if (resultCallback != null)
                    {
                        resultCallback(callbackIndex, RequestIsError);
                    }
                    #endregion

                    yield break;
                }

                // The decrement happens only on the failure path, so a success at any attempt ends
                // the chain with the response text.
                requestTime--;

                if (requestRate > 0)
                {
                    yield return new WaitForSeconds(requestRate);
                }

                // The retry resends the same byte array and reads nothing from disk again, even
                // when the call started from a path.
                StartCoroutine(reqDetect_Image(image_file, return_landmark, return_attributes, resultCallback, callbackIndex, requestTime));
                #endregion
            }
        }
    }
    #endregion
    #endregion
    #endregion

    #region Compare
    #region 种类

    #region Face_token1 和 Face_token2对比

    /// <summary>
    /// Compare_FaceToken_FaceToken将两个脸部标记Face_Token进行对比。
    /// </summary>
    /// <param name="face_token1">脸部标记face_token1</param>
    /// <param name="face_token2">脸部标记face_token2</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    public void Compare_FaceToken_FaceToken(string face_token1, string face_token2, Action<int, string> resultCallback = null, int callbackIndex = -1, int requestTime = 5)
    {
        //网络不可用，直接通过回调返回错误信息
        if (IsNotReachable())
        {
            // The compare calls take two faces in any pairing of token, URL, file bytes or file
            // path. Each public method checks both sides before it sends anything.
            Debug.Log("当前网络不可用");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, NetworkIsError);
            }
            return;
        }

        //face_token为空或空字符串
        if (face_token1 == null || face_token1 == string.Empty || face_token2 == null || face_token2 == string.Empty)
        {
            // One condition covers both tokens, so the callback's ValueIsError does not say which
            // token was missing. Only this log line gives a hint.
            Debug.Log("face_token1或face_token2不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // Both tokens are passed unchanged. The coroutine sends them exactly as given, with no
        // trimming or format check.
        StartCoroutine(reqCompare_FaceToken_FaceToken(face_token1, face_token2, resultCallback, callbackIndex, requestTime));
    }

    /// <summary>
    /// 异步请求Compare_FaceToken_FaceToken
    /// </summary>
    /// <param name="face_token1">脸部标记face_token1</param>
    /// <param name="face_token2">脸部标记face_token2</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    private IEnumerator reqCompare_FaceToken_FaceToken(string face_token1, string face_token2, Action<int, string> resultCallback = null, int callbackIndex = -1, int requestTime = 5)
    {
        #region 参数封装

        // Compare forms carry one value for each side, and the field name ends in 1 or 2 to mark
        // the side, as face_token1 and face_token2 do here.
        WWWForm formData = new WWWForm();

        formData.AddField("api_key", FaceppConstantManager.API_Key);
        formData.AddField("api_secret", FaceppConstantManager.API_Secret);

        // Side one comes from the first argument and side two from the second. Swapping the
        // arguments sends the same pair under swapped field names.
        formData.AddField("face_token1", face_token1);
        formData.AddField("face_token2", face_token2);

        #endregion

        // Every compare coroutine posts to Compare_API. The numbered field names present in the
        // form are the only thing that tells the pairings apart.
        WWW www = new WWW(FaceppConstantManager.Compare_API, formData);

        yield return www;
        if (www.isDone)
        {
            if (www.error == null)
            {
                Debug.Log(www.text);

                #region 将返回值传递到外部
                if (resultCallback != null)
                {
                    // On success the server's comparison result reaches the callback as unparsed
                    // text, together with the caller's index.
                    resultCallback(callbackIndex, www.text);
                }
                #endregion

                www.Dispose();
            }
            else
            {
                Debug.Log(www.error);
                www.Dispose();

                #region 请求超时或请求错误则重试
                if (requestTime <= 0)
                {
                    Debug.Log("Detect失败且执行完毕！");

                    #region 将返回值传递到外部
                    if (resultCallback != null)
                    {
                        resultCallback(callbackIndex, RequestIsError);
                    }
                    #endregion

                    yield break;
                }

                requestTime--;

                if (requestRate > 0)
                {
                    yield return new WaitForSeconds(requestRate);
                }

                // The retry repeats the request with both tokens and the lowered count. The
                // callback and index carry through unchanged, so the final callback still matches
                // the original call.
                StartCoroutine(reqCompare_FaceToken_FaceToken(face_token1, face_token2, resultCallback, callbackIndex, requestTime));
                #endregion
            }
        }
    }
    #endregion

    #region Face_token1 和 Url对比

    /// <summary>
    /// Compare_FaceToken_ImageUrl将一个脸部标记Face_Token和一个图片URL进行对比。
    /// </summary>
    /// <param name="face_token1">脸部标记face_token1</param>
    /// <param name="image_url2">图片的URL</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    public void Compare_FaceToken_ImageUrl(string face_token1, string image_url2, Action<int, string> resultCallback = null, int callbackIndex = -1, int requestTime = 5)
    {
        //网络不可用，直接通过回调返回错误信息
        if (IsNotReachable())
        {
            Debug.Log("当前网络不可用");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, NetworkIsError);
            }
            return;
        }

        //face_token为空或空字符串
        if (face_token1 == null || face_token1 == string.Empty || image_url2 == null || image_url2 == string.Empty)
        {
            // A null or "" value on either side fails the whole call. The URL is not parsed or
            // fetched locally.
            Debug.Log("face_token1或image_url2不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // Starts the coroutine that sends face_token1 next to image_url2. From here on the outcome
        // only reaches the caller through the callback.
        StartCoroutine(reqCompare_FaceToken_ImageUrl(face_token1, image_url2, resultCallback, callbackIndex, requestTime));
    }

    /// <summary>
    /// 异步请求Compare_FaceToken_ImageUrl
    /// </summary>
    /// <param name="face_token1">脸部标记face_token1</param>
    /// <param name="image_url2">图片的URL2</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    private IEnumerator reqCompare_FaceToken_ImageUrl(string face_token1, string image_url2, Action<int, string> resultCallback = null, int callbackIndex = -1, int requestTime = 5)
    {
        #region 参数封装

        // A new form for each attempt. Nothing from an earlier failed attempt carries over except
        // the argument values.
        WWWForm formData = new WWWForm();

        formData.AddField("api_key", FaceppConstantManager.API_Key);
        formData.AddField("api_secret", FaceppConstantManager.API_Secret);

        // Here side one is the token and side two is the URL. For the reverse order,
        // Compare_ImageUrl_FaceToken sends image_url1 with face_token2.
        formData.AddField("face_token1", face_token1);
        formData.AddField("image_url2", image_url2);

        #endregion

        // Same Compare_API endpoint. This request differs from the token-token request only by
        // image_url2 replacing face_token2.
        WWW www = new WWW(FaceppConstantManager.Compare_API, formData);

        yield return www;
        if (www.isDone)
        {
            if (www.error == null)
            {
                Debug.Log(www.text);

                #region 将返回值传递到外部
                if (resultCallback != null)
                {
                    resultCallback(callbackIndex, www.text);
                }
                #endregion

                www.Dispose();
            }
            else
            {
                Debug.Log(www.error);
                // The failed WWW is disposed before the retry decision, so it is released even
                // while the pause below holds this coroutine for a second.
                www.Dispose();

                #region 请求超时或请求错误则重试
                if (requestTime <= 0)
                {
                    Debug.Log("Detect失败且执行完毕！");

                    #region 将返回值传递到外部
                    if (resultCallback != null)
                    {
                        resultCallback(callbackIndex, RequestIsError);
                    }
                    #endregion

                    yield break;
                }

                requestTime--;

                if (requestRate > 0)
                {
                    yield return new WaitForSeconds(requestRate);
                }

                // Retries keep the token and the URL as they were. The URL is fetched again on the
                // server side at each attempt, not by this code.
                StartCoroutine(reqCompare_FaceToken_ImageUrl(face_token1, image_url2, resultCallback, callbackIndex, requestTime));
                #endregion
            }
        }
    }
    #endregion

    #region Face_token1 和 File对比

    /// <summary>
    /// Compare_FaceToken_ImageFile将一个图片File与一个脸部标记Face_Token进行对比。
    /// </summary>
    /// <param name="face_token1">脸部标记face_token1</param>
    /// <param name="image_file2">图片文件</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    public void Compare_FaceToken_ImageFile(string face_token1, byte[] image_file2, Action<int, string> resultCallback = null, int callbackIndex = -1, int requestTime = 5)
    {
        //网络不可用，直接通过回调返回错误信息
        if (IsNotReachable())
        {
            Debug.Log("当前网络不可用");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, NetworkIsError);
            }
            return;
        }

        // One condition covers a missing token and a null array. A zero-length array passes this
        // test and is caught by the next one.
        if (face_token1 == null || face_token1 == string.Empty || image_file2 == null)
        {
            Debug.Log("face_token1或者image_file2文件不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // After this check the array is non-null and non-empty, the same precondition that the
        // path variant reaches after reading its file.
        if (image_file2 != null && image_file2.Length == 0)
        {
            Debug.Log("image_file2文件不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // Shares reqCompare_FaceToken_Image with Compare_FaceToken_ImagePath, so bytes supplied
        // directly and bytes read from a path are sent the same way.
        StartCoroutine(reqCompare_FaceToken_Image(face_token1, image_file2, resultCallback, callbackIndex, requestTime));
    }

    /// <summary>
    /// Compare_FaceToken_ImagePath将一个图片路径与一个脸部标记Face_Token进行对比。
    /// </summary>
    /// <param name="face_token1">脸部标记face_token1</param>
    /// <param name="image_file2">图片文件路径</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    public void Compare_FaceToken_ImagePath(string face_token1, string image_file2, Action<int, string> resultCallback = null, int callbackIndex = -1, int requestTime = 5)
    {
        //网络不可用，直接通过回调返回错误信息
        if (IsNotReachable())
        {
            Debug.Log("当前网络不可用");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, NetworkIsError);
            }
            return;
        }

        //face_token为空或空字符串
        if (face_token1 == null || face_token1 == string.Empty || image_file2 == null || image_file2 == string.Empty)
        {
            // The token and the path are both checked before the file is opened, so an invalid
            // token never causes a disk read.
            Debug.Log("face_token1或者image_file2路径不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // FileMode.Open needs an existing file and does not create one. Unlike the detect path,
        // this constructor does not pass a FileAccess argument.
        FileStream fileinfo = new FileStream(image_file2, FileMode.Open);
        if (fileinfo == null)
        {
            Debug.Log("image_file2文件不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // The whole file is read into tempM in one buffer sized from its length. The stream is
        // closed right away, before any network work begins.
        byte[] tempM = new byte[fileinfo.Length];
        fileinfo.Read(tempM, 0, tempM.Length);
        fileinfo.Close();

        if (tempM == null)
        {
            Debug.Log("image_file2文件不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        if (tempM != null && tempM.Length == 0)
        {
            Debug.Log("image_file2文件不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // The bytes read here go to the coroutine, not the path. Retries resend these bytes even
        // if the file on disk changes in the meantime.
        StartCoroutine(reqCompare_FaceToken_Image(face_token1, tempM, resultCallback, callbackIndex, requestTime));
    }

    /// <summary>
    /// 异步请求Compare_FaceToken_Image
    /// </summary>
    /// <param name="face_token1">脸部标记face_token1</param>
    /// <param name="image_file2">图片文件</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    private IEnumerator reqCompare_FaceToken_Image(string face_token1, byte[] image_file2, Action<int, string> resultCallback = null, int callbackIndex = -1, int requestTime = 5)
    {
        #region 参数封装

        // Builds one request: the credentials, the side-one token as text, and the side-two image
        // as a binary part.
        WWWForm formData = new WWWForm();

        formData.AddField("api_key", FaceppConstantManager.API_Key);
        formData.AddField("api_secret", FaceppConstantManager.API_Secret);

        formData.AddField("face_token1", face_token1);
        // The binary part makes this a multipart request. Its field name image_file2 places the
        // image on side two, opposite face_token1.
        formData.AddBinaryData("image_file2", image_file2);

        #endregion

        // Posts to Compare_API. The coroutine waits here without holding any file, since the bytes
        // were already loaded.
        WWW www = new WWW(FaceppConstantManager.Compare_API, formData);

        yield return www;
        if (www.isDone)
        {
            if (www.error == null)
            {
                Debug.Log(www.text);

                #region 将返回值传递到外部
                if (resultCallback != null)
                {
                    resultCallback(callbackIndex, www.text);
                }
                #endregion

                www.Dispose();
            }
            else
            {
                Debug.Log(www.error);
                // Any request error is logged and then the retry budget is checked. Success and
                // final failure each produce exactly one callback.
                www.Dispose();

                #region 请求超时或请求错误则重试
                if (requestTime <= 0)
                {
                    Debug.Log("Detect失败且执行完毕！");

                    #region 将返回值传递到外部
                    if (resultCallback != null)
                    {
                        resultCallback(callbackIndex, RequestIsError);
                    }
                    #endregion

                    yield break;
                }

                requestTime--;

                if (requestRate > 0)
                {
                    yield return new WaitForSeconds(requestRate);
                }

                // Each retry passes the same token and byte array, one step lower on the count,
                // until success or the RequestIsError callback.
                StartCoroutine(reqCompare_FaceToken_Image(face_token1, image_file2, resultCallback, callbackIndex, requestTime));
                #endregion
            }
        }
    }
    #endregion

    #region Url1 和 Face_token2对比

    /// <summary>
    /// Compare_ImageUrl_FaceToken将一个图片URL与一个脸部标记Face_Token进行对比。
    /// </summary>
    /// <param name="image_url1">图片的URL1</param>
    /// <param name="face_token2">脸部标记face_token2</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    public void Compare_ImageUrl_FaceToken(string image_url1, string face_token2, Action<int, string> resultCallback = null, int callbackIndex = -1, int requestTime = 5)
    {
        //网络不可用，直接通过回调返回错误信息
        if (IsNotReachable())
        {
            Debug.Log("当前网络不可用");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, NetworkIsError);
            }
            return;
        }

        //face_token为空或空字符串
        if (image_url1 == null || image_url1 == string.Empty || face_token2 == null || face_token2 == string.Empty)
        {
            // A null or "" URL or token fails with ValueIsError before any request. This is the
            // mirror of Compare_FaceToken_ImageUrl, with the sides swapped.
            Debug.Log("image_url1或face_token2不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // Starts the coroutine with the URL on side one and the token on side two, in the order of
        // the arguments.
        StartCoroutine(reqCompare_ImageUrl_FaceToken(image_url1, face_token2, resultCallback, callbackIndex, requestTime));
    }

    /// <summary>
    /// 异步请求Compare_ImageUrl_FaceToken
    /// </summary>
    /// <param name="image_url1">图片的URL1</param>
    /// <param name="face_token2">脸部标记face_token2</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    private IEnumerator reqCompare_ImageUrl_FaceToken(string image_url1, string face_token2, Action<int, string> resultCallback = null, int callbackIndex = -1, int requestTime = 5)
    {
        #region 参数封装

        // A new form for this attempt. Only text fields are added below, so the body is
        // URL-encoded rather than multipart.
        WWWForm formData = new WWWForm();

        formData.AddField("api_key", FaceppConstantManager.API_Key);
        formData.AddField("api_secret", FaceppConstantManager.API_Secret);

        // image_url1 puts the URL on side one, and face_token2 follows as side two.
        formData.AddField("image_url1", image_url1);
        formData.AddField("face_token2", face_token2);

        #endregion

        // Same Compare_API endpoint as all the other pairings. The field names decide how the
        // server reads the two sides.
        WWW www = new WWW(FaceppConstantManager.Compare_API, formData);

        yield return www;
        if (www.isDone)
        {
            if (www.error == null)
            {
                Debug.Log(www.text);

                #region 将返回值传递到外部
                if (resultCallback != null)
                {
                    resultCallback(callbackIndex, www.text);
                }
                #endregion

                www.Dispose();
            }
            else
            {
                Debug.Log(www.error);
                www.Dispose();

                #region 请求超时或请求错误则重试
                if (requestTime <= 0)
                {
                    Debug.Log("Detect失败且执行完毕！");

                    #region 将返回值传递到外部
                    if (resultCallback != null)
                    {
                        resultCallback(callbackIndex, RequestIsError);
                    }
                    #endregion

                    yield break;
                }

                requestTime--;

                if (requestRate > 0)
                {
                    yield return new WaitForSeconds(requestRate);
                }

                // The retry carries the URL, the token, the callback and the index forward, with
                // the count decreased by one.
                StartCoroutine(reqCompare_ImageUrl_FaceToken(image_url1, face_token2, resultCallback, callbackIndex, requestTime));
                #endregion
            }
        }
    }
    #endregion

    #region Url1 和 Url2对比

    /// <summary>
    /// Compare_ImageUrl_ImageUrl将两个图片URL进行对比。
    /// </summary>
    /// <param name="image_url1">图片的URL1</param>
    /// <param name="image_url2">图片的URL2</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    public void Compare_ImageUrl_ImageUrl(string image_url1, string image_url2, Action<int, string> resultCallback = null, int callbackIndex = -1, int requestTime = 5)
    {
        //网络不可用，直接通过回调返回错误信息
        if (IsNotReachable())
        {
            Debug.Log("当前网络不可用");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, NetworkIsError);
            }
            return;
        }

        //image_url为空或空字符串
        if (image_url1 == null || image_url1 == string.Empty || image_url2 == null || image_url2 == string.Empty)
        {
            // Both URLs must be non-null and non-empty. Two identical URLs are accepted and sent
            // as they are.
            Debug.Log("image_url1或image_url2不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // Starts the URL-URL coroutine. No local data is read, so this call costs only the network
        // round trips.
        StartCoroutine(reqCompare_ImageUrl_ImageUrl(image_url1, image_url2, resultCallback, callbackIndex, requestTime));
    }

    /// <summary>
    /// 异步请求Compare_ImageUrl_ImageUrl
    /// </summary>
    /// <param name="image_url1">图片的URL1</param>
    /// <param name="image_url2">图片的URL2</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    private IEnumerator reqCompare_ImageUrl_ImageUrl(string image_url1, string image_url2, Action<int, string> resultCallback = null, int callbackIndex = -1, int requestTime = 5)
    {
        #region 参数封装

        // Both sides are URLs, so the form holds only text fields and no upload body.
        WWWForm formData = new WWWForm();

        formData.AddField("api_key", FaceppConstantManager.API_Key);
        formData.AddField("api_secret", FaceppConstantManager.API_Secret);

        // The two URLs go out as image_url1 and image_url2, in the order of the arguments.
        formData.AddField("image_url1", image_url1);
        formData.AddField("image_url2", image_url2);

        #endregion

        WWW www = new WWW(FaceppConstantManager.Compare_API, formData);

        yield return www;
        if (www.isDone)
        {
            if (www.error == null)
            {
                Debug.Log(www.text);

                #region 将返回值传递到外部
                if (resultCallback != null)
                {
                    resultCallback(callbackIndex, www.text);
                }
                #endregion

                www.Dispose();
            }
            else
            {
                Debug.Log(www.error);
                www.Dispose();

                #region 请求超时或请求错误则重试
                if (requestTime <= 0)
                {
                    Debug.Log("Detect失败且执行完毕！");

                    #region 将返回值传递到外部
                    if (resultCallback != null)
                    {
                        resultCallback(callbackIndex, RequestIsError);
                    }
                    #endregion

                    yield break;
                }

                requestTime--;

                if (requestRate > 0)
                {
                    yield return new WaitForSeconds(requestRate);
                }

                // Retries resend both URLs unchanged. Each attempt makes the server fetch both
                // images again.
                StartCoroutine(reqCompare_ImageUrl_ImageUrl(image_url1, image_url2, resultCallback, callbackIndex, requestTime));
                #endregion
            }
        }
    }
    #endregion

    #region Url1 和 File2对比

    /// <summary>
    /// Compare_ImageUrl_ImageFile将一个图片URL与一个图片文件进行对比。
    /// </summary>
    /// <param name="image_url1">图片的URL</param>
    /// <param name="image_file2">图片文件2</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    public void Compare_ImageUrl_ImageFile(string image_url1, byte[] image_file2, Action<int, string> resultCallback = null, int callbackIndex = -1, int requestTime = 5)
    {
        //网络不可用，直接通过回调返回错误信息
        if (IsNotReachable())
        {
            Debug.Log("当前网络不可用");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, NetworkIsError);
            }
            return;
        }

        // Rejects a missing URL or a null array in one step. The empty-array case is checked next.
        if (image_url1 == null || image_url1 == string.Empty || image_file2 == null)
        {
            Debug.Log("image_url1或者image_file2文件不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // A zero-length array fails here, so only non-empty bytes reach the shared URL-image
        // coroutine.
        if (image_file2 != null && image_file2.Length == 0)
        {
            Debug.Log("image_file2文件不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // Shares reqCompare_ImageUrl_Image with Compare_ImageUrl_ImagePath. That coroutine always
        // puts the URL on side one and the bytes on side two.
        StartCoroutine(reqCompare_ImageUrl_Image(image_url1, image_file2, resultCallback, callbackIndex, requestTime));
    }


    /// <summary>
    /// Compare_ImageUrl_ImagePath将一个图片URL与一个图片文件路径进行对比。
    /// </summary>
    /// <param name="image_url1">图片的URL</param>
    /// <param name="image_file2">图片路径"</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    public void Compare_ImageUrl_ImagePath(string image_url1, string image_file2, Action<int, string> resultCallback = null, int callbackIndex = -1, int requestTime = 5)
    {
        //网络不可用，直接通过回调返回错误信息
        if (IsNotReachable())
        {
            Debug.Log("当前网络不可用");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, NetworkIsError);
            }
            return;
        }

        //参数为空或空字符串
        if (image_url1 == null || image_url1 == string.Empty || image_file2 == null || image_file2 == string.Empty)
        {
            // The URL and the path are both checked for null and "" before any file access.
            Debug.Log("image_url1或者image_file2路径不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // Opens the side-two file. Only an existing file can be opened with FileMode.Open.
        FileStream fileinfo = new FileStream(image_file2, FileMode.Open);
        if (fileinfo == null)
        {
            Debug.Log("image_file2文件不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // Loads the whole file into memory. For a 2 MB image that is a 2 MB array, which stays in
        // memory until the request chain ends.
        byte[] tempM = new byte[fileinfo.Length];
        fileinfo.Read(tempM, 0, tempM.Length);
        fileinfo.Close();

        if (tempM == null)
        {
            Debug.Log("image_file2文件不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // Rejects a file that exists but is empty, so the coroutine is never started with
        // zero-length image data.
        if (tempM != null && tempM.Length == 0)
        {
            Debug.Log("image_file2文件不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // From here the path call behaves exactly like Compare_ImageUrl_ImageFile called with
        // these bytes.
        StartCoroutine(reqCompare_ImageUrl_Image(image_url1, tempM, resultCallback, callbackIndex, requestTime));
    }

    /// <summary>
    /// 异步请求Compare_ImageUrl_Image
    /// </summary>
    /// <param name="image_url1">图片的URL</param>
    /// <param name="image_file2">图片文件</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    private IEnumerator reqCompare_ImageUrl_Image(string image_url1, byte[] image_file2, Action<int, string> resultCallback = null, int callbackIndex = -1, int requestTime = 5)
    {
        #region 参数封装

        // One form per attempt, holding the URL as text and the image as a binary part.
        WWWForm formData = new WWWForm();

        formData.AddField("api_key", FaceppConstantManager.API_Key);
        formData.AddField("api_secret", FaceppConstantManager.API_Secret);

        // image_url1 with image_file2 marks the URL as side one and the uploaded image as side
        // two.
        formData.AddField("image_url1", image_url1);
        formData.AddBinaryData("image_file2", image_file2);

        #endregion

        WWW www = new WWW(FaceppConstantManager.Compare_API, formData);

        yield return www;
        if (www.isDone)
        {
            if (www.error == null)
            {
                Debug.Log(www.text);

                #region 将返回值传递到外部
                if (resultCallback != null)
                {
                    resultCallback(callbackIndex, www.text);
                }
                #endregion

                www.Dispose();
            }
            else
            {
                Debug.Log(www.error);
                www.Dispose();

                #region 请求超时或请求错误则重试
                // The budget check is the same as in every other coroutine: a failure at 0 ends
                // with RequestIsError, and a failure above 0 waits and retries.
                if (requestTime <= 0)
                {
                    Debug.Log("Detect失败且执行完毕！");

                    #region 将返回值传递到外部
                    if (resultCallback != null)
                    {
                        resultCallback(callbackIndex, RequestIsError);
                    }
                    #endregion

                    yield break;
                }

                requestTime--;

                if (requestRate > 0)
                {
                    yield return new WaitForSeconds(requestRate);
                }

                // The same URL and bytes are resent. The array is read again when each new form is
                // built, which is why it must stay unchanged until the callback.
                StartCoroutine(reqCompare_ImageUrl_Image(image_url1, image_file2, resultCallback, callbackIndex, requestTime));
                #endregion
            }
        }
    }
    #endregion

    #region File1 和 Face_token2对比

    /// <summary>
    /// Compare_ImageFile_FaceToken将一个图片文件与一个脸部标记Face_Token进行对比。
    /// </summary>
    /// <param name="image_file1">图片文件1</param>
    /// <param name="face_token2">脸部标记face_token</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    public void Compare_ImageFile_FaceToken(byte[] image_file1, string face_token2, Action<int, string> resultCallback = null, int callbackIndex = -1, int requestTime = 5)
    {
        //网络不可用，直接通过回调返回错误信息
        if (IsNotReachable())
        {
            Debug.Log("当前网络不可用");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, NetworkIsError);
            }
            return;
        }

        // A null array or a missing token fails here. This is the reverse pairing of
        // Compare_FaceToken_ImageFile.
        if (image_file1 == null || face_token2 == null || face_token2 == string.Empty)
        {
            Debug.Log("image_file1文件或者face_token2不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // Catches the zero-length array that the previous check let through.
        if (image_file1 != null && image_file1.Length == 0)
        {
            Debug.Log("image_file1文件不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // Starts the coroutine that uploads the bytes as side one and sends the token as side two.
        StartCoroutine(reqCompare_ImageFile_FaceToken(image_file1, face_token2, resultCallback, callbackIndex, requestTime));
    }

    /// <summary>
    /// 异步请求Compare_ImageFile_FaceToken
    /// </summary>
    /// <param name="image_file1">图片文件</param>
    /// <param name="face_token2">脸部标记Face_Token</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    private IEnumerator reqCompare_ImageFile_FaceToken(byte[] image_file1, string face_token2, Action<int, string> resultCallback = null, int callbackIndex = -1, int requestTime = 5)
    {
        #region 参数封装
        // Builds the form with the credentials first, then both sides of the comparison.
        WWWForm formData = new WWWForm();

        formData.AddField("api_key", FaceppConstantManager.API_Key);
        formData.AddField("api_secret", FaceppConstantManager.API_Secret);

        // image_file1 makes this a multipart upload with the image on side one.
        // Compare_ImagePath_FaceToken reaches the same form layout through its own coroutine.
        formData.AddBinaryData("image_file1", image_file1);
        formData.AddField("face_token2", face_token2);

        #endregion

        // Same Compare_API endpoint. Only the field names distinguish this from the token-first
        // pairing.
        WWW www = new WWW(FaceppConstantManager.Compare_API, formData);

        yield return www;
        if (www.isDone)
        {
            if (www.error == null)
            {
                Debug.Log(www.text);

                #region 将返回值传递到外部
                if (resultCallback != null)
                {
                    resultCallback(callbackIndex, www.text);
                }
                #endregion

                www.Dispose();
            }
            else
            {
                Debug.Log(www.error);
                www.Dispose();

                #region 请求超时或请求错误则重试
                if (requestTime <= 0)
                {
                    Debug.Log("Detect失败且执行完毕！");

                    #region 将返回值传递到外部
                    if (resultCallback != null)
                    {
                        resultCallback(callbackIndex, RequestIsError);
                    }
                    #endregion

                    yield break;
                }

                requestTime--;

                if (requestRate > 0)
                {
                    yield return new WaitForSeconds(requestRate);
                }

                // Retries carry the same bytes and token forward, decreasing the count each time,
                // until a success or the final error callback.
                StartCoroutine(reqCompare_ImageFile_FaceToken(image_file1, face_token2, resultCallback, callbackIndex, requestTime));
                #endregion
            }
        }
    }
    #endregion

    #region File1 和 Url2对比

    /// <summary>
    /// Compare_ImageFile_ImageUrl将一个图片文件与一个图片URL进行对比。
    /// </summary>
    /// <param name="image_file1">图片文件1</param>
    /// <param name="image_url2">图片的URL2</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    public void Compare_ImageFile_ImageUrl(byte[] image_file1, string image_url2, Action<int, string> resultCallback = null, int callbackIndex = -1, int requestTime = 5)
    {
        //网络不可用，直接通过回调返回错误信息
        if (IsNotReachable())
        {
            Debug.Log("当前网络不可用");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, NetworkIsError);
            }
            return;
        }

        // A null array or a missing URL fails at once with ValueIsError.
        if (image_file1 == null || image_url2 == null || image_url2 == string.Empty)
        {
            Debug.Log("image_file1文件或者image_url2不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // The empty-array check comes after the null check, so a null array never reaches the
        // Length access here.
        if (image_file1 != null && image_file1.Length == 0)
        {
            Debug.Log("image_file1文件不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // Starts the upload with the image on side one and the URL on side two.
        StartCoroutine(reqCompare_ImageFile_ImageUrl(image_file1, image_url2, resultCallback, callbackIndex, requestTime));
    }

    /// <summary>
    /// 异步请求Compare_ImageFile_ImageUrl
    /// </summary>
    /// <param name="image_file1">图片文件1</param>
    /// <param name="image_url2">图片的URL2</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    private IEnumerator reqCompare_ImageFile_ImageUrl(byte[] image_file1, string image_url2, Action<int, string> resultCallback = null, int callbackIndex = -1, int requestTime = 5)
    {
        #region 参数封装

        // A new multipart form for this attempt, with the credentials, the binary part and the
        // URL.
        WWWForm formData = new WWWForm();

        formData.AddField("api_key", FaceppConstantManager.API_Key);
        formData.AddField("api_secret", FaceppConstantManager.API_Secret);

        // image_file1 is the uploaded side and image_url2 the fetched side. This is the mirror of
        // the URL-first coroutine.
        formData.AddBinaryData("image_file1", image_file1);
        formData.AddField("image_url2", image_url2);

        #endregion

        // Posts to Compare_API and waits for the upload and the response.
        WWW www = new WWW(FaceppConstantManager.Compare_API, formData);

        yield return www;
        if (www.isDone)
        {
            if (www.error == null)
            {
                Debug.Log(www.text);

                #region 将返回值传递到外部
                if (resultCallback != null)
                {
                    resultCallback(callbackIndex, www.text);
                }
                #endregion

                www.Dispose();
            }
            else
            {
                Debug.Log(www.error);
                www.Dispose();

                #region 请求超时或请求错误则重试
                if (requestTime <= 0)
                {
                    Debug.Log("Detect失败且执行完毕！");

                    #region 将返回值传递到外部
                    if (resultCallback != null)
                    {
                        resultCallback(callbackIndex, RequestIsError);
                    }
                    #endregion

                    yield break;
                }

                requestTime--;

                if (requestRate > 0)
                {
                    yield return new WaitForSeconds(requestRate);
                }

                // Each retry uploads the same bytes again, so every attempt costs the full image
                // size in traffic.
                StartCoroutine(reqCompare_ImageFile_ImageUrl(image_file1, image_url2, resultCallback, callbackIndex, requestTime));
                #endregion
            }
        }
    }
    #endregion

    #region File1 和 File2对比
    /// <summary>
    /// Compare_ImageFile_ImageFile将两个图片文件进行对比。
    /// </summary>
    /// <param name="image_file1">图片文件1</param>
    /// <param name="image_file2">图片文件2</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    public void Compare_ImageFile_ImageFile(byte[] image_file1, byte[] image_file2, Action<int, string> resultCallback = null, int callbackIndex = -1, int requestTime = 5)
    {
        //网络不可用，直接通过回调返回错误信息
        if (IsNotReachable())
        {
            Debug.Log("当前网络不可用");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, NetworkIsError);
            }
            return;
        }

        // Both arrays must be non-null. The next check handles empty arrays.
        if (image_file1 == null || image_file2 == null)
        {
            Debug.Log("image_file1文件或者image_file2文件不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // Either array being zero-length fails the call. For example, a 5000-byte first image with
        // an empty second array still returns ValueIsError.
        if ((image_file1 != null && image_file1.Length == 0) || (image_file2 != null && image_file2.Length == 0))
        {
            Debug.Log("image_file1文件或者image_file2文件不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // Both arrays go to reqCompare_ImageFile_Image, which the path variant
        // Compare_ImageFile_ImagePath also uses for its bytes.
        StartCoroutine(reqCompare_ImageFile_Image(image_file1, image_file2, resultCallback, callbackIndex, requestTime));
    }
    #endregion

    #region File1 和 Path2对比
    /// <summary>
    /// Compare_ImageFile_ImagePath将一个图片文件与一个图片文件路径进行对比。
    /// </summary>
    /// <param name="image_file1">图片文件1</param>
    /// <param name="image_file2">图片文件的路径2</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    public void Compare_ImageFile_ImagePath(byte[] image_file1, string image_file2, Action<int, string> resultCallback = null, int callbackIndex = -1, int requestTime = 5)
    {
        //网络不可用，直接通过回调返回错误信息
        if (IsNotReachable())
        {
            Debug.Log("当前网络不可用");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, NetworkIsError);
            }
            return;
        }

        // Checks the side-one bytes and the side-two path together, before any file is opened.
        if (image_file1 == null || image_file2 == null || image_file2 == string.Empty)
        {
            Debug.Log("image_file1文件或者image_file2路径不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // The in-memory side-one image is checked for emptiness before the disk is touched for
        // side two.
        if (image_file1 != null && image_file1.Length == 0)
        {
            Debug.Log("image_file1文件不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // Opens the side-two file only once side one is known to be usable. The file is read
        // completely and closed before the request starts.
        FileStream fileinfo = new FileStream(image_file2, FileMode.Open);
        if (fileinfo == null)
        {
            Debug.Log("image_file2文件不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // The buffer is sized from the file length, so the second image is uploaded in full, next
        // to the caller's first array.
        byte[] tempM = new byte[fileinfo.Length];
        fileinfo.Read(tempM, 0, tempM.Length);
        fileinfo.Close();

        if (tempM == null)
        {
            Debug.Log("image_file2文件不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        if (tempM != null && tempM.Length == 0)
        {
            Debug.Log("image_file2文件不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // Sends the caller's array as side one and the file's bytes as side two through the shared
        // file-file coroutine.
        StartCoroutine(reqCompare_ImageFile_Image(image_file1, tempM, resultCallback, callbackIndex, requestTime));
    }


    /// <summary>
    /// 异步请求Compare_ImageFile_Image
    /// </summary>
    /// <param name="image_file1">图片文件1</param>
    /// <param name="image_file2">图片文件2</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    private IEnumerator reqCompare_ImageFile_Image(byte[] image_file1, byte[] image_file2, Action<int, string> resultCallback = null, int callbackIndex = -1, int requestTime = 5)
    {
        #region 参数封装

        // Builds a multipart form carrying two binary parts, one for each side.
        WWWForm formData = new WWWForm();

        formData.AddField("api_key", FaceppConstantManager.API_Key);
        formData.AddField("api_secret", FaceppConstantManager.API_Secret);

        // image_file1 and image_file2 are uploaded in the order of the arguments. The request body
        // holds both images, so its size is roughly their sum.
        formData.AddBinaryData("image_file1", image_file1);
        formData.AddBinaryData("image_file2", image_file2);

        #endregion

        WWW www = new WWW(FaceppConstantManager.Compare_API, formData);

        yield return www;
        if (www.isDone)
        {
            if (www.error == null)
            {
                Debug.Log(www.text);

                #region 将返回值传递到外部
                if (resultCallback != null)
                {
                    resultCallback(callbackIndex, www.text);
                }
                #endregion

                www.Dispose();
            }
            else
            {
                Debug.Log(www.error);
                www.Dispose();

                #region 请求超时或请求错误则重试
                if (requestTime <= 0)
                {
                    Debug.Log("Detect失败且执行完毕！");

                    #region 将返回值传递到外部
                    if (resultCallback != null)
                    {
                        resultCallback(callbackIndex, RequestIsError);
                    }
                    #endregion

                    yield break;
                }

                requestTime--;

                if (requestRate > 0)
                {
                    yield return new WaitForSeconds(requestRate);
                }

                // The retry uploads both arrays again, one step lower on the count. The callback
                // and index carry through unchanged.
                StartCoroutine(reqCompare_ImageFile_Image(image_file1, image_file2, resultCallback, callbackIndex, requestTime));
                #endregion
            }
        }
    }
    #endregion

    #region Path1 和 Face_token2对比
    /// <summary>
    /// Compare_ImagePath_FaceToken将一个图片文件路径与一个脸部标记Face_Token进行对比。
    /// </summary>
    /// <param name="image_file1">图片文件的路径1</param>
    /// <param name="face_token2">脸部标记face_token</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    public void Compare_ImagePath_FaceToken(string image_file1, string face_token2, Action<int, string> resultCallback = null, int callbackIndex = -1, int requestTime = 5)
    {
        //网络不可用，直接通过回调返回错误信息
        if (IsNotReachable())
        {
            Debug.Log("当前网络不可用");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, NetworkIsError);
            }
            return;
        }

        // Both the path and the token must be non-null and non-empty before the file is opened.
        if (image_file1 == null || image_file1 == string.Empty || face_token2 == null || face_token2 == string.Empty)
        {
            Debug.Log("image_file1路径或者face_token2不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // Opens the side-one file. FileMode.Open never creates a missing file.
        FileStream fileinfo = new FileStream(image_file1, FileMode.Open);
        if (fileinfo == null)
        {
            Debug.Log("image_file1文件不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // Reads the whole image into memory so that the coroutine works only with bytes, not with
        // the path.
        byte[] tempM = new byte[fileinfo.Length];
        fileinfo.Read(tempM, 0, tempM.Length);
        fileinfo.Close();

        if (tempM == null)
        {
            Debug.Log("image_file1文件不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        if (tempM != null && tempM.Length == 0)
        {
            Debug.Log("image_file1文件不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // Passes the loaded bytes and the token on. The path itself is not used again after this
        // point.
        StartCoroutine(reqCompare_ImagePath_FaceToken(tempM, face_token2, resultCallback, callbackIndex, requestTime));
    }

    /// <summary>
    /// 异步请求Compare_ImagePath_FaceToken
    /// </summary>
    /// <param name="image_file1">图片文件</param>
    /// <param name="face_token2">脸部标记Face_Token</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    private IEnumerator reqCompare_ImagePath_FaceToken(byte[] image_file1, string face_token2, Action<int, string> resultCallback = null, int callbackIndex = -1, int requestTime = 5)
    {
        #region 参数封装

        // The form layout matches Compare_ImageFile_FaceToken: the image as binary side one and
        // the token as side two.
        WWWForm formData = new WWWForm();

        formData.AddField("api_key", FaceppConstantManager.API_Key);
        formData.AddField("api_secret", FaceppConstantManager.API_Secret);

        // The image bytes become the multipart part image_file1, and face_token2 travels as a text
        // field.
        formData.AddBinaryData("image_file1", image_file1);
        formData.AddField("face_token2", face_token2);

        #endregion

        // Same endpoint as all the other comparisons. Only the numbered field names differ between
        // pairings.
        WWW www = new WWW(FaceppConstantManager.Compare_API, formData);

        yield return www;
        if (www.isDone)
        {
            if (www.error == null)
            {
                Debug.Log(www.text);

                #region 将返回值传递到外部
                if (resultCallback != null)
                {
                    resultCallback(callbackIndex, www.text);
                }
                #endregion

                www.Dispose();
            }
            else
            {
                Debug.Log(www.error);
                www.Dispose();

                #region 请求超时或请求错误则重试
                if (requestTime <= 0)
                {
                    Debug.Log("Detect失败且执行完毕！");

                    #region 将返回值传递到外部
                    if (resultCallback != null)
                    {
                        resultCallback(callbackIndex, RequestIsError);
                    }
                    #endregion

                    yield break;
                }

                requestTime--;

                if (requestRate > 0)
                {
                    yield return new WaitForSeconds(requestRate);
                }

                // Retries resend the bytes loaded from the path. A change to the file after the
                // call has no effect on them.
                StartCoroutine(reqCompare_ImagePath_FaceToken(image_file1, face_token2, resultCallback, callbackIndex, requestTime));
                #endregion
            }
        }
    }

    #endregion

    #region Path1 和 Url2对比

    /// <summary>
    /// Compare_ImagePath_ImageUrl将一个图片文件路径与一个图片URL进行对比。
    /// </summary>
    /// <param name="image_file1">图片文件的路径1</param>
    /// <param name="image_url2">图片的URL2</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    public void Compare_ImagePath_ImageUrl(string image_file1, string image_url2, Action<int, string> resultCallback = null, int callbackIndex = -1, int requestTime = 5)
    {
        //网络不可用，直接通过回调返回错误信息
        if (IsNotReachable())
        {
            Debug.Log("当前网络不可用");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, NetworkIsError);
            }
            return;
        }

        // The path and the URL are both required. Only these two strings are checked before the
        // disk is read.
        if (image_file1 == null || image_file1 == string.Empty || image_url2 == null || image_url2 == string.Empty)
        {
            Debug.Log("image_file1路径或者image_url2不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // Opens the side-one image file for reading into memory.
        FileStream fileinfo = new FileStream(image_file1, FileMode.Open);
        if (fileinfo == null)
        {
            Debug.Log("image_file1文件不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // The file is read in full and closed immediately, so no file handle is held during the
        // network wait.
        byte[] tempM = new byte[fileinfo.Length];
        fileinfo.Read(tempM, 0, tempM.Length);
        fileinfo.Close();

        if (tempM == null)
        {
            Debug.Log("image_file1文件不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        if (tempM != null && tempM.Length == 0)
        {
            Debug.Log("image_file1文件不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // Sends the file's bytes as side one and the URL as side two.
        StartCoroutine(reqCompare_ImagePath_ImageUrl(tempM, image_url2, resultCallback, callbackIndex, requestTime));
    }

    /// <summary>
    /// 异步请求Compare_ImagePath_ImageUrl
    /// </summary>
    /// <param name="image_file1">图片文件</param>
    /// <param name="image_url2">图片的URL2</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    private IEnumerator reqCompare_ImagePath_ImageUrl(byte[] image_file1, string image_url2, Action<int, string> resultCallback = null, int callbackIndex = -1, int requestTime = 5)
    {
        #region 参数封装

        // Builds a multipart form from the loaded bytes and the side-two URL.
        WWWForm formData = new WWWForm();

        formData.AddField("api_key", FaceppConstantManager.API_Key);
        formData.AddField("api_secret", FaceppConstantManager.API_Secret);

        // image_file1 is the uploaded file and image_url2 the URL that the server fetches.
        formData.AddBinaryData("image_file1", image_file1);
        formData.AddField("image_url2", image_url2);

        #endregion

        // Posts to Compare_API and waits.
        WWW www = new WWW(FaceppConstantManager.Compare_API, formData);

        yield return www;
        if (www.isDone)
        {
            if (www.error == null)
            {
                Debug.Log(www.text);

                #region 将返回值传递到外部
                if (resultCallback != null)
                {
                    resultCallback(callbackIndex, www.text);
                }
                #endregion

                www.Dispose();
            }
            else
            {
                Debug.Log(www.error);
                www.Dispose();

                #region 请求超时或请求错误则重试
                if (requestTime <= 0)
                {
                    Debug.Log("Detect失败且执行完毕！");

                    #region 将返回值传递到外部
                    if (resultCallback != null)
                    {
                        resultCallback(callbackIndex, RequestIsError);
                    }
                    #endregion

                    yield break;
                }

                requestTime--;

                if (requestRate > 0)
                {
                    yield return new WaitForSeconds(requestRate);
                }

                // The retry resends the same loaded bytes and URL with the count one lower.
                StartCoroutine(reqCompare_ImagePath_ImageUrl(image_file1, image_url2, resultCallback, callbackIndex, requestTime));
                #endregion
            }
        }
    }

    #endregion

    #region Path1 和 File2对比
    /// <summary>
    /// Compare_ImagePath_ImageFile将一个图片文件路径与一个图片文件进行对比。
    /// </summary>
    /// <param name="image_file1">图片文件1</param>
    /// <param name="image_file2">图片文件2</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    public void Compare_ImagePath_ImageFile(string image_file1, byte[] image_file2, Action<int, string> resultCallback = null, int callbackIndex = -1, int requestTime = 5)
    {
        //网络不可用，直接通过回调返回错误信息
        if (IsNotReachable())
        {
            Debug.Log("当前网络不可用");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, NetworkIsError);
            }
            return;
        }

        // Checks the side-one path and the side-two array before anything is read. The log text
        // here names the second argument image_url2 although it is an array.
        if (image_file1 == null || image_file1 == string.Empty || image_file2 == null)
        {
            Debug.Log("image_file1路径或者image_url2文件不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // The caller's array for side two must be non-empty. This is checked before the side-one
        // file is opened.
        if (image_file2 != null && image_file2.Length == 0)
        {
            Debug.Log("image_url2文件不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // Opens the side-one file only after both arguments have passed their checks.
        FileStream fileinfo = new FileStream(image_file1, FileMode.Open);
        if (fileinfo == null)
        {
            Debug.Log("image_file1文件不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // Loads side one from disk. Side two is already in memory as the caller's array.
        byte[] tempM = new byte[fileinfo.Length];
        fileinfo.Read(tempM, 0, tempM.Length);
        fileinfo.Close();

        if (tempM == null)
        {
            Debug.Log("image_file1文件不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        if (tempM != null && tempM.Length == 0)
        {
            Debug.Log("image_file1文件不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // Sends the file's bytes as side one and the caller's array as side two, through the same
        // coroutine that the path-path call uses.
        StartCoroutine(reqCompare_ImagePath_Image(tempM, image_file2, resultCallback, callbackIndex, requestTime));
    }
    #endregion

    #region Path1 和 Path2对比
    /// <summary>
    /// Compare_ImagePath_ImagePath将一个图片文件路径与一个图片文件路径进行对比。
    /// </summary>
    /// <param name="image_file1">图片文件的路径1</param>
    /// <param name="image_file2">图片文件的路径2</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    public void Compare_ImagePath_ImagePath(string image_file1, string image_file2, Action<int, string> resultCallback = null, int callbackIndex = -1, int requestTime = 5)
    {
        //网络不可用，直接通过回调返回错误信息
        if (IsNotReachable())
        {
            Debug.Log("当前网络不可用");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, NetworkIsError);
            }
            return;
        }

        // Both paths must be non-null and non-empty. Neither file is opened until both strings
        // pass.
        if (image_file1 == null || image_file1 == string.Empty || image_file2 == null || image_file2 == string.Empty)
        {
            Debug.Log("image_file1路径或者image_file2路径不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // The side-one file is opened, read and closed completely before the side-two file is
        // opened, so at most one file is open at any time.
        FileStream fileinfo = new FileStream(image_file1, FileMode.Open);
        if (fileinfo == null)
        {
            Debug.Log("image_file1文件不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // The buffer for side one is sized from its file length.
        byte[] tempM = new byte[fileinfo.Length];
        fileinfo.Read(tempM, 0, tempM.Length);
        fileinfo.Close();

        if (tempM == null)
        {
            Debug.Log("image_file1文件不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // An empty side-one file ends the call here, before the side-two file is opened.
        if (tempM != null && tempM.Length == 0)
        {
            Debug.Log("image_file1文件不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // Opens the second file only after the first has loaded with a non-zero length.
        FileStream fileinfo2 = new FileStream(image_file2, FileMode.Open);
        if (fileinfo2 == null)
        {
            Debug.Log("image_file2文件不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // Side two gets its own buffer, so both images sit in memory at once until the request
        // chain ends.
        byte[] tempM2 = new byte[fileinfo2.Length];
        fileinfo2.Read(tempM2, 0, tempM2.Length);
        fileinfo2.Close();

        if (tempM2 == null)
        {
            Debug.Log("image_file2文件不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // An empty side-two file fails the call even though side one loaded fine. No request is
        // sent.
        if (tempM2 != null && tempM2.Length == 0)
        {
            Debug.Log("image_file2文件不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // Both loaded arrays go to the coroutine. Passing the same path twice simply sends two
        // copies of one image.
        StartCoroutine(reqCompare_ImagePath_Image(tempM, tempM2, resultCallback, callbackIndex, requestTime));
    }

    /// <summary>
    /// 异步请求Compare_ImagePath_Image
    /// </summary>
    /// <param name="image_file1">图片文件1</param>
    /// <param name="image_file2">图片文件2</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    private IEnumerator reqCompare_ImagePath_Image(byte[] image_file1, byte[] image_file2, Action<int, string> resultCallback = null, int callbackIndex = -1, int requestTime = 5)
    {
        #region 参数封装

        // Builds a multipart form with both images as binary parts.
        WWWForm formData = new WWWForm();

        formData.AddField("api_key", FaceppConstantManager.API_Key);
        formData.AddField("api_secret", FaceppConstantManager.API_Secret);

        // The first path's bytes become image_file1 and the second path's bytes become
        // image_file2, in the order of the arguments.
        formData.AddBinaryData("image_file1", image_file1);
        formData.AddBinaryData("image_file2", image_file2);

        #endregion

        // Posts to Compare_API. The body holds the full contents of both files.
        WWW www = new WWW(FaceppConstantManager.Compare_API, formData);

        yield return www;
        if (www.isDone)
        {
            if (www.error == null)
            {
                Debug.Log(www.text);

                #region 将返回值传递到外部
                if (resultCallback != null)
                {
                    resultCallback(callbackIndex, www.text);
                }
                #endregion

                www.Dispose();
            }
            else
            {
                Debug.Log(www.error);
                www.Dispose();

                #region 请求超时或请求错误则重试
                if (requestTime <= 0)
                {
                    Debug.Log("Detect失败且执行完毕！");

                    #region 将返回值传递到外部
                    if (resultCallback != null)
                    {
                        resultCallback(callbackIndex, RequestIsError);
                    }
                    #endregion

                    yield break;
                }

                requestTime--;

                if (requestRate > 0)
                {
                    yield return new WaitForSeconds(requestRate);
                }

                // Retries reuse the two arrays read once at the start and never read the files
                // again.
                StartCoroutine(reqCompare_ImagePath_Image(image_file1, image_file2, resultCallback, callbackIndex, requestTime));
                #endregion
            }
        }
    }
    #endregion
    #endregion
    #endregion

    #region Search
    #region 种类

    #region FaceToken

    /// <summary>
    /// Search_FaceToken_FacesetToken将一个脸部标记FaceToken与一个FaceSet中的Faceset Token进行对比，找到最相似的人脸，返回置信度和不同误识率下的阈值。
    /// </summary>
    /// <param name="face_token">脸部标记Face_Token</param>
    /// <param name="faceset_token">一个FaceSet的标识</param>
    /// <param name="return_result_count"> 默认1：只返回相似度最高的一个搜索结果；5：最多有返回5个结果</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    public void Search_FaceToken_FacesetToken(string face_token, string faceset_token, int return_result_count = 1,
                                              Action<int, string> resultCallback = null, int callbackIndex = -1, int requestTime = 5)
    {
        //网络不可用，直接通过回调返回错误信息
        if (IsNotReachable())
        {
            // The search calls match one face against a stored set, named either by faceset_token
            // or by outer_id. The face is given as a token, URL, bytes or path.
            Debug.Log("当前网络不可用");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, NetworkIsError);
            }
            return;
        }

        // Both the face token and the set token must be non-null and non-empty.
        // return_result_count is not checked here.
        if (face_token == null || face_token == string.Empty || faceset_token == null || faceset_token == string.Empty)
        {
            Debug.Log("face_token或faceset_token不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // The result count is forwarded as given. The coroutine does the clamping, so an
        // out-of-range value never fails the call.
        StartCoroutine(reqSearch_FaceToken_FacesetToken(face_token, faceset_token, return_result_count, resultCallback, callbackIndex, requestTime));
    }

    /// <summary>
    /// 异步请求Search_FaceToken_FacesetToken
    /// </summary>
    /// <param name="face_token">脸部标记Face_Token</param>
    /// <param name="faceset_token">一个FaceSet的标识</param>
    /// <param name="return_result_count"> 默认1：只返回相似度最高的一个搜索结果；5：最多有返回5个结果</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    private IEnumerator reqSearch_FaceToken_FacesetToken(string face_token, string faceset_token, int return_result_count = 1,
                                                         Action<int, string> resultCallback = null, int callbackIndex = -1, int requestTime = 5)
    {
        #region 参数封装

        // Each attempt builds its form again, and the clamp below also runs on every attempt.
        WWWForm formData = new WWWForm();

        formData.AddField("api_key", FaceppConstantManager.API_Key);
        formData.AddField("api_secret", FaceppConstantManager.API_Secret);
        // The face and the set are both sent as plain text fields, so this request has no upload
        // body.
        formData.AddField("face_token", face_token);
        formData.AddField("faceset_token", faceset_token);
        // The default 1 leaves the field out. Any other value is clamped into 1..5 and sent. For
        // example, 3 sends 3, 9 sends 5, and 0 or -2 send 1 explicitly.
        if (return_result_count != 1)
        {
            // Since 1 itself skips the whole block, only 0 and negative values reach this branch.
            if (return_result_count <= 1)
            {
                return_result_count = 1;
            }
            // Values of 5 and above become 5, so 5 is the largest number of results that can be
            // requested.
            if (return_result_count >= 5)
            {
                return_result_count = 5;
            }
            // The clamped value replaces the parameter. The retry below passes it on, so later
            // attempts send the same number.
            formData.AddField("return_result_count", return_result_count);
        }

        #endregion

        // Posts to Search_API. The caller receives the matches as raw response text.
        WWW www = new WWW(FaceppConstantManager.Search_API, formData);

        yield return www;
        if (www.isDone)
        {
            if (www.error == null)
            {
                Debug.Log(www.text);

                #region 将返回值传递到外部

                if (resultCallback != null)
                {
                    resultCallback(callbackIndex, www.text);
                }
                #endregion

                www.Dispose();
            }
            else
            {
                Debug.Log(www.error);
                www.Dispose();

                #region 请求超时或请求错误则重试
                if (requestTime <= 0)
                {
                    Debug.Log("Detect失败且执行完毕！");

                    #region 将返回值传递到外部
                    if (resultCallback != null)
                    {
                        resultCallback(callbackIndex, RequestIsError);
                    }
                    #endregion

                    yield break;
                }

                requestTime--;

                if (requestRate > 0)
                {
                    yield return new WaitForSeconds(requestRate);
                }

                // The retry passes the clamped count. It falls inside 1..5, so the next attempt's
                // clamp leaves it unchanged.
                StartCoroutine(reqSearch_FaceToken_FacesetToken(face_token, faceset_token, return_result_count, resultCallback, callbackIndex, requestTime));
                #endregion
            }
        }
    }

    /// <summary>
    /// Search_FaceToken_OuterId将一个脸部标记FaceToken与一个FaceSet中的Outer Id进行对比，找到最相似的人脸，返回置信度和不同误识率下的阈值。
    /// </summary>
    /// <param name="face_token">脸部标记Face_Token</param>
    /// <param name="outer_id">外部自定义Id</param>
    /// <param name="return_result_count"> 默认1：只返回相似度最高的一个搜索结果；5：最多有返回5个结果</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    public void Search_FaceToken_OuterId(string face_token, string outer_id, int return_result_count = 1, Action<int, string> resultCallback = null,
                                         int callbackIndex = -1, int requestTime = 5)
    {
        //网络不可用，直接通过回调返回错误信息
        if (IsNotReachable())
        {
            Debug.Log("当前网络不可用");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, NetworkIsError);
            }
            return;
        }

        // The token and the outer_id must both be present. outer_id names the set in place of a
        // faceset_token.
        if (face_token == null || face_token == string.Empty || outer_id == null || outer_id == string.Empty)
        {
            Debug.Log("face_token或outer_id不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // Starts the search by outer_id. Result-count clamping again happens inside the coroutine.
        StartCoroutine(reqSearch_FaceToken_OuterId(face_token, outer_id, return_result_count, resultCallback, callbackIndex, requestTime));
    }

    /// <summary>
    /// 异步请求Search_FaceToken_OuterId
    /// </summary>
    /// <param name="face_token">脸部标记Face_Token</param>
    /// <param name="outer_id">外部自定义Id</param>
    /// <param name="return_result_count"> 默认1：只返回相似度最高的一个搜索结果；5：最多有返回5个结果</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    private IEnumerator reqSearch_FaceToken_OuterId(string face_token, string outer_id, int return_result_count = 1,
                                                    Action<int, string> resultCallback = null, int callbackIndex = -1, int requestTime = 5)
    {
        #region 参数封装

        // The form layout matches the faceset_token search. Only the field that names the set
        // differs.
        WWWForm formData = new WWWForm();

        formData.AddField("api_key", FaceppConstantManager.API_Key);
        formData.AddField("api_secret", FaceppConstantManager.API_Secret);
        formData.AddField("face_token", face_token);
        // outer_id replaces faceset_token. Only one set identifier is sent.
        formData.AddField("outer_id", outer_id);
        // The clamp matches the other searches. For example, 7 is sent as 5 and the default 1 is
        // not sent at all.
        if (return_result_count != 1)
        {
            if (return_result_count <= 1)
            {
                return_result_count = 1;
            }
            if (return_result_count >= 5)
            {
                return_result_count = 5;
            }
            formData.AddField("return_result_count", return_result_count);
        }

        #endregion

        // Same Search_API endpoint. The server tells the two set identifiers apart by field name.
        WWW www = new WWW(FaceppConstantManager.Search_API, formData);

        yield return www;
        if (www.isDone)
        {
            if (www.error == null)
            {
                Debug.Log(www.text);

                #region 将返回值传递到外部
                if (resultCallback != null)
                {
                    resultCallback(callbackIndex, www.text);
                }
                #endregion

                www.Dispose();
            }
            else
            {
                Debug.Log(www.error);
                www.Dispose();

                #region 请求超时或请求错误则重试
                if (requestTime <= 0)
                {
                    Debug.Log("Detect失败且执行完毕！");

                    #region 将返回值传递到外部
                    if (resultCallback != null)
                    {
                        resultCallback(callbackIndex, RequestIsError);
                    }
                    #endregion

                    yield break;
                }

                requestTime--;

                if (requestRate > 0)
                {
                    yield return new WaitForSeconds(requestRate);
                }

                // Retries keep the token, the outer_id and the clamped count.
                StartCoroutine(reqSearch_FaceToken_OuterId(face_token, outer_id, return_result_count, resultCallback, callbackIndex, requestTime));
                #endregion
            }
        }
    }
    #endregion

    #region Url

    /// <summary>
    /// Search_ImageUrl_FacesetToken一个图片URL与一个FaceSet中的Faceset Token进行对比，找到最相似的人脸，返回置信度和不同误识率下的阈值。
    /// </summary>
    /// <param name="image_url">图片的URL</param>
    /// <param name="faceset_token">一个FaceSet的标识</param>
    /// <param name="return_result_count"> 默认1：只返回相似度最高的一个搜索结果；5：最多有返回5个结果</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    public void Search_ImageUrl_FacesetToken(string image_url, string faceset_token, int return_result_count = 1, Action<int, string> resultCallback = null,
                                             int callbackIndex = -1, int requestTime = 5)
    {
        //网络不可用，直接通过回调返回错误信息
        if (IsNotReachable())
        {
            Debug.Log("当前网络不可用");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, NetworkIsError);
            }
            return;
        }

        // A null or "" URL or set token fails at once. The URL is not checked locally.
        if (image_url == null || image_url == string.Empty || faceset_token == null || faceset_token == string.Empty)
        {
            Debug.Log("image_url或faceset_token不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // Starts the URL search against a faceset_token.
        StartCoroutine(reqSearch_ImageUrl_FacesetToken(image_url, faceset_token, return_result_count, resultCallback, callbackIndex, requestTime));
    }

    /// <summary>
    /// 异步请求Search_ImageUrl_FacesetToken
    /// </summary>
    /// <param name="image_url">图片的URL</param>
    /// <param name="faceset_token">一个FaceSet的标识</param>
    /// <param name="return_result_count"> 默认1：只返回相似度最高的一个搜索结果；5：最多有返回5个结果</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    private IEnumerator reqSearch_ImageUrl_FacesetToken(string image_url, string faceset_token, int return_result_count = 1,
                                                        Action<int, string> resultCallback = null, int callbackIndex = -1, int requestTime = 5)
    {
        #region 参数封装

        // A text-only form: credentials, URL, set token and the optional count.
        WWWForm formData = new WWWForm();

        formData.AddField("api_key", FaceppConstantManager.API_Key);
        formData.AddField("api_secret", FaceppConstantManager.API_Secret);
        formData.AddField("image_url", image_url);
        formData.AddField("faceset_token", faceset_token);
        // An explicit result count outside 1..5 is pulled into range, while the default 1 leaves
        // the field out.
        if (return_result_count != 1)
        {
            if (return_result_count <= 1)
            {
                return_result_count = 1;
            }
            if (return_result_count >= 5)
            {
                return_result_count = 5;
            }
            formData.AddField("return_result_count", return_result_count);
        }

        #endregion

        // Posts to Search_API. The server fetches the image at image_url for each attempt.
        WWW www = new WWW(FaceppConstantManager.Search_API, formData);

        yield return www;
        if (www.isDone)
        {
            if (www.error == null)
            {
                Debug.Log(www.text);

                #region 将返回值传递到外部
                if (resultCallback != null)
                {
                    resultCallback(callbackIndex, www.text);
                }
                #endregion

                www.Dispose();
            }
            else
            {
                Debug.Log(www.error);
                www.Dispose();

                #region 请求超时或请求错误则重试
                if (requestTime <= 0)
                {
                    Debug.Log("Detect失败且执行完毕！");

                    #region 将返回值传递到外部
                    if (resultCallback != null)
                    {
                        resultCallback(callbackIndex, RequestIsError);
                    }
                    #endregion

                    yield break;
                }

                requestTime--;

                if (requestRate > 0)
                {
                    yield return new WaitForSeconds(requestRate);
                }

                // Each retry sends the same URL, set token and count.
                StartCoroutine(reqSearch_ImageUrl_FacesetToken(image_url, faceset_token, return_result_count, resultCallback, callbackIndex, requestTime));
                #endregion
            }
        }
    }

    /// <summary>
    ///Search_ImageUrl_OuterId将一个一个图片URL与一个FaceSet中的Outer Id进行对比，找到最相似的人脸，返回置信度和不同误识率下的阈值。
    /// </summary>
    /// <param name="image_url">图片的URL</param>
    /// <param name="outer_id">外部自定义Id</param>
    /// <param name="return_result_count"> 默认1：只返回相似度最高的一个搜索结果；5：最多有返回5个结果</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    public void Search_ImageUrl_OuterId(string image_url, string outer_id, int return_result_count = 1, Action<int, string> resultCallback = null,
                                        int callbackIndex = -1, int requestTime = 5)
    {
        //网络不可用，直接通过回调返回错误信息
        if (IsNotReachable())
        {
            Debug.Log("当前网络不可用");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, NetworkIsError);
            }
            return;
        }

        // The URL and the outer_id must both be present.
        if (image_url == null || image_url == string.Empty || outer_id == null || outer_id == string.Empty)
        {
            Debug.Log("image_url或outer_id不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // Starts the URL search by outer_id.
        StartCoroutine(reqSearch_ImageUrl_OuterId(image_url, outer_id, return_result_count, resultCallback, callbackIndex, requestTime));
    }

    /// <summary>
    /// 异步请求Search_ImageUrl_OuterId
    /// </summary>
    /// <param name="image_url">图片的URL</param>
    /// <param name="outer_id">外部自定义Id</param>
    /// <param name="return_result_count"> 默认1：只返回相似度最高的一个搜索结果；5：最多有返回5个结果</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    private IEnumerator reqSearch_ImageUrl_OuterId(string image_url, string outer_id, int return_result_count = 1, Action<int, string> resultCallback = null,
                                                   int callbackIndex = -1, int requestTime = 5)
    {
        #region 参数封装

        // A text-only form, with outer_id naming the set.
        WWWForm formData = new WWWForm();

        formData.AddField("api_key", FaceppConstantManager.API_Key);
        formData.AddField("api_secret", FaceppConstantManager.API_Secret);
        formData.AddField("image_url", image_url);
        formData.AddField("outer_id", outer_id);
        // The result count is clamped the same way as in the other searches before it is sent.
        if (return_result_count != 1)
        {
            if (return_result_count <= 1)
            {
                return_result_count = 1;
            }
            if (return_result_count >= 5)
            {
                return_result_count = 5;
            }
            formData.AddField("return_result_count", return_result_count);
        }

        #endregion

        // Posts to Search_API and waits for the result.
        WWW www = new WWW(FaceppConstantManager.Search_API, formData);

        yield return www;
        if (www.isDone)
        {
            if (www.error == null)
            {
                Debug.Log(www.text);

                #region 将返回值传递到外部
                if (resultCallback != null)
                {
                    resultCallback(callbackIndex, www.text);
                }
                #endregion

                www.Dispose();
            }
            else
            {
                Debug.Log(www.error);
                www.Dispose();

                #region 请求超时或请求错误则重试
                if (requestTime <= 0)
                {
                    Debug.Log("Detect失败且执行完毕！");

                    #region 将返回值传递到外部
                    if (resultCallback != null)
                    {
                        resultCallback(callbackIndex, RequestIsError);
                    }
                    #endregion

                    yield break;
                }

                requestTime--;

                if (requestRate > 0)
                {
                    yield return new WaitForSeconds(requestRate);
                }

                // The retry carries the same values forward with the count lowered.
                StartCoroutine(reqSearch_ImageUrl_OuterId(image_url, outer_id, return_result_count, resultCallback, callbackIndex, requestTime));
                #endregion
            }
        }
    }
    #endregion

    #region File

    /// <summary>
    /// Search_ImageFile_FacesetToken将一个图片File与一个FaceSet中的Faceset Token进行对比，找到最相似的人脸，返回置信度和不同误识率下的阈值。
    /// </summary>
    /// <param name="image_file">图片File</param>
    /// <param name="faceset_token">一个FaceSet的标识</param>
    /// <param name="return_result_count"> 默认1：只返回相似度最高的一个搜索结果；5：最多有返回5个结果</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    public void Search_ImageFile_FacesetToken(byte[] image_file, string faceset_token, int return_result_count = 1, Action<int, string> resultCallback = null,
                                              int callbackIndex = -1, int requestTime = 5)
    {
        //网络不可用，直接通过回调返回错误信息
        if (IsNotReachable())
        {
            Debug.Log("当前网络不可用");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, NetworkIsError);
            }
            return;
        }

        // A null array or a missing set token fails here. The empty-array case follows.
        if (image_file == null || faceset_token == null || faceset_token == string.Empty)
        {
            Debug.Log("image_file或faceset_token文件不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // A zero-length image array is rejected with ValueIsError.
        if (image_file != null && image_file.Length == 0)
        {
            Debug.Log("image_file文件不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // Shares reqSearch_Image_FacesetToken with the path variant, which passes the bytes it
        // read from disk.
        StartCoroutine(reqSearch_Image_FacesetToken(image_file, faceset_token, return_result_count, resultCallback, callbackIndex, requestTime));
    }

    /// <summary>
    /// Search_ImagePath_FacesetToken将一个图片Path与一个FaceSet中的Faceset Token进行对比，找到最相似的人脸，返回置信度和不同误识率下的阈值。
    /// </summary>
    /// <param name="image_file">图片File的Path</param>
    /// <param name="faceset_token">一个FaceSet的标识</param>
    /// <param name="return_result_count"> 默认1：只返回相似度最高的一个搜索结果；5：最多有返回5个结果</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    public void Search_ImagePath_FacesetToken(string image_file, string faceset_token, int return_result_count = 1, Action<int, string> resultCallback = null,
                                              int callbackIndex = -1, int requestTime = 5)
    {
        //网络不可用，直接通过回调返回错误信息
        if (IsNotReachable())
        {
            Debug.Log("当前网络不可用");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, NetworkIsError);
            }
            return;
        }

        // The path and the set token are checked before the file is read.
        if (image_file == null || image_file == string.Empty || faceset_token == null || faceset_token == string.Empty)
        {
            Debug.Log("image_file路径或者faceset_token不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // Opens the image file. A non-existent path is not created by FileMode.Open.
        FileStream fileinfo = new FileStream(image_file, FileMode.Open);
        if (fileinfo == null)
        {
            Debug.Log("image_file文件不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // Reads the file in full, sized by its length, and closes it before the search starts.
        byte[] tempM = new byte[fileinfo.Length];
        fileinfo.Read(tempM, 0, tempM.Length);
        fileinfo.Close();

        if (tempM == null)
        {
            Debug.Log("image_file文件不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        if (tempM != null && tempM.Length == 0)
        {
            Debug.Log("image_file文件不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // The loaded bytes are sent exactly like bytes supplied through
        // Search_ImageFile_FacesetToken.
        StartCoroutine(reqSearch_Image_FacesetToken(tempM, faceset_token, return_result_count, resultCallback, callbackIndex, requestTime));
    }

    /// <summary>
    /// 异步请求Search_ImageFile_FacesetToken
    /// </summary>
    /// <param name="image_file">图片File</param>
    /// <param name="faceset_token">一个FaceSet的标识</param>
    /// <param name="return_result_count"> 默认1：只返回相似度最高的一个搜索结果；5：最多有返回5个结果</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    private IEnumerator reqSearch_Image_FacesetToken(byte[] image_file, string faceset_token, int return_result_count = 1,
                                                     Action<int, string> resultCallback = null, int callbackIndex = -1, int requestTime = 5)
    {
        #region 参数封装

        // Builds a multipart form, because the image travels as binary data.
        WWWForm formData = new WWWForm();

        formData.AddField("api_key", FaceppConstantManager.API_Key);
        formData.AddField("api_secret", FaceppConstantManager.API_Secret);
        // The image becomes the part image_file, and the set is named by faceset_token.
        formData.AddBinaryData("image_file", image_file);
        formData.AddField("faceset_token", faceset_token);
        // The clamp matches the other searches. For example, -1 is sent as 1 and 12 as 5.
        if (return_result_count != 1)
        {
            if (return_result_count <= 1)
            {
                return_result_count = 1;
            }
            if (return_result_count >= 5)
            {
                return_result_count = 5;
            }
            formData.AddField("return_result_count", return_result_count);
        }

        #endregion

        // Posts to Search_API with the uploaded image.
        WWW www = new WWW(FaceppConstantManager.Search_API, formData);

        yield return www;
        if (www.isDone)
        {
            if (www.error == null)
            {
                Debug.Log(www.text);

                #region 将返回值传递到外部
                if (resultCallback != null)
                {
                    resultCallback(callbackIndex, www.text);
                }
                #endregion

                www.Dispose();
            }
            else
            {
                Debug.Log(www.error);
                www.Dispose();

                #region 请求超时或请求错误则重试
                if (requestTime <= 0)
                {
                    Debug.Log("Detect失败且执行完毕！");

                    #region 将返回值传递到外部
                    if (resultCallback != null)
                    {
                        resultCallback(callbackIndex, RequestIsError);
                    }
                    #endregion

                    yield break;
                }

                requestTime--;

                if (requestRate > 0)
                {
                    yield return new WaitForSeconds(requestRate);
                }

                // Retries upload the same bytes again with the clamped count.
                StartCoroutine(reqSearch_Image_FacesetToken(image_file, faceset_token, return_result_count, resultCallback, callbackIndex, requestTime));
                #endregion
            }
        }
    }

    /// <summary>
    /// Search_ImageFile_OuterId将一个图片File与一个FaceSet中的Outer Id进行对比，找到最相似的人脸，返回置信度和不同误识率下的阈值。
    /// </summary>
    /// <param name="image_file">图片File</param>
    /// <param name="outer_id">外部自定义Id</param>
    /// <param name="return_result_count"> 默认1：只返回相似度最高的一个搜索结果；5：最多有返回5个结果</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    public void Search_ImageFile_OuterId(byte[] image_file, string outer_id, int return_result_count = 1, Action<int, string> resultCallback = null, int callbackIndex = -1,
                                         int requestTime = 5)
    {
        //网络不可用，直接通过回调返回错误信息
        if (IsNotReachable())
        {
            Debug.Log("当前网络不可用");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, NetworkIsError);
            }
            return;
        }

        // A null array or a missing outer_id fails at once.
        if (image_file == null || outer_id == null || outer_id == string.Empty)
        {
            Debug.Log("image_file或outer_id文件不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        if (image_file != null && image_file.Length == 0)
        {
            Debug.Log("image_file文件不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // Sends the caller's bytes to the outer_id search coroutine, which is shared with the path
        // variant.
        StartCoroutine(reqSearch_Image_OuterId(image_file, outer_id, return_result_count, resultCallback, callbackIndex, requestTime));
    }

    /// <summary>
    /// Search_ImagePath_OuterId将一个图片File路径与一个FaceSet中的Outer Id进行对比，找到最相似的人脸，返回置信度和不同误识率下的阈值。
    /// </summary>
    /// <param name="image_file">图片File路径</param>
    /// <param name="outer_id">外部自定义Id</param>
    /// <param name="return_result_count"> 默认1：只返回相似度最高的一个搜索结果；5：最多有返回5个结果</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    public void Search_ImagePath_OuterId(string image_file, string outer_id, int return_result_count = 1, Action<int, string> resultCallback = null, int callbackIndex = -1,
                                         int requestTime = 5)
    {
        //网络不可用，直接通过回调返回错误信息
        if (IsNotReachable())
        {
            Debug.Log("当前网络不可用");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, NetworkIsError);
            }
            return;
        }

        // The path and the outer_id must both be present before the file is opened.
        if (image_file == null || image_file == string.Empty || outer_id == null || outer_id == string.Empty)
        {
            Debug.Log("image_file路径或者outer_id不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // Opens the image file for loading into memory.
        FileStream fileinfo = new FileStream(image_file, FileMode.Open);
        if (fileinfo == null)
        {
            Debug.Log("image_file文件不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // The whole file becomes tempM, and the stream is closed right after the read.
        byte[] tempM = new byte[fileinfo.Length];
        fileinfo.Read(tempM, 0, tempM.Length);
        fileinfo.Close();

        if (tempM == null)
        {
            Debug.Log("image_file文件不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        if (tempM != null && tempM.Length == 0)
        {
            Debug.Log("image_file文件不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // Passes the loaded bytes on. From here the call is identical to Search_ImageFile_OuterId.
        StartCoroutine(reqSearch_Image_OuterId(tempM, outer_id, return_result_count, resultCallback, callbackIndex, requestTime));
    }

    /// <summary>
    /// 异步请求Search_Image_OuterId
    /// </summary>
    /// <param name="image_file">图片File</param>
    /// <param name="outer_id">外部自定义Id</param>
    /// <param name="return_result_count"> 默认1：只返回相似度最高的一个搜索结果；5：最多有返回5个结果</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    private IEnumerator reqSearch_Image_OuterId(byte[] image_file, string outer_id, int return_result_count = 1, Action<int, string> resultCallback = null,
                                                int callbackIndex = -1, int requestTime = 5)
    {
        #region 参数封装

        // Builds a multipart form with the image and outer_id.
        WWWForm formData = new WWWForm();

        formData.AddField("api_key", FaceppConstantManager.API_Key);
        formData.AddField("api_secret", FaceppConstantManager.API_Secret);
        // The binary part image_file makes this an upload request.
        formData.AddBinaryData("image_file", image_file);
        formData.AddField("outer_id", outer_id);
        // The optional count is clamped into 1..5 before it is sent. The default 1 is left out.
        if (return_result_count != 1)
        {
            if (return_result_count <= 1)
            {
                return_result_count = 1;
            }
            if (return_result_count >= 5)
            {
                return_result_count = 5;
            }
            formData.AddField("return_result_count", return_result_count);
        }

        #endregion

        // Posts to Search_API.
        WWW www = new WWW(FaceppConstantManager.Search_API, formData);

        yield return www;
        if (www.isDone)
        {
            if (www.error == null)
            {
                Debug.Log(www.text);

                #region 将返回值传递到外部
                if (resultCallback != null)
                {
                    resultCallback(callbackIndex, www.text);
                }
                #endregion

                www.Dispose();
            }
            else
            {
                Debug.Log(www.error);
                www.Dispose();

                #region 请求超时或请求错误则重试
                if (requestTime <= 0)
                {
                    Debug.Log("Detect失败且执行完毕！");

                    #region 将返回值传递到外部
                    if (resultCallback != null)
                    {
                        resultCallback(callbackIndex, RequestIsError);
                    }
                    #endregion

                    yield break;
                }

                requestTime--;

                if (requestRate > 0)
                {
                    yield return new WaitForSeconds(requestRate);
                }

                // The retry sends the same bytes, outer_id and clamped count.
                StartCoroutine(reqSearch_Image_OuterId(image_file, outer_id, return_result_count, resultCallback, callbackIndex, requestTime));
                #endregion
            }
        }
    }
    #endregion
    #endregion
    #endregion

    #region FaceSet

    #region 创建FaceSet

    /// <summary>
    /// 用于创建一个Faceset，并将信息保存在服务器上。Faceset以列表的形式管理多组人脸图片，如果存在多个Faceset，搜索时默认只在第一个列表中进行搜索。
    /// </summary>
    /// <param name="display_name">Faceset的名称，非必须</param>
    /// <param name="outer_id">外部自定义Id，非必须</param>
    /// <param name="tags">为此FaceSet添加标签，非必须</param>
    /// <param name="face_tokens">将一个或多个FaceToken添加到此FaceSet中，非必须</param>
    /// <param name="user_data">自定义用户数据，非必须</param>
    /// <param name="force_merge">如果指定的outer_id被另一个FaceSet使用，是否强制一起添加。0：不合并（默认），1：合并</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    public void FaceSet_Create(string display_name = "", string outer_id = "", string tags = "", string face_tokens = "", string user_data = "", int force_merge = 0, Action<int, string> resultCallback = null,
                               int callbackIndex = -1, int requestTime = 5)
    {
        //网络不可用，直接通过回调返回错误信息
        if (IsNotReachable())
        {
            // No argument checks follow, because every parameter is optional. After the
            // reachability check, a request always goes out.
            Debug.Log("当前网络不可用");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, NetworkIsError);
            }
            return;
        }

        // FaceSet_Create passes the caller's callbackIndex, so its callback receives that index,
        // on the first attempt and on every retry.
        int time = requestTime;
        StartCoroutine(reqFaceSet_Create(display_name, outer_id, tags, face_tokens, user_data, force_merge, resultCallback, callbackIndex, time));
    }

    /// <summary>
    /// 异步请求FaceSet_Create
    /// </summary>
    /// <param name="display_name">Faceset的名称，非必须</param>
    /// <param name="outer_id">外部自定义Id，非必须</param>
    /// <param name="tags">为此FaceSet添加标签，非必须</param>
    /// <param name="face_tokens">将一个或多个FaceToken添加到此FaceSet中，非必须</param>
    /// <param name="user_data">自定义用户数据，非必须</param>
    /// <param name="force_merge">如果指定的outer_id被另一个FaceSet使用，是否强制一起添加。0：不合并（默认），1：合并</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    private IEnumerator reqFaceSet_Create(string display_name = "", string outer_id = "", string tags = "", string face_tokens = "", string user_data = "", int force_merge = 0, Action<int, string> resultCallback = null,
                                          int callbackIndex = -1, int requestTime = 5)
    {
        #region 参数封装

        // Only the credentials are mandatory. Each optional field below is added only when it
        // differs from "".
        WWWForm formData = new WWWForm();
        formData.AddField("api_key", FaceppConstantManager.API_Key);
        formData.AddField("api_secret", FaceppConstantManager.API_Secret);
        // Defaults of "" keep fields out of the request, so calling with no arguments creates a
        // set described only by the credentials.
        if (display_name != string.Empty)
        {
            formData.AddField("display_name", display_name);
        }
        if (outer_id != string.Empty)
        {
            formData.AddField("outer_id", outer_id);
        }
        if (tags != string.Empty)
        {
            formData.AddField("tags", tags);
        }
        // face_tokens is sent as a single field value. Several tokens must already be joined into
        // one string by the caller, because this code neither splits nor counts them.
        if (face_tokens != string.Empty)
        {
            formData.AddField("face_tokens", face_tokens);
        }
        if (user_data != string.Empty)
        {
            formData.AddField("user_data", user_data);
        }
        // Any nonzero force_merge sends 1, so 2 becomes force_merge=1. The default 0 leaves the
        // field out.
        if (force_merge != 0)
        {
            formData.AddField("force_merge", 1);
        }
        #endregion

        // print is the MonoBehaviour shortcut for Debug.Log, so the token list is written to the
        // log on every attempt, retries included.
        print(face_tokens);

        // Posts to FaceSet_Create_API. The response text, which the callback receives unparsed, is
        // the only place the new set's identifiers come back.
        WWW www = new WWW(FaceppConstantManager.FaceSet_Create_API, formData);
        yield return www;

        if (www.isDone)
        {
            if (www.error == null)
            {
                Debug.Log(www.text);

                #region 将返回值传递到外部
                if (resultCallback != null)
                {
                    resultCallback(callbackIndex, www.text);
                }
                #endregion

                www.Dispose();
            }
            else
            {
                Debug.Log(www.error);
                www.Dispose();

                #region 请求超时或请求错误则重试

                // The budget check matches the other requests. With the default 5, up to six
                // create requests go out before RequestIsError.
                if (requestTime <= 0)
                {
                    Debug.Log("Detect失败且执行完毕！");

                    #region 将返回值传递到外部
                    if (resultCallback != null)
                    {
                        resultCallback(callbackIndex, RequestIsError);
                    }
                    #endregion

                    yield break;
                }

                requestTime--;

                if (requestRate > 0)
                {
                    yield return new WaitForSeconds(requestRate);
                }

                // The count is copied to a local before the retry starts. The retry runs with this
                // copy and keeps the same callback index.
                int time = requestTime;
                StartCoroutine(reqFaceSet_Create(display_name, outer_id, tags, face_tokens, user_data, force_merge, resultCallback, callbackIndex, time));
                #endregion
            }
        }
    }

    #endregion

    #region 添加人脸

    /// <summary>
    /// FaceSet_AddFace_FacesetToken在Faceset中添加人脸。您最多可以添加5个face_token，如果需要注册多张人脸，可以通过调用两次此API完成。
    /// </summary>
    /// <param name="faceset_token">Faceset的标识</param>
    /// <param name="face_tokens">将一个或多个FaceToken添加到此FaceSet中</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    public void FaceSet_AddFace_FacesetToken(string faceset_token, string face_tokens,
                                             Action<int, string> resultCallback = null, int callbackIndex = -1, int requestTime = 5)
    {
        //网络不可用，直接通过回调返回错误信息
        if (IsNotReachable())
        {
            // Adding faces needs the set identifier and at least one token. The set is named here
            // by faceset_token.
            Debug.Log("当前网络不可用");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, NetworkIsError);
            }
            return;
        }

        // Both strings must be non-null and non-empty. The number of tokens inside face_tokens is
        // not checked locally.
        if (faceset_token == null || faceset_token == string.Empty || face_tokens == null || face_tokens == string.Empty)
        {
            Debug.Log("faceset_token或face_tokens不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // Starts the add request. The server's reply, including any per-token result, reaches the
        // caller as raw text.
        StartCoroutine(reqFaceSet_AddFace_FacesetToken(faceset_token, face_tokens, resultCallback, callbackIndex, requestTime));
    }

    /// <summary>
    /// 异步请求FaceSet_AddFace_FacesetToken
    /// </summary>
    /// <param name="faceset_token">Faceset的标识</param>
    /// <param name="face_tokens">将一个或多个FaceToken添加到此FaceSet中</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    private IEnumerator reqFaceSet_AddFace_FacesetToken(string faceset_token, string face_tokens,
                                                        Action<int, string> resultCallback = null, int callbackIndex = -1, int requestTime = 5)
    {
        #region 参数封装

        // A text-only form: credentials, the set token and the token list.
        WWWForm formData = new WWWForm();

        formData.AddField("api_key", FaceppConstantManager.API_Key);
        formData.AddField("api_secret", FaceppConstantManager.API_Secret);

        // The set is named by faceset_token. The outer_id variant sends outer_id in this place.
        formData.AddField("faceset_token", faceset_token);
        formData.AddField("face_tokens", face_tokens);

        #endregion

        // Both add variants post to FaceSet_AddFace_API.
        WWW www = new WWW(FaceppConstantManager.FaceSet_AddFace_API, formData);

        yield return www;
        if (www.isDone)
        {
            if (www.error == null)
            {
                Debug.Log(www.text);

                #region 将返回值传递到外部
                if (resultCallback != null)
                {
                    resultCallback(callbackIndex, www.text);
                }
                #endregion

                www.Dispose();
            }
            else
            {
                Debug.Log(www.error);
                www.Dispose();

                #region 请求超时或请求错误则重试

                if (requestTime <= 0)
                {
                    Debug.Log("Detect失败且执行完毕！");

                    #region 将返回值传递到外部
                    if (resultCallback != null)
                    {
                        resultCallback(callbackIndex, RequestIsError);
                    }
                    #endregion

                    yield break;
                }

                requestTime--;

                if (requestRate > 0)
                {
                    yield return new WaitForSeconds(requestRate);
                }

                // Retries resend the same token list. Any server-side effect of an attempt that
                // failed only in transport is not undone first.
                StartCoroutine(reqFaceSet_AddFace_FacesetToken(faceset_token, face_tokens, resultCallback, callbackIndex, requestTime));
                #endregion
            }
        }
    }

    /// <summary>
    /// FaceSet_AddFace_OuterId在Faceset中添加人脸。您最多可以添加5个face_token，如果需要注册多张人脸，可以通过调用两次此API完成。
    /// </summary>
    /// <param name="outer_id">外部自定义Id</param>
    /// <param name="face_tokens">将一个或多个FaceToken添加到此FaceSet中</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    public void FaceSet_AddFace_OuterId(string outer_id, string face_tokens,
                                        Action<int, string> resultCallback = null, int callbackIndex = -1, int requestTime = 5)
    {
        //网络不可用，直接通过回调返回错误信息
        if (IsNotReachable())
        {
            Debug.Log("当前网络不可用");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, NetworkIsError);
            }
            return;
        }

        // The outer_id and the token list must both be present.
        if (outer_id == null || outer_id == string.Empty || face_tokens == null || face_tokens == string.Empty)
        {
            Debug.Log("outer_id或face_tokens不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // Starts the add request keyed by outer_id.
        StartCoroutine(reqFaceSet_AddFace_OuterId(outer_id, face_tokens, resultCallback, callbackIndex, requestTime));
    }

    /// <summary>
    /// 异步请求FaceSet_AddFace_OuterId
    /// </summary>
    /// <param name="outer_id">外部自定义Id</param>
    /// <param name="face_tokens">将一个或多个FaceToken添加到此FaceSet中</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    private IEnumerator reqFaceSet_AddFace_OuterId(string outer_id, string face_tokens,
                                                   Action<int, string> resultCallback = null, int callbackIndex = -1, int requestTime = 5)
    {
        #region 参数封装

        // Same form layout as the faceset_token add, with outer_id naming the set.
        WWWForm formData = new WWWForm();

        formData.AddField("api_key", FaceppConstantManager.API_Key);
        formData.AddField("api_secret", FaceppConstantManager.API_Secret);

        // outer_id identifies the set, and face_tokens carries the faces to add, as one string.
        formData.AddField("outer_id", outer_id);
        formData.AddField("face_tokens", face_tokens);

        #endregion

        // Shares FaceSet_AddFace_API with the faceset_token variant.
        WWW www = new WWW(FaceppConstantManager.FaceSet_AddFace_API, formData);

        yield return www;
        if (www.isDone)
        {
            if (www.error == null)
            {
                Debug.Log(www.text);

                #region 将返回值传递到外部
                if (resultCallback != null)
                {
                    resultCallback(callbackIndex, www.text);
                }
                #endregion

                www.Dispose();
            }
            else
            {
                Debug.Log(www.error);
                www.Dispose();

                #region 请求超时或请求错误则重试

                if (requestTime <= 0)
                {
                    Debug.Log("Detect失败且执行完毕！");

                    #region 将返回值传递到外部
                    if (resultCallback != null)
                    {
                        resultCallback(callbackIndex, RequestIsError);
                    }
                    #endregion

                    yield break;
                }

                requestTime--;

                if (requestRate > 0)
                {
                    yield return new WaitForSeconds(requestRate);
                }

                // The retry passes the same outer_id and token list with the count lowered.
                StartCoroutine(reqFaceSet_AddFace_OuterId(outer_id, face_tokens, resultCallback, callbackIndex, requestTime));
                #endregion
            }
        }
    }

    #endregion

    #region 移除人脸

    /// <summary>
    /// FaceSet_RemoveFace_FacesetToken在Faceset中移除人脸。您最多可以移除5个face_token，如果需要移除多张人脸，可以通过调用两次此API完成。
    /// </summary>
    /// <param name="faceset_token">Faceset的标识</param>
    /// <param name="face_tokens">将要移除的人脸的face_token数组</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    public void FaceSet_RemoveFace_FacesetToken(string faceset_token, string face_tokens,
                                                Action<int, string> resultCallback = null, int callbackIndex = -1, int requestTime = 5)
    {
        //网络不可用，直接通过回调返回错误信息
        if (IsNotReachable())
        {
            Debug.Log("当前网络不可用");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, NetworkIsError);
            }
            return;
        }

        // Removing faces needs the set token and a non-empty token string.
        if (faceset_token == null || faceset_token == string.Empty || face_tokens == null || face_tokens == string.Empty)
        {
            Debug.Log("faceset_token或face_tokens不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // Starts the remove request. The token string is passed on unchanged.
        StartCoroutine(reqFaceSet_RemoveFace_FacesetToken(faceset_token, face_tokens, resultCallback, callbackIndex, requestTime));
    }

    /// <summary>
    /// 异步请求FaceSet_RemoveFace_FacesetToken
    /// </summary>
    /// <param name="faceset_token">Faceset的标识</param>
    /// <param name="face_tokens">将要移除的人脸的face_token数组</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    private IEnumerator reqFaceSet_RemoveFace_FacesetToken(string faceset_token, string face_tokens,
                                                           Action<int, string> resultCallback = null, int callbackIndex = -1, int requestTime = 5)
    {
        #region 参数封装

        // A text-only form with the set token and the tokens to remove.
        WWWForm formData = new WWWForm();

        formData.AddField("api_key", FaceppConstantManager.API_Key);
        formData.AddField("api_secret", FaceppConstantManager.API_Secret);

        formData.AddField("faceset_token", faceset_token);
        formData.AddField("face_tokens", face_tokens);

        #endregion

        // Both remove variants post to FaceSet_RemoveFace_API.
        WWW www = new WWW(FaceppConstantManager.FaceSet_RemoveFace_API, formData);

        yield return www;
        if (www.isDone)
        {
            if (www.error == null)
            {
                Debug.Log(www.text);

                #region 将返回值传递到外部
                if (resultCallback != null)
                {
                    resultCallback(callbackIndex, www.text);
                }
                #endregion

                www.Dispose();
            }
            else
            {
                Debug.Log(www.error);
                www.Dispose();

                #region 请求超时或请求错误则重试

                if (requestTime <= 0)
                {
                    Debug.Log("Detect失败且执行完毕！");

                    #region 将返回值传递到外部
                    if (resultCallback != null)
                    {
                        resultCallback(callbackIndex, RequestIsError);
                    }
                    #endregion

                    yield break;
                }

                requestTime--;

                if (requestRate > 0)
                {
                    yield return new WaitForSeconds(requestRate);
                }

                // Retries resend the same removal list.
                StartCoroutine(reqFaceSet_RemoveFace_FacesetToken(faceset_token, face_tokens, resultCallback, callbackIndex, requestTime));
                #endregion
            }
        }
    }

    /// <summary>
    /// FaceSet_RemoveFace_OuterId在Faceset中移除人脸。您最多可以移除5个face_token，如果需要移除多张人脸，可以通过调用两次此API完成。
    /// </summary>
    /// <param name="outer_id">外部自定义Id</param>
    /// <param name="face_tokens">将要移除的人脸的face_token数组</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    public void FaceSet_RemoveFace_OuterId(string outer_id, string face_tokens,
                                           Action<int, string> resultCallback = null, int callbackIndex = -1, int requestTime = 5)
    {
        //网络不可用，直接通过回调返回错误信息
        if (IsNotReachable())
        {
            Debug.Log("当前网络不可用");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, NetworkIsError);
            }
            return;
        }

        // The outer_id and the token list must both be present.
        if (outer_id == null || outer_id == string.Empty || face_tokens == null || face_tokens == string.Empty)
        {
            Debug.Log("outer_id或face_tokens不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // Starts the remove request keyed by outer_id.
        StartCoroutine(reqFaceSet_RemoveFace_OuterId(outer_id, face_tokens, resultCallback, callbackIndex, requestTime));
    }

    /// <summary>
    /// 异步请求FaceSet_RemoveFace_OuterId
    /// </summary>
    /// <param name="outer_id">外部自定义Id</param>
    /// <param name="face_tokens">将要移除的人脸的face_token数组</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    private IEnumerator reqFaceSet_RemoveFace_OuterId(string outer_id, string face_tokens,
                                                      Action<int, string> resultCallback = null, int callbackIndex = -1, int requestTime = 5)
    {
        #region 参数封装

        // Same form layout as the faceset_token removal, with outer_id naming the set.
        WWWForm formData = new WWWForm();

        formData.AddField("api_key", FaceppConstantManager.API_Key);
        formData.AddField("api_secret", FaceppConstantManager.API_Secret);

        formData.AddField("outer_id", outer_id);
        formData.AddField("face_tokens", face_tokens);

        #endregion

        // Posts to FaceSet_RemoveFace_API.
        WWW www = new WWW(FaceppConstantManager.FaceSet_RemoveFace_API, formData);

        yield return www;
        if (www.isDone)
        {
            if (www.error == null)
            {
                Debug.Log(www.text);

                #region 将返回值传递到外部
                if (resultCallback != null)
                {
                    resultCallback(callbackIndex, www.text);
                }
                #endregion

                www.Dispose();
            }
            else
            {
                Debug.Log(www.error);
                www.Dispose();

                #region 请求超时或请求错误则重试

                if (requestTime <= 0)
                {
                    Debug.Log("Detect失败且执行完毕！");

                    #region 将返回值传递到外部
                    if (resultCallback != null)
                    {
                        resultCallback(callbackIndex, RequestIsError);
                    }
                    #endregion

                    yield break;
                }

                requestTime--;

                if (requestRate > 0)
                {
                    yield return new WaitForSeconds(requestRate);
                }

                // The retry keeps the outer_id, the tokens, the callback and the index.
                StartCoroutine(reqFaceSet_RemoveFace_OuterId(outer_id, face_tokens, resultCallback, callbackIndex, requestTime));
                #endregion
            }
        }
    }

    #endregion

    #region 更新FaceSet

    /// <summary>
    /// FaceSet_Update_FacesetToken更新一个已经存在的Faceset，只需要提供 faceset_token 参数。
    /// </summary>
    /// <param name="faceset_token">Faceset的标识</param>
    /// <param name="new_outer_id">重新设置Faceset的Outer Id</param>
    /// <param name="display_name">重新设置Faceset的名称</param>
    /// <param name="user_data">重新设置Faceset的自定义信息</param>
    /// <param name="tags">重新设置Faceset的自定义标签</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    public void FaceSet_Update_FacesetToken(string faceset_token, string new_outer_id = "",
                                            string display_name = "", string user_data = "", string tags = "",
                                            Action<int, string> resultCallback = null, int callbackIndex = -1, int requestTime = 5)
    {
        //网络不可用，直接通过回调返回错误信息
        if (IsNotReachable())
        {
            Debug.Log("当前网络不可用");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, NetworkIsError);
            }
            return;
        }

        // The set to update must be named by a non-null, non-empty faceset_token.
        if (faceset_token == null || faceset_token == string.Empty)
        {
            Debug.Log("faceset_token不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // At least one of the four new values must differ from "". For example, passing only
        // tags="vip" is accepted, while leaving all four at their defaults fails with ValueIsError
        // and sends nothing.
        if (new_outer_id == string.Empty && display_name == string.Empty && user_data == string.Empty && tags == string.Empty)
        {
            Debug.Log("最少提供一个：new_outer_id，display_name，user_data，tags");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // Starts the update. Only the values that passed as non-empty will be sent.
        StartCoroutine(reqFaceSet_Update_FacesetToken(faceset_token, new_outer_id, display_name, user_data, tags, resultCallback, callbackIndex, requestTime));
    }

    /// <summary>
    /// 异步请求FaceSet_Update_FacesetToken
    /// </summary>
    /// <param name="faceset_token">Faceset的标识</param>
    /// <param name="new_outer_id">重新设置Faceset的Outer Id</param>
    /// <param name="display_name">重新设置Faceset的名称</param>
    /// <param name="user_data">重新设置Faceset的自定义信息</param>
    /// <param name="tags">重新设置Faceset的自定义标签</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    private IEnumerator reqFaceSet_Update_FacesetToken(string faceset_token, string new_outer_id = "",
                                                       string display_name = "", string user_data = "", string tags = "",
                                                       Action<int, string> resultCallback = null, int callbackIndex = -1, int requestTime = 5)
    {
        #region 参数封装

        // A text-only form with the set identifier and the changed values.
        WWWForm formData = new WWWForm();

        formData.AddField("api_key", FaceppConstantManager.API_Key);
        formData.AddField("api_secret", FaceppConstantManager.API_Secret);

        // faceset_token is always sent, while each of the four updates is sent only when it is
        // non-empty, so "" cannot be used to clear a value on the server.
        formData.AddField("faceset_token", faceset_token);
        // A new outer_id is sent as new_outer_id. The set itself is still named by faceset_token.
        if (new_outer_id != string.Empty)
        {
            formData.AddField("new_outer_id", new_outer_id);
        }
        if (display_name != string.Empty)
        {
            formData.AddField("display_name", display_name);
        }
        if (user_data != string.Empty)
        {
            formData.AddField("user_data", user_data);
        }
        if (tags != string.Empty)
        {
            formData.AddField("tags", tags);
        }

        #endregion

        // Both update variants post to FaceSet_Update_API.
        WWW www = new WWW(FaceppConstantManager.FaceSet_Update_API, formData);

        yield return www;
        if (www.isDone)
        {
            if (www.error == null)
            {
                Debug.Log(www.text);

                #region 将返回值传递到外部
                if (resultCallback != null)
                {
                    resultCallback(callbackIndex, www.text);
                }
                #endregion

                www.Dispose();
            }
            else
            {
                Debug.Log(www.error);
                www.Dispose();

                #region 请求超时或请求错误则重试

                if (requestTime <= 0)
                {
                    Debug.Log("Detect失败且执行完毕！");

                    #region 将返回值传递到外部
                    if (resultCallback != null)
                    {
                        resultCallback(callbackIndex, RequestIsError);
                    }
                    #endregion

                    yield break;
                }

                requestTime--;

                if (requestRate > 0)
                {
                    yield return new WaitForSeconds(requestRate);
                }

                // Retries resend the same changes with the count lowered.
                StartCoroutine(reqFaceSet_Update_FacesetToken(faceset_token, new_outer_id, display_name, user_data, tags, resultCallback, callbackIndex, requestTime));
                #endregion
            }
        }
    }

    /// <summary>
    /// FaceSet_Update_OuterId更新一个已经存在的Faceset，只需要提供 outer_id 参数。
    /// </summary>
    /// <param name="outer_id">外部自定义Id</param>
    /// <param name="new_outer_id">重新设置Faceset的Outer Id</param>
    /// <param name="display_name">重新设置Faceset的名称</param>
    /// <param name="user_data">重新设置Faceset的自定义信息</param>
    /// <param name="tags">重新设置Faceset的自定义标签</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    public void FaceSet_Update_OuterId(string outer_id, string new_outer_id = "",
                                       string display_name = "", string user_data = "", string tags = "",
                                       Action<int, string> resultCallback = null, int callbackIndex = -1, int requestTime = 5)
    {
        //网络不可用，直接通过回调返回错误信息
        if (IsNotReachable())
        {
            Debug.Log("当前网络不可用");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, NetworkIsError);
            }
            return;
        }

        // The set must be named by a non-null, non-empty outer_id.
        if (outer_id == null || outer_id == string.Empty)
        {
            Debug.Log("outer_id不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // The same at-least-one rule as the faceset_token update. Renaming alone, through
        // new_outer_id, is enough to pass.
        if (new_outer_id == string.Empty && display_name == string.Empty && user_data == string.Empty && tags == string.Empty)
        {
            Debug.Log("最少提供一个：new_outer_id，display_name，user_data，tags");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // Starts the update keyed by outer_id.
        StartCoroutine(reqFaceSet_Update_OuterId(outer_id, new_outer_id, display_name, user_data, tags, resultCallback, callbackIndex, requestTime));
    }

    /// <summary>
    /// 异步请求FaceSet_Update_OuterId
    /// </summary>
    /// <param name="outer_id">外部自定义Id</param>
    /// <param name="new_outer_id">重新设置Faceset的Outer Id</param>
    /// <param name="display_name">重新设置Faceset的名称</param>
    /// <param name="user_data">重新设置Faceset的自定义信息</param>
    /// <param name="tags">重新设置Faceset的自定义标签</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    private IEnumerator reqFaceSet_Update_OuterId(string outer_id, string new_outer_id = "",
                                                  string display_name = "", string user_data = "", string tags = "",
                                                  Action<int, string> resultCallback = null, int callbackIndex = -1, int requestTime = 5)
    {
        #region 参数封装

        // A text-only form. outer_id names the set and new_outer_id, if given, renames it.
        WWWForm formData = new WWWForm();

        formData.AddField("api_key", FaceppConstantManager.API_Key);
        formData.AddField("api_secret", FaceppConstantManager.API_Secret);

        // The current outer_id identifies the set. It is separate from the optional new_outer_id
        // below.
        formData.AddField("outer_id", outer_id);
        if (new_outer_id != string.Empty)
        {
            formData.AddField("new_outer_id", new_outer_id);
        }
        if (display_name != string.Empty)
        {
            formData.AddField("display_name", display_name);
        }
        if (user_data != string.Empty)
        {
            formData.AddField("user_data", user_data);
        }
        if (tags != string.Empty)
        {
            formData.AddField("tags", tags);
        }

        #endregion

        // Posts to FaceSet_Update_API.
        WWW www = new WWW(FaceppConstantManager.FaceSet_Update_API, formData);

        yield return www;
        if (www.isDone)
        {
            if (www.error == null)
            {
                Debug.Log(www.text);

                #region 将返回值传递到外部
                if (resultCallback != null)
                {
                    resultCallback(callbackIndex, www.text);
                }
                #endregion

                www.Dispose();
            }
            else
            {
                Debug.Log(www.error);
                www.Dispose();

                #region 请求超时或请求错误则重试

                if (requestTime <= 0)
                {
                    Debug.Log("Detect失败且执行完毕！");

                    #region 将返回值传递到外部
                    if (resultCallback != null)
                    {
                        resultCallback(callbackIndex, RequestIsError);
                    }
                    #endregion

                    yield break;
                }

                requestTime--;

                if (requestRate > 0)
                {
                    yield return new WaitForSeconds(requestRate);
                }

                // The retry sends the same identifier and changes.
                StartCoroutine(reqFaceSet_Update_OuterId(outer_id, new_outer_id, display_name, user_data, tags, resultCallback, callbackIndex, requestTime));
                #endregion
            }
        }
    }

    #endregion

    #region 获取FaceSet详情

    /// <summary>
    /// FaceSet_GetDetail_FacesetToken获取Faceset的详情。API按照请求获得Faceset的详细信息，包括Faceset中Face的数量，Faceset的名称、列表、自定义数据等。
    /// </summary>
    /// <param name="faceset_token">Faceset的标识</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    public void FaceSet_GetDetail_FacesetToken(string faceset_token, Action<int, string> resultCallback = null,
                                               int callbackIndex = -1, int requestTime = 5)
    {
        //网络不可用，直接通过回调返回错误信息
        if (IsNotReachable())
        {
            // Details are fetched for one set, named here by faceset_token.
            Debug.Log("当前网络不可用");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, NetworkIsError);
            }
            return;
        }

        // A null or "" token fails at once with ValueIsError.
        if (faceset_token == null || faceset_token == string.Empty)
        {
            Debug.Log("faceset_token不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // Starts the detail request. The whole response text goes to the callback.
        StartCoroutine(reqFaceSet_GetDetail_FacesetToken(faceset_token, resultCallback, callbackIndex, requestTime));
    }

    /// <summary>
    /// 异步请求FaceSet_GetDetail_FacesetToken
    /// </summary>
    /// <param name="faceset_token">Faceset的标识</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    private IEnumerator reqFaceSet_GetDetail_FacesetToken(string faceset_token, Action<int, string> resultCallback = null, int callbackIndex = -1, int requestTime = 5)
    {
        #region 参数封装

        // The form holds only the credentials and the set token.
        WWWForm formData = new WWWForm();

        formData.AddField("api_key", FaceppConstantManager.API_Key);
        formData.AddField("api_secret", FaceppConstantManager.API_Secret);

        formData.AddField("faceset_token", faceset_token);

        #endregion

        // Both detail variants post to FaceSet_GetDetail_API.
        WWW www = new WWW(FaceppConstantManager.FaceSet_GetDetail_API, formData);

        yield return www;
        if (www.isDone)
        {
            if (www.error == null)
            {
                Debug.Log(www.text);

                #region 将返回值传递到外部
                if (resultCallback != null)
                {
                    resultCallback(callbackIndex, www.text);
                }
                #endregion

                www.Dispose();
            }
            else
            {
                Debug.Log(www.error);
                www.Dispose();

                #region 请求超时或请求错误则重试
                if (requestTime <= 0)
                {
                    Debug.Log("Detect失败且执行完毕！");

                    #region 将返回值传递到外部
                    if (resultCallback != null)
                    {
                        resultCallback(callbackIndex, RequestIsError);
                    }
                    #endregion

                    yield break;
                }

                requestTime--;

                if (requestRate > 0)
                {
                    yield return new WaitForSeconds(requestRate);
                }

                // The retry repeats the same lookup with the count lowered.
                StartCoroutine(reqFaceSet_GetDetail_FacesetToken(faceset_token, resultCallback, callbackIndex, requestTime));
                #endregion
            }
        }
    }

    /// <summary>
    ///FaceSet_GetDetail_OuterId获取Faceset的详情。API按照请求获得Faceset的详细信息，包括Faceset中Face的数量，Faceset的名称、列表、自定义数据等。
    /// </summary>
    /// <param name="outer_id">外部自定义Id</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    public void FaceSet_GetDetail_OuterId(string outer_id, Action<int, string> resultCallback = null,
                                          int callbackIndex = -1, int requestTime = 5)
    {
        //网络不可用，直接通过回调返回错误信息
        if (IsNotReachable())
        {
            Debug.Log("当前网络不可用");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, NetworkIsError);
            }
            return;
        }

        // A null or "" outer_id fails at once.
        if (outer_id == null || outer_id == string.Empty)
        {
            Debug.Log("outer_id不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // Starts the detail request keyed by outer_id.
        StartCoroutine(reqFaceSet_GetDetail_OuterId(outer_id, resultCallback, callbackIndex, requestTime));
    }

    /// <summary>
    /// 异步请求FaceSet_GetDetail_OuterId
    /// </summary>
    /// <param name="outer_id">外部自定义Id</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    private IEnumerator reqFaceSet_GetDetail_OuterId(string outer_id, Action<int, string> resultCallback = null, int callbackIndex = -1, int requestTime = 5)
    {
        #region 参数封装

        // The form holds only the credentials and the outer_id.
        WWWForm formData = new WWWForm();

        formData.AddField("api_key", FaceppConstantManager.API_Key);
        formData.AddField("api_secret", FaceppConstantManager.API_Secret);

        formData.AddField("outer_id", outer_id);

        #endregion

        // Posts to FaceSet_GetDetail_API.
        WWW www = new WWW(FaceppConstantManager.FaceSet_GetDetail_API, formData);

        yield return www;
        if (www.isDone)
        {
            if (www.error == null)
            {
                Debug.Log(www.text);

                #region 将返回值传递到外部
                if (resultCallback != null)
                {
                    resultCallback(callbackIndex, www.text);
                }
                #endregion

                www.Dispose();
            }
            else
            {
                Debug.Log(www.error);
                www.Dispose();

                #region 请求超时或请求错误则重试
                if (requestTime <= 0)
                {
                    Debug.Log("Detect失败且执行完毕！");

                    #region 将返回值传递到外部
                    if (resultCallback != null)
                    {
                        resultCallback(callbackIndex, RequestIsError);
                    }
                    #endregion

                    yield break;
                }

                requestTime--;

                if (requestRate > 0)
                {
                    yield return new WaitForSeconds(requestRate);
                }

                // The retry repeats the lookup by outer_id.
                StartCoroutine(reqFaceSet_GetDetail_OuterId(outer_id, resultCallback, callbackIndex, requestTime));
                #endregion
            }
        }
    }

    #endregion

    #region 删除FaceSet

    /// <summary>
    /// FaceSet_Delete_FacesetToken删除一个已经存在的Faceset。如果Faceset中存在Face，需要将 check_empty 设置为0。
    /// </summary>
    /// <param name="faceset_token">Faceset的标识</param>
    /// <param name="check_empty">是否检查Faceset是否为空。0：不检查（可以删除非空Faceset），1：需要检查（不能删除非空Faceset，FaceSet为空时才可以删除）</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    public void FaceSet_Delete_FacesetToken(string faceset_token, int check_empty = 1, Action<int, string> resultCallback = null,
                                            int callbackIndex = -1, int requestTime = 5)
    {
        //网络不可用，直接通过回调返回错误信息
        if (IsNotReachable())
        {
            // Deleting a set needs its faceset_token. check_empty is not checked at this stage.
            Debug.Log("当前网络不可用");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, NetworkIsError);
            }
            return;
        }

        // A null or "" token fails at once.
        if (faceset_token == null || faceset_token == string.Empty)
        {
            Debug.Log("faceset_token不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // Starts the delete request with check_empty passed through as given.
        StartCoroutine(reqFaceSet_Delete_FacesetToken(faceset_token, check_empty, resultCallback, callbackIndex, requestTime));
    }

    /// <summary>
    /// 异步请求FaceSet_Delete_FacesetToken
    /// </summary>
    /// <param name="faceset_token">Faceset的标识</param>
    /// <param name="check_empty">是否检查Faceset是否为空。0：不检查（可以删除非空Faceset），1：需要检查（不能删除非空Faceset，FaceSet为空时才可以删除）</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    private IEnumerator reqFaceSet_Delete_FacesetToken(string faceset_token, int check_empty = 1, Action<int, string> resultCallback = null,
                                                       int callbackIndex = -1, int requestTime = 5)
    {
        #region 参数封装

        // A text-only form with the set token and, when needed, check_empty.
        WWWForm formData = new WWWForm();

        formData.AddField("api_key", FaceppConstantManager.API_Key);
        formData.AddField("api_secret", FaceppConstantManager.API_Secret);

        formData.AddField("faceset_token", faceset_token);
        // The default 1 sends nothing. Any other value sends check_empty=0, so both 0 and 2 turn
        // the check off.
        if (check_empty != 1)
        {
            formData.AddField("check_empty", 0);
        }

        #endregion

        // Both delete variants post to FaceSet_Delete_API.
        WWW www = new WWW(FaceppConstantManager.FaceSet_Delete_API, formData);

        yield return www;
        if (www.isDone)
        {
            if (www.error == null)
            {
                Debug.Log(www.text);

                #region 将返回值传递到外部
                if (resultCallback != null)
                {
                    resultCallback(callbackIndex, www.text);
                }
                #endregion

                www.Dispose();
            }
            else
            {
                Debug.Log(www.error);
                www.Dispose();

                #region 请求超时或请求错误则重试
                if (requestTime <= 0)
                {
                    Debug.Log("Detect失败且执行完毕！");

                    #region 将返回值传递到外部
                    if (resultCallback != null)
                    {
                        resultCallback(callbackIndex, RequestIsError);
                    }
                    #endregion

                    yield break;
                }

                requestTime--;

                if (requestRate > 0)
                {
                    yield return new WaitForSeconds(requestRate);
                }

                // Retries resend the delete with the same check_empty setting.
                StartCoroutine(reqFaceSet_Delete_FacesetToken(faceset_token, check_empty, resultCallback, callbackIndex, requestTime));
                #endregion
            }
        }
    }

    /// <summary>
    /// FaceSet_Delete_OuterId删除一个已经存在的Faceset。如果Faceset中存在Face，需要将 check_empty 设置为0。
    /// </summary>
    /// <param name="outer_id">外部自定义Id</param>
    /// <param name="check_empty">是否检查Faceset是否为空。0：不检查（可以删除非空Faceset），1：需要检查（不能删除非空Faceset，FaceSet为空时才可以删除）</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    public void FaceSet_Delete_OuterId(string outer_id, int check_empty = 1, Action<int, string> resultCallback = null, int callbackIndex = -1,
                                       int requestTime = 5)
    {
        //网络不可用，直接通过回调返回错误信息
        if (IsNotReachable())
        {
            Debug.Log("当前网络不可用");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, NetworkIsError);
            }
            return;
        }

        // A null or "" outer_id fails at once.
        if (outer_id == null || outer_id == string.Empty)
        {
            Debug.Log("outer_id不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // Starts the delete request keyed by outer_id.
        StartCoroutine(reqFaceSet_Delete_OuterId(outer_id, check_empty, resultCallback, callbackIndex, requestTime));
    }

    /// <summary>
    /// 异步请求FaceSet_Delete_OuterId
    /// </summary>
    /// <param name="outer_id">外部自定义Id</param>
    /// <param name="check_empty">是否检查Faceset是否为空。0：不检查（可以删除非空Faceset），1：需要检查（不能删除非空Faceset，FaceSet为空时才可以删除）</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    private IEnumerator reqFaceSet_Delete_OuterId(string outer_id, int check_empty = 1, Action<int, string> resultCallback = null, int callbackIndex = -1,
                                                  int requestTime = 5)
    {
        #region 参数封装

        // The same form layout as the faceset_token delete, with outer_id naming the set.
        WWWForm formData = new WWWForm();

        formData.AddField("api_key", FaceppConstantManager.API_Key);
        formData.AddField("api_secret", FaceppConstantManager.API_Secret);

        formData.AddField("outer_id", outer_id);
        // As in the other delete, anything other than 1 becomes check_empty=0, and 1 leaves the
        // field out.
        if (check_empty != 1)
        {
            formData.AddField("check_empty", 0);
        }

        #endregion

        // Posts to FaceSet_Delete_API.
        WWW www = new WWW(FaceppConstantManager.FaceSet_Delete_API, formData);

        yield return www;
        if (www.isDone)
        {
            if (www.error == null)
            {
                Debug.Log(www.text);

                #region 将返回值传递到外部
                if (resultCallback != null)
                {
                    resultCallback(callbackIndex, www.text);
                }
                #endregion

                www.Dispose();
            }
            else
            {
                Debug.Log(www.error);
                www.Dispose();

                #region 请求超时或请求错误则重试
                if (requestTime <= 0)
                {
                    Debug.Log("Detect失败且执行完毕！");

                    #region 将返回值传递到外部
                    if (resultCallback != null)
                    {
                        resultCallback(callbackIndex, RequestIsError);
                    }
                    #endregion

                    yield break;
                }

                requestTime--;

                if (requestRate > 0)
                {
                    yield return new WaitForSeconds(requestRate);
                }

                // The retry repeats the delete by outer_id.
                StartCoroutine(reqFaceSet_Delete_OuterId(outer_id, check_empty, resultCallback, callbackIndex, requestTime));
                #endregion
            }
        }
    }

    #endregion

    #region 获取FaceSet列表

    /// <summary>
    ///  FaceSet_GetFaceSets获取当前账户下的所有 FaceSet 列表。API返回当前账户的Faceset列表及列表的Faceset token和Outer Id。
    /// </summary>
    /// <param name="tags">为此FaceSet添加标签，非必须</param>
    /// <param name="start">分页请求的起始位置（响应数据可能是分多页返回的）</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    public void FaceSet_GetFaceSets(string tags = "", int start = 1, Action<int, string> resultCallback = null, int callbackIndex = -1,
                                    int requestTime = 5)
    {
        //网络不可用，直接通过回调返回错误信息
        if (IsNotReachable())
        {
            // Listing sets needs no arguments, so after the reachability check the request always
            // goes out.
            Debug.Log("当前网络不可用");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, NetworkIsError);
            }
            return;
        }

        // Starts the listing request. tags and start are adjusted inside the coroutine.
        StartCoroutine(reqFaceSet_GetFaceSets(tags, start, resultCallback, callbackIndex, requestTime));
    }

    /// <summary>
    /// 异步请求  FaceSet_GetFaceSets
    /// </summary>
    /// <param name="tags">为此FaceSet添加标签，非必须</param>
    /// <param name="start">分页请求的起始位置（响应数据可能是分多页返回的）</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    private IEnumerator reqFaceSet_GetFaceSets(string tags = "", int start = 1, Action<int, string> resultCallback = null,
                                              int callbackIndex = -1, int requestTime = 5)
    {
        #region 参数封装

        // A text-only form. Both optional fields can be left out.
        WWWForm formData = new WWWForm();

        formData.AddField("api_key", FaceppConstantManager.API_Key);
        formData.AddField("api_secret", FaceppConstantManager.API_Secret);

        // A non-empty tags string is sent as a filter. The default "" lists without a tag filter.
        if (tags != string.Empty)
        {
            formData.AddField("tags", tags);
        }
        // The default start of 1 is not sent. Any other value is sent after the lower clamp below,
        // and there is no upper limit.
        if (start != 1)
        {
            // Values of 0 or below are raised to 1 and sent explicitly. For example, start 0 sends
            // start=1, and start 3 sends start=3.
            if (start <= 1)
            {
                start = 1;
            }
            formData.AddField("start", start);
        }

        #endregion

        // Posts to FaceSet_GetFaceSets_API.
        WWW www = new WWW(FaceppConstantManager.FaceSet_GetFaceSets_API, formData);

        yield return www;
        if (www.isDone)
        {
            if (www.error == null)
            {
                Debug.Log(www.text);

                #region 将返回值传递到外部

                if (resultCallback != null)
                {
                    resultCallback(callbackIndex, www.text);
                }

                #endregion

                www.Dispose();
            }
            else
            {
                Debug.Log(www.error);
                www.Dispose();

                #region 请求超时或请求错误则重试
                if (requestTime <= 0)
                {
                    Debug.Log("Detect失败且执行完毕！");

                    #region 将返回值传递到外部
                    if (resultCallback != null)
                    {
                        resultCallback(callbackIndex, RequestIsError);
                    }
                    #endregion

                    yield break;
                }

                requestTime--;

                if (requestRate > 0)
                {
                    yield return new WaitForSeconds(requestRate);
                }

                // The retry passes the adjusted start value. It is already at least 1, so the
                // clamp leaves it unchanged.
                StartCoroutine(reqFaceSet_GetFaceSets(tags, start, resultCallback, callbackIndex, requestTime));
                #endregion
            }
        }
    }

    #endregion
    #endregion

    #region Face Get

    #region Face信息

    /// <summary>
    /// FaceAnalyze
    /// </summary>
    /// <param name="face_tokens">Face标识，最多可包含5个，以逗号分隔</param>
    /// <param name="return_landmark">是否检测并返回人脸关键点 : 0-不检测关键点（默认值）；1-检测25点关键点。</param>
    /// <param name="return_attributes">是否检测并返回属性：none或all，或性别（gender）、年龄（age）、微笑（smiling）、人种（ethnicity）。</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    public void FaceAnalyze(string face_tokens, int return_landmark = 0, string return_attributes = "none", Action<int, string> resultCallback = null,
                                      int callbackIndex = -1, int requestTime = 5)
    {
        //网络不可用，直接通过回调返回错误信息
        if (IsNotReachable())
        {
            // Analysis works on faces already known to the server, passed as tokens, so no image
            // data is involved.
            Debug.Log("当前网络不可用");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, NetworkIsError);
            }
            return;
        }

        // A null or "" token string fails at once. The number of tokens inside it is not counted
        // locally.
        if (face_tokens == null || face_tokens == string.Empty)
        {
            Debug.Log("face_tokens不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // Starts the analysis. The landmark and attribute options are turned into fields inside
        // the coroutine.
        StartCoroutine(reqFaceAnalyze(face_tokens, return_landmark, return_attributes, resultCallback, callbackIndex, requestTime));
    }

    /// <summary>
    /// 异步请求FaceAnalyze
    /// </summary>
    /// <param name="face_tokens">Face标识，最多可包含5个，以逗号分隔</param>
    /// <param name="return_landmark">是否检测并返回人脸关键点 : 0-不检测关键点（默认值）；1-检测25点关键点。</param>
    /// <param name="return_attributes">是否检测并返回属性：none或all，或性别（gender）、年龄（age）、微笑（smiling）、人种（ethnicity）。</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    private IEnumerator reqFaceAnalyze(string face_tokens, int return_landmark = 0, string return_attributes = "none",
                                                 Action<int, string> resultCallback = null, int callbackIndex = -1, int requestTime = 5)
    {
        #region 参数封装

        // A text-only form with the token string and the analysis options.
        WWWForm formData = new WWWForm();

        formData.AddField("api_key", FaceppConstantManager.API_Key);
        formData.AddField("api_secret", FaceppConstantManager.API_Secret);

        // All tokens travel together in the single face_tokens field.
        formData.AddField("face_tokens", face_tokens);
        // With both options at their defaults, the request still asks for landmarks:
        // return_landmark=1 is sent, so a bare call returns landmark data instead of sending no
        // option.
        if (return_landmark == 0 && return_attributes == "none")
        {
            formData.AddField("return_landmark", 1);
        }
        else
        {
            // Once either option is set, each one is sent only when it is non-default. For
            // example, landmark 0 with "age" sends only return_attributes=age.
            if (return_landmark != 0)
            {
                formData.AddField("return_landmark", 1);
            }
            if (return_attributes != "none")
            {
                formData.AddField("return_attributes", return_attributes);
            }
        }
        #endregion

        // Posts to Face_Analyze_API.
        WWW www = new WWW(FaceppConstantManager.Face_Analyze_API, formData);

        yield return www;
        if (www.isDone)
        {
            if (www.error == null)
            {
                Debug.Log(www.text);

                #region 将返回值传递到外部

                if (resultCallback != null)
                {
                    resultCallback(callbackIndex, www.text);
                }
                #endregion

                www.Dispose();
            }
            else
            {
                Debug.Log(www.error);
                www.Dispose();

                #region 请求超时或请求错误则重试
                if (requestTime <= 0)
                {
                    Debug.Log("Detect失败且执行完毕！");

                    #region 将返回值传递到外部
                    if (resultCallback != null)
                    {
                        resultCallback(callbackIndex, RequestIsError);
                    }
                    #endregion

                    yield break;
                }

                requestTime--;

                if (requestRate > 0)
                {
                    yield return new WaitForSeconds(requestRate);
                }

                // The retry passes the original options, so the same fields are rebuilt for each
                // attempt.
                StartCoroutine(reqFaceAnalyze(face_tokens, return_landmark, return_attributes, resultCallback, callbackIndex, requestTime));
                #endregion
            }
        }
    }
    #endregion

    #region Face详情

    /// <summary>
    /// FaceGetDetail获得一个face的基础信息；Detect API的图片中检测到的一个人脸人脸的Face_Token。
    /// </summary>
    /// <param name="face_token">Face标识</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    public void FaceGetDetail(string face_token, Action<int, string> resultCallback = null,
                                      int callbackIndex = -1, int requestTime = 5)
    {
        //网络不可用，直接通过回调返回错误信息
        if (IsNotReachable())
        {
            // Detail lookup for a single face token.
            Debug.Log("当前网络不可用");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, NetworkIsError);
            }
            return;
        }

        // A null or "" token fails at once.
        if (face_token == null || face_token == string.Empty)
        {
            Debug.Log("face_token不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // Starts the detail request for the one token.
        StartCoroutine(reqFaceGetDetail(face_token, resultCallback, callbackIndex, requestTime));
    }

    /// <summary>
    /// 异步请求FaceGetDetail
    /// </summary>
    /// <param name="face_token">Face标识</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    private IEnumerator reqFaceGetDetail(string face_token, Action<int, string> resultCallback = null,
                                                 int callbackIndex = -1, int requestTime = 5)
    {
        #region 参数封装

        // The form holds only the credentials and the face token.
        WWWForm formData = new WWWForm();

        formData.AddField("api_key", FaceppConstantManager.API_Key);
        formData.AddField("api_secret", FaceppConstantManager.API_Secret);

        formData.AddField("face_token", face_token);

        #endregion

        // Posts to Face_GetDetail_API.
        WWW www = new WWW(FaceppConstantManager.Face_GetDetail_API, formData);

        yield return www;
        if (www.isDone)
        {
            if (www.error == null)
            {
                Debug.Log(www.text);

                #region 将返回值传递到外部

                if (resultCallback != null)
                {
                    resultCallback(callbackIndex, www.text);
                }
                #endregion

                www.Dispose();
            }
            else
            {
                Debug.Log(www.error);
                www.Dispose();

                #region 请求超时或请求错误则重试
                if (requestTime <= 0)
                {
                    Debug.Log("Detect失败且执行完毕！");

                    #region 将返回值传递到外部
                    if (resultCallback != null)
                    {
                        resultCallback(callbackIndex, RequestIsError);
                    }
                    #endregion

                    yield break;
                }

                requestTime--;

                if (requestRate > 0)
                {
                    yield return new WaitForSeconds(requestRate);
                }

                // The retry repeats the same lookup.
                StartCoroutine(reqFaceGetDetail(face_token, resultCallback, callbackIndex, requestTime));
                #endregion
            }
        }
    }

    #endregion

    #region 设置人脸的UserID

    /// <summary>
    /// FaceSetUserID设置人脸的UserID，长度上限为255个，每个的 UTF-8 编码长度上限为 255 字节。
    /// </summary>
    /// <param name="face_token">Detect API的图片中检测到的一个人脸人脸的Face_Token</param>
    /// <param name="user_id">与此Face相关的自定义用户标识（Face级别的自定义Id，用于标识同一个Person的不同Face）</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    public void FaceSetUserID(string face_token, string user_id, Action<int, string> resultCallback = null,
                                      int callbackIndex = -1, int requestTime = 5)
    {
        //网络不可用，直接通过回调返回错误信息

        if (IsNotReachable())
        {
            // Setting a user id changes data on the server, so unlike the lookups, a retried
            // attempt repeats a write.
            Debug.Log("当前网络不可用");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, NetworkIsError);
            }
            return;
        }

        // The token and the user_id must both be non-null and non-empty. The length limits stated
        // in the summary are not checked locally.
        if (face_token == null || face_token == string.Empty || user_id == null || user_id == string.Empty)
        {
            Debug.Log("face_token或者user_id不存在");
            if (resultCallback != null)
            {
                resultCallback(callbackIndex, ValueIsError);
            }
            return;
        }

        // Starts the request that links user_id to the face.
        StartCoroutine(reqFaceSetUserID(face_token, user_id, resultCallback, callbackIndex, requestTime));

    }

    /// <summary>
    /// 异步请求FaceSetUserID
    /// </summary>
    /// <param name="face_token">Detect API的图片中检测到的一个人脸人脸的Face_Token</param>
    /// <param name="user_id">与此Face相关的自定义用户标识（Face级别的自定义Id，用于标识同一个Person的不同Face）</param>
    /// <param name="resultCallback">返回值回调函数</param>
    /// <param name="callbackIndex">执行标识符</param>
    /// <param name="requestTime">请求次数：默认重试5次</param>
    private IEnumerator reqFaceSetUserID(string face_token, string user_id, Action<int, string> resultCallback = null,
                                                 int callbackIndex = -1, int requestTime = 5)
    {
        #region 参数封装

        // A text-only form with the token and the id.
        WWWForm formData = new WWWForm();

        formData.AddField("api_key", FaceppConstantManager.API_Key);
        formData.AddField("api_secret", FaceppConstantManager.API_Secret);

        formData.AddField("face_token", face_token);
        // user_id is sent as given, with no local encoding or length check.
        formData.AddField("user_id", user_id);

        #endregion

        // Posts to Face_SetUserID_API.
        WWW www = new WWW(FaceppConstantManager.Face_SetUserID_API, formData);

        yield return www;
        if (www.isDone)
        {
            if (www.error == null)
            {
                Debug.Log(www.text);

                #region 将返回值传递到外部

                if (resultCallback != null)
                {
                    resultCallback(callbackIndex, www.text);
                }
                #endregion

                www.Dispose();
            }
            else
            {
                Debug.Log(www.error);
                www.Dispose();

                #region 请求超时或请求错误则重试
                if (requestTime <= 0)
                {
                    Debug.Log("Detect失败且执行完毕！");

                    #region 将返回值传递到外部
                    if (resultCallback != null)
                    {
                        resultCallback(callbackIndex, RequestIsError);
                    }
                    #endregion

                    yield break;
                }

                requestTime--;

                if (requestRate > 0)
                {
                    yield return new WaitForSeconds(requestRate);
                }

                // The retry resends the same token and id with the count lowered.
                StartCoroutine(reqFaceSetUserID(face_token, user_id, resultCallback, callbackIndex, requestTime));
                #endregion
            }
        }
    }


    #endregion
    #endregion

    #region 网络判断
    /// <summary>
    /// 网络不可用
    /// </summary>
    /// <returns></returns>
    private bool IsNotReachable()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return true;
        }
        return false;
    }
    #endregion
}
