/*
 * Lazily creates a single hidden component that hands out a ScreenshotScript helper, which
 * captures the screen or a set of cameras into a new RGB24 Texture2D and passes it to a callback.
 * Each capture stamps the helper's timer with Time.time. Update checks every few seconds and drops
 * the helper once no capture has happened for 10 seconds, so the next ScreenshotScript access
 * builds a fresh one.
 */
using UnityEngine;
using System.Collections;
using System;

namespace ImplementMonoUnity
{
    public class ImplementMono : MonoBehaviour
    {
        /// <summary>
        /// Unity's overloaded null check makes this read as null after its GameObject is destroyed,
        /// so Initialize then builds a new one.
        /// </summary>
        private static ImplementMono __Initialize;

        private float timer = 0f;
        /// <summary>
        /// A check runs when timer exceeds 1f / fpsTimer, so 0.2 gives a check about every 5
        /// seconds of frame time.
        /// </summary>
        private float fpsTimer = 0.2f; //五秒

        private ScreenshotScript m_screenshotScript;

        public static ImplementMono Initialize()
        {
            if (__Initialize == null)
            {
                __Initialize = new GameObject("ImplementMono").AddComponent<ImplementMono>();
            }
            return __Initialize;
        }

        void Start()
        {

        }
        // Update is called once per frame
        void Update()
        {
            timer += Time.deltaTime;
            if (timer > 1f / fpsTimer)
            {
                timer = 0f;
                this.GCCollect(Time.time);
            }
        }

        public ScreenshotScript ScreenshotScript
        {
            get
            {
                if (m_screenshotScript == null)
                {
                    m_screenshotScript = new ScreenshotScript();
                }
                return m_screenshotScript;
            }
        }

        private void GCCollect(float value)
        {
            // Example: a capture at Time.time 3 keeps the helper until the first check after 13. A
            // helper that was created but never used keeps timer 0 and is dropped at the first
            // check past 10.
            if (m_screenshotScript != null && value > (m_screenshotScript.timer + 10f))
            {
                m_screenshotScript = null;
            }
            return;
        }
    }

    public class ScreenshotScript
    {
        public float timer = 0f;

        public IEnumerator Screenshot(Rect rectValue, Action<Texture2D> callback)
        {
            // Waiting for the end of the frame lets ReadPixels see the finished frame. The
            // enumerator only runs when driven by StartCoroutine.
            yield return new WaitForEndOfFrame();

            timer = Time.time;
            //Create a Texture2D with the size of the rectangle you give it
            Texture2D Screenshot = new Texture2D((int)rectValue.width, (int)rectValue.height, TextureFormat.RGB24, false);
            Screenshot.ReadPixels(rectValue, 0, 0);
            Screenshot.Apply();
            if (callback != null)
            {
                callback(Screenshot);
            }
            yield break;
        }

        public void Screenshot(Camera[] camArr, Rect rectValue, Action<Texture2D> callback, int depth = 24)
        {
            timer = Time.time;
            // A null or empty array still refreshes timer, but the method returns without calling
            // the callback.
            if (camArr == null
                || camArr.Length == 0)
            {
                return;
            }
            RenderTexture rt = new RenderTexture((int)rectValue.width, (int)rectValue.height, depth);
            //设置摄像机的投射目标为目标纹理   
            for (int i = 0; i < camArr.Length; i++)
            {
                camArr[i].targetTexture = rt;
                //启动摄像机渲染   
                camArr[i].Render();
            }
            //激活渲染纹理读取图像数据   
            RenderTexture.active = rt;
            Texture2D Screenshot = new Texture2D((int)rectValue.width, (int)rectValue.height, TextureFormat.RGB24, false);
            Screenshot.ReadPixels(new Rect(0, 0, rectValue.width, rectValue.height), 0, 0);
            Screenshot.Apply();
            //摄像机取消渲染纹理   
            for (int i = 0; i < camArr.Length; i++)
            {
                // Clearing targetTexture and the active render texture before destroying rt sends
                // the cameras back to rendering on the screen.
                camArr[i].targetTexture = null;
            }
            RenderTexture.active = null;
            UnityEngine.Object.Destroy(rt);
            if (callback != null)
            {
                callback(Screenshot);
            }
        }
    }
}
