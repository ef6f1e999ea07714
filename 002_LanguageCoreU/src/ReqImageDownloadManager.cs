/*
 * Loads the image at ImageUrl into this object's RawImage. It reads a local cache file named from
 * the URL without its query string when that file exists; otherwise it downloads the image and
 * writes the texture back to that file as PNG. After a load the texture can optionally set a
 * LayoutElement height or the RectTransform size while keeping its aspect ratio. On error the
 * coroutine restarts itself until the per-component loadInt counter drops below zero.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System;
using System.Net.Sockets;


public class ReqImageDownloadManager : MonoBehaviour {

	public string KeyIndex = "-1";
	//<summary>
	/// 图片链接
	/// </summary>
	public string ImageUrl = string.Empty;
	RawImage rawImage;
	LayoutElement layoutElement;
	/// <summary>
	/// 加载次数
	/// </summary>
	int loadInt = 8;

	void Awake(){
		rawImage = this.GetComponent<RawImage> ();
	}

	// Use this for initialization
	void Start () {
	}
	//<summary>
	/// 下载图片
	/// </summary>
	/// <returns></returns>
	public IEnumerator ReqImageDownload(bool IsLayoutElementValue = false,bool IsFitSize = false,float fitSizeW = 0,float fitSizeH = 0){
		// A blank URL ends the coroutine without loading or retrying.
		if ((ImageUrl == null) || (ImageUrl.Trim ().Length == 0)) {
			yield break;
		}
		if (rawImage == null) {
			rawImage = this.GetComponent<RawImage> ();
		}
		bool IsCache = false;
		WWW www = null;
		if (!File.Exists(MainManager.Instance.resourceManager.CacheDataPath + MainManager.Instance.resourceManager.EncryptForMD5(ImageUrl.Split(new char[]{'?'})[0]))) {
			IsCache = false;
			www = new WWW(ImageUrl);
		} else {
			IsCache = true;
			www = new WWW("file:///" + MainManager.Instance.resourceManager.CacheDataPath + MainManager.Instance.resourceManager.EncryptForMD5(ImageUrl.Split(new char[]{'?'})[0]));
		}
		yield return www;
		if (www.isDone){
			if (www.error == null) {
				// this != null uses Unity's destroyed-object comparison, so a component destroyed
				// during the download is not touched.
				if ((this != null) && (rawImage != null)) {
					Texture2D texture = www.texture;
					rawImage.texture = texture;
					if (!IsCache) {
						byte[] pngData = texture.EncodeToPNG();
						File.WriteAllBytes(MainManager.Instance.resourceManager.CacheDataPath + MainManager.Instance.resourceManager.EncryptForMD5(ImageUrl.Split(new char[]{'?'})[0]), pngData);
					}
					if (IsLayoutElementValue) {
						setLayoutElementValue (texture.width,texture.height);
					}
					if (IsFitSize && (fitSizeW != 0) && (fitSizeH != 0)) {
						setFitSize ((float)texture.width, (float)texture.height, (float)fitSizeW, (float)fitSizeH);
					}
				}
				www.Dispose();
			}else{
				if ((loadInt >= 0) && (this != null) && (this.gameObject != null)) {
					StartCoroutine (ReqImageDownload (IsLayoutElementValue,IsFitSize,fitSizeW,fitSizeH));
				}
				loadInt--;
				Debug.Log (www.error + "+*+" + ImageUrl);
				www.Dispose();
			}
		}
	}
	void setLayoutElementValue(int width,int height){
		if (layoutElement == null) {
			layoutElement = this.GetComponent<LayoutElement> ();
		}
		if (layoutElement != null) {
			layoutElement.minWidth = 480;
			// Width is fixed at 480 and height keeps the aspect ratio: an 800x600 texture gives
			// 480*600/800 = 360.
			layoutElement.minHeight = 480 * height / (width*1.0f);
		}
	}
	void setFitSize(float textureW,float textureH,float fitSizeW,float fitSizeH){
		// Landscape or square textures take the full fit width, others the full fit height: with a
		// 200x200 box, 800x400 gives 200x100 and 400x800 gives 100x200.
		int isTrue = (textureW >= textureH)?(0):(1);
		if (isTrue == 0) {
			this.GetComponent<RectTransform> ().sizeDelta = new Vector2 (fitSizeW, fitSizeH * textureH / (textureW*1.0f));
		}else{
			this.GetComponent<RectTransform> ().sizeDelta = new Vector2 (fitSizeW * textureW / (textureH*1.0f), fitSizeH);
		}
	}
}
