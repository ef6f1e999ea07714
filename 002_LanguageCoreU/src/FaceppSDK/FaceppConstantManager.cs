/*
 * Holds process-wide settings for calling the Face++ web API: credential strings, a request
 * setting, and endpoint addresses grouped into detection and matching, face-set management, and
 * single-face operations. Each member is a public static field that is not readonly, so any code
 * can reassign it at run time and every caller then sees the new value.
 */
using UnityEngine;

namespace FaceppSDK
{
	public class FaceppConstantManager
	{
		/// <summary>
		/// Both credential fields start as placeholder text asking the user to supply their own
		/// values.
		/// </summary>
		public static string 	API_Key 								= "Input your own API_Key";

		public static string 	API_Secret 								= "Input your own API_Secret";

		public static int 		RequestTime 							= 5;

		/// <summary>
		/// Every endpoint repeats the same host and v3 path prefix, so changing either means
		/// editing each string separately.
		/// </summary>
		public static string 	Detect_API 								= "https://api-cn.faceplusplus.com/facepp/v3/detect";
		public static string 	Compare_API 							= "https://api-cn.faceplusplus.com/facepp/v3/compare";
		public static string 	Search_API 								= "https://api-cn.faceplusplus.com/facepp/v3/search";
		
		/// <summary>
		/// One endpoint per operation on a stored collection of faces.
		/// </summary>
		public static string 	FaceSet_Create_API 						= "https://api-cn.faceplusplus.com/facepp/v3/faceset/create";
		public static string 	FaceSet_AddFace_API 					= "https://api-cn.faceplusplus.com/facepp/v3/faceset/addface";
		public static string 	FaceSet_RemoveFace_API					= "https://api-cn.faceplusplus.com/facepp/v3/faceset/removeface";
		public static string 	FaceSet_Update_API						= "https://api-cn.faceplusplus.com/facepp/v3/faceset/update";
		public static string 	FaceSet_GetDetail_API					= "https://api-cn.faceplusplus.com/facepp/v3/faceset/getdetail";
		public static string 	FaceSet_Delete_API						= "https://api-cn.faceplusplus.com/facepp/v3/faceset/delete";
		public static string 	FaceSet_GetFaceSets_API					= "https://api-cn.faceplusplus.com/facepp/v3/faceset/getfacesets";
		
		/// <summary>
		/// Endpoints that act on a single face.
		/// </summary>
		public static string 	Face_Analyze_API							= "https://api-cn.faceplusplus.com/facepp/v3/face/analyze";
		public static string 	Face_GetDetail_API						= "https://api-cn.faceplusplus.com/facepp/v3/face/getdetail";
		public static string 	Face_SetUserID_API						= "https://api-cn.faceplusplus.com/facepp/v3/face/setuserid";

	}

}
