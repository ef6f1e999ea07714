using UnityEngine;
using UnityEngine.Networking;
using System.Security.Cryptography;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;

namespace ScriptCoreU
{
    public class ResourceDownloadCoreU : MonoBehaviour
    {


        void Awake()
        {

        }


        #region 下载图片
        /// <summary>
        /// 请求下载图片
        /// </summary>
        /// <param name="url">图片路径</param>
        /// <param name="callback">委托回调  接收一个Texture2D类型</param>
        /// <param name="cache_bool">是否本地缓存 必须为本地路径</param>
        /// <param name="cache_url">缓存本地路径</param>
        /// <param name="req_count">请求次数</param>
        /// <param name="req_rate">请求重试时间</param>

        public void ReqDownloadImage(string url, Action<Texture2D> callback, bool cache_bool = false, string cache_url = null, int req_count = 0, float req_rate = 0)
        {
            // A null, empty or whitespace-only URL is logged and dropped, so the callback is never
            // called in that case.
            if (url == null || url.Trim() == string.Empty)
            {
                Debug.Log("下载路径为空");
                return;
            }

            if (callback == null)
            {
                Debug.Log("必须赋值回调方法");
                return;
            }

            // If the cache folder is not set or does not exist, this request still runs but
            // without caching.
            if (cache_bool)
            {
                if (cache_url == null || cache_url.Trim() == string.Empty || !Directory.Exists(cache_url))
                {
                    Debug.Log("缓存路径为空或不存在");
                    cache_bool = false;       // 默认此次下载不缓存
                }
            }

            StartCoroutine(ReqDownloadImageIEnumerator(url, callback, cache_bool, cache_url, req_count, req_rate));

        }

        IEnumerator ReqDownloadImageIEnumerator(string url, Action<Texture2D> callback, bool cache_bool, string cache_url, int req_count, float req_rate)
        {
            WWW www = null;
            // This is true only when caching is on and no cached file was found, so images read
            // from the cache are never written again.
            bool save_bool = false;

            if (!cache_bool)
            {
                www = new WWW(url);

            }
            else
            {
                // If the folder path has no trailing slash, one is added. For example, "C:/cache"
                // becomes "C:/cache/" followed by the name derived from the URL.
                if (!File.Exists(cache_url.EndsWith("/") ? cache_url + MainManager.Instance.resourceManager.EncryptForMD5(url.Split('?')[0]) : cache_url + "/" + MainManager.Instance.resourceManager.EncryptForMD5(url.Split('?')[0])))
                {
                    save_bool = true;
                    www = new WWW(url);
                }
                else
                {
                    www = new WWW("file:///" + (cache_url.EndsWith("/") ? cache_url + MainManager.Instance.resourceManager.EncryptForMD5(url.Split('?')[0]) : cache_url + "/" + MainManager.Instance.resourceManager.EncryptForMD5(url.Split('?')[0])));
                }
            }

            yield return www;


            if (www.isDone)
            {
                if (www.error == null)
                {
                    Texture2D texture = www.texture;

                    if (save_bool)
                    {
                        /// 保存到本地缓存
                        byte[] saveImage = texture.EncodeToPNG();
                        // The file holds PNG-encoded pixels whatever format the source image had.
                        File.WriteAllBytes((cache_url.EndsWith("/") ? cache_url + MainManager.Instance.resourceManager.EncryptForMD5(url.Split('?')[0]) : cache_url + "/" + MainManager.Instance.resourceManager.EncryptForMD5(url.Split('?')[0])), saveImage);
                    }

                    if (callback != null)
                    {
                        callback(texture);
                    }
                    www.Dispose();
                }
                else
                {
                    // req_count is the total number of attempts. With 3, failures leave 2 and then
                    // 1, which trigger two retries, and a third failure leaves 0 and reports null.
                    // The defaults 0 and 1 both allow a single attempt.
                    req_count--;

                    if (req_count > 0)
                    {
                        if (req_rate > 0)
                        {
                            yield return new WaitForSeconds(req_rate);
                        }

                        // The retry runs as a new coroutine with the reduced count. This coroutine
                        // ends here without calling the callback.
                        StartCoroutine(ReqDownloadImageIEnumerator(url, callback, cache_bool, cache_url, req_count, req_rate));//重新请求
                    }
                    else
                    {
                        if (callback != null)
                        {
                            callback(null);
                        }
                    }
                }
            }
        }
        #endregion


    }
}
