/*
 * Lets the user zoom this model and raise or lower it with the mouse while MainManager is on the
 * main screen. Each frame, Update passes the scroll wheel to ScaleForMouseScrollWheel. While the
 * left button is held, it also starts a new DoMouseDown coroutine, so several can be pending at
 * once. Both paths cast a ray from TargetCamera, found lazily from the object's layer name, and
 * act only when it hits some collider within 180 units, not necessarily this model. Scale stays
 * near the starting scale saved in modelVector, and height stays near zero.
 */
using UnityEngine;
using System.Collections;
using LitJson;
using System.Collections.Generic;
using System;

public class ModelJsonManager : MonoBehaviour
{
	public string modelID = string.Empty;
	public float A_Value = -1;
	public float DBL_Value = -1;
	public bool IsBeMaterial = true;
	[HideInInspector]
	public CommodityEntityTypeManager m_Type = CommodityEntityTypeManager.Entity_None;
	//材质数量及材质命名
	public int materialIndex = 0;
	public string[] materialNameArray = new string[]{};
	//材质贴图
	[HideInInspector]
	public Texture[] materialTextureArray;
	public Dictionary<string, Dictionary<string, MaterialManager>> materialData = new Dictionary<string, Dictionary<string, MaterialManager>>();
	/// <summary>
	/// Replaced in Start by the scale the object starts with; the zoom limits are measured from its
	/// x component.
	/// </summary>
	[HideInInspector]
	public Vector3 modelVector = new Vector3(100, 100, 100);
	[HideInInspector]
	public MeitongInfoManager MeitongData;
	
	/// <summary>
	/// Mouse y before and after one fixed-update wait in DoMouseDown; their order gives the drag
	/// direction.
	/// </summary>
	float MouseDownPosition1;
	float MouseDownPosition2;
	/// <summary>
	/// Last raycast result, a field shared by the scroll and drag code rather than a local.
	/// </summary>
	RaycastHit hit;
	public bool ExhibitionIsStartLoadMaterial = false;

	public Camera TargetCamera;
	/// <summary>
	/// Cached name of this object's layer, used to pick which split-screen camera TargetCamera
	/// becomes.
	/// </summary>
	private string _strLayer;

	// Use this for initialization
	void Start ()
	{
		modelVector = this.transform.localScale;
	}

	// Update is called once per frame
	void Update ()
	{
        if (MainManager.Instance.MainScreen == ScreenName.Main )
        {
            ScaleForMouseScrollWheel();
        }


		if (Input.GetMouseButton(0) && MainManager.Instance.MainScreen == ScreenName.Main  )
		{
            StartCoroutine(DoMouseDown());
		}

	}

