/*
 * Captures the front-facing webcam and saves every frame as a PNG. Start picks the first
 * front-facing device and sizes one pixel buffer and one RGB24 texture. Update copies the camera
 * pixels through that buffer into the texture, then encodes the texture.
 */
using UnityEngine;
using System.IO;

public class getWebCamTexture : MonoBehaviour {
	WebCamTexture _texture;
	WebCamDevice device;
	Color32[] data;
    Texture2D _camtex;
	// Use this for initialization
	void Start () {
        WebCamDevice[] devices = WebCamTexture.devices;
        foreach (var device in devices)
        {
            if(device.isFrontFacing){
                this.device = device;
                break;
            }
        }

        _texture = new WebCamTexture (device.name);
		data = new Color32[_texture.width * _texture.height];

		_camtex = new Texture2D (_texture.width, _texture.height, TextureFormat.RGB24, false);
	}

	// Update is called once per frame
	void Update () {
		
		_texture.Play ();
		_texture.GetPixels32 (data);
		_camtex.SetPixels32 (data, 0);
		_camtex.Apply ();

		byte[] bytes=_camtex.EncodeToPNG();  
		// Files go into the welroto folder under the data path, each named by the seconds since
		// startup.
		File.WriteAllBytes(Application.dataPath+"/welroto/"+Time.time+".png",bytes);  

	}
}