	/// <summary>
	/// 鼠标滚轮缩放
	/// </summary>
	void ScaleForMouseScrollWheel()
    {
        if (Input.GetAxis("Mouse ScrollWheel") < 0)//调小
        {
            // Resolved only while TargetCamera is unset. The layer name is matched against
            // ConstManager.Camera01 to Camera04 in that order, so the first name it contains wins.
            // The matching MainCamera of the SplitScreenManager on the object found by
            // ConstManager.CSharpManager is then kept for later frames.
            if ( null == TargetCamera )
            {
                if(string.IsNullOrEmpty(_strLayer) == true)
                {
                    _strLayer = LayerMask.LayerToName(gameObject.layer);
                }

                if(_strLayer.Contains(ConstManager.Camera01))
                {
                    TargetCamera = GameObject.Find(ConstManager.CSharpManager).gameObject.GetComponent<SplitScreenManager>().MainCamera01;
                }
                else if(_strLayer.Contains(ConstManager.Camera02))
                {
                    TargetCamera = GameObject.Find(ConstManager.CSharpManager).gameObject.GetComponent<SplitScreenManager>().MainCamera02;
                }
                else if(_strLayer.Contains(ConstManager.Camera03))
                {
                    TargetCamera = GameObject.Find(ConstManager.CSharpManager).gameObject.GetComponent<SplitScreenManager>().MainCamera03;
                }
                else if(_strLayer.Contains(ConstManager.Camera04))
                {
                    TargetCamera = GameObject.Find(ConstManager.CSharpManager).gameObject.GetComponent<SplitScreenManager>().MainCamera04;
                }
            }

            // A negative wheel axis grows the model by one unit per axis each frame while x is
            // under modelVector.x + 20; starting at 100, growth stops once x reaches 120.
            if (Physics.Raycast(TargetCamera.ScreenPointToRay(Input.mousePosition), out hit, 180) && hit.collider != null)
            {
                if (this.gameObject.transform.localScale.x < modelVector.x + 20)
                {
                    this.gameObject.transform.localScale += new Vector3(1, 1, 1);
                }
            }
                
        }

        //滑轮往回是放大
        if (Input.GetAxis("Mouse ScrollWheel") > 0)
        {
            // Same lazy lookup as in the negative-wheel branch, needed because either direction
            // may be used first.
            if ( null == TargetCamera )
            {
                if(string.IsNullOrEmpty(_strLayer) == true)
                {
                    _strLayer = LayerMask.LayerToName(gameObject.layer);
                }

                if(_strLayer.Contains(ConstManager.Camera01))
                {
                    TargetCamera = GameObject.Find(ConstManager.CSharpManager).gameObject.GetComponent<SplitScreenManager>().MainCamera01;
                }
                else if(_strLayer.Contains(ConstManager.Camera02))
                {
                    TargetCamera = GameObject.Find(ConstManager.CSharpManager).gameObject.GetComponent<SplitScreenManager>().MainCamera02;
                }
                else if(_strLayer.Contains(ConstManager.Camera03))
                {
                    TargetCamera = GameObject.Find(ConstManager.CSharpManager).gameObject.GetComponent<SplitScreenManager>().MainCamera03;
                }
                else if(_strLayer.Contains(ConstManager.Camera04))
                {
                    TargetCamera = GameObject.Find(ConstManager.CSharpManager).gameObject.GetComponent<SplitScreenManager>().MainCamera04;
                }
            }


            if (Physics.Raycast(TargetCamera.ScreenPointToRay(Input.mousePosition), out hit, 180) && hit.collider != null)
            {
                // A positive axis shrinks the model by one unit while x is above modelVector.x -
                // 20, so from a start of 100 the floor is 80.
                if (this.gameObject.transform.localScale.x > modelVector.x - 20)
                {
                    this.gameObject.transform.localScale -= new Vector3(1, 1, 1);
                }
            }
        }
    }

	/// <summary>
	/// Turns a vertical mouse drag into a small height change. It samples mouse y, waits one fixed
	/// update and samples again, then moves local y by 0.001 toward the drag. It steps only while y
	/// is under 0.018 going up or above -0.018 going down, and equal samples leave it unmoved.
	/// </summary>
	IEnumerator DoMouseDown()
	{
        // Same lazy camera lookup as the scroll code, since a drag can come before any scroll.
        if ( null == TargetCamera )
        {
            if(string.IsNullOrEmpty(_strLayer) == true)
            {
                _strLayer = LayerMask.LayerToName(gameObject.layer);
            }
            
            if(_strLayer.Contains(ConstManager.Camera01))
            {
                TargetCamera = GameObject.Find(ConstManager.CSharpManager).gameObject.GetComponent<SplitScreenManager>().MainCamera01;
            }
            else if(_strLayer.Contains(ConstManager.Camera02))
            {
                TargetCamera = GameObject.Find(ConstManager.CSharpManager).gameObject.GetComponent<SplitScreenManager>().MainCamera02;
            }
            else if(_strLayer.Contains(ConstManager.Camera03))
            {
                TargetCamera = GameObject.Find(ConstManager.CSharpManager).gameObject.GetComponent<SplitScreenManager>().MainCamera03;
            }
            else if(_strLayer.Contains(ConstManager.Camera04))
            {
                TargetCamera = GameObject.Find(ConstManager.CSharpManager).gameObject.GetComponent<SplitScreenManager>().MainCamera04;
            }
        }

        if (Physics.Raycast(TargetCamera.ScreenPointToRay(Input.mousePosition), out hit, 180))
		{
			//第一帧的Y坐标
			MouseDownPosition1 = Input.mousePosition.y;
			
			//判断当前鼠标是否点击到对象上
			yield return new WaitForFixedUpdate();
			MouseDownPosition2 = Input.mousePosition.y;
			
			if (hit.collider != null)
			{
				if (MouseDownPosition1 < MouseDownPosition2)
				{
					if (this.gameObject.transform.localPosition.y < 0.018f)
					{
						this.gameObject.transform.localPosition += new Vector3(0, 0.001f, 0);
					}
				}

				if (MouseDownPosition1 > MouseDownPosition2)
				{
					if (this.gameObject.transform.localPosition.y > -0.018f )
					{
						this.gameObject.transform.localPosition -= new Vector3(0, 0.001f, 0);
					}
				}
			}			
		}
	}

}
