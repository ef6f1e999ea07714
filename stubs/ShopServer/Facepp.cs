// Stand-in for the Face++ servers (FaceppSDK/FaceppConstantManager.cs Detect_API and Search_API,
// paths /facepp/v3/detect and /facepp/v3/search): detect finds one face placed in the uploaded
// picture by its size, with a gender and a face shape that follow from the picture; search finds
// the faceset users closest to a detected face, the one of its shape first.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using LitJson;

namespace ShopServer
{
	public static class Facepp
	{
		/// <summary>The face shapes the kiosk knows (DetectionController.OpenFacePanel_func).</summary>
		static readonly string[] Shapes = { "Square", "Base_Up_Triangle", "Base_Down_Triangle", "Oval", "Round" };

		/// <summary>face_token → shape index and gender of the detected face.</summary>
		static readonly Dictionary<string, KeyValuePair<int, string>> faces = new Dictionary<string, KeyValuePair<int, string>>();

		public static bool IsImage(byte[] data)
		{
			try
			{
				using (Bitmap bmp = new Bitmap(new MemoryStream(data))) return bmp.Width > 0;
			}
			catch (Exception)
			{
				return false;
			}
		}

		static Reply Error(string message)
		{
			JsonData jd = new JsonData();
			jd["error_message"] = message;
			return Reply.Json(jd);
		}

		static JsonData Point(int x, int y)
		{
			JsonData p = new JsonData();
			p["x"] = x;
			p["y"] = y;
			return p;
		}

		public static Reply Detect(Form form)
		{
			byte[] image;
			if (!form.Files.TryGetValue("image_file", out image)) return Error("MISSING_ARGUMENTS: image_file");
			int width, height;
			double brightness, red, blue;
			try
			{
				using (Bitmap bmp = new Bitmap(new MemoryStream(image)))
				{
					width = bmp.Width;
					height = bmp.Height;
					// mean colour over a 16x16 grid of samples
					double r = 0, g = 0, b = 0;
					for (int i = 0; i < 16; i++)
						for (int j = 0; j < 16; j++)
						{
							Color c = bmp.GetPixel((2 * i + 1) * width / 32, (2 * j + 1) * height / 32);
							r += c.R; g += c.G; b += c.B;
						}
					red = r / 256; blue = b / 256;
					brightness = (r + g + b) / (3 * 256);
				}
			}
			catch (Exception)
			{
				return Error("INVALID_IMAGE_FILE");
			}
			string token;
			using (MD5 md5 = MD5.Create()) token = BitConverter.ToString(md5.ComputeHash(image)).Replace("-", string.Empty).ToLowerInvariant();
			int shape = Math.Min(Shapes.Length - 1, (int)(brightness * Shapes.Length / 256));
			string gender = red > blue ? "Female" : "Male";
			lock (faces) faces[token] = new KeyValuePair<int, string>(shape, gender);

			JsonData face = new JsonData();
			face["face_token"] = token;
			JsonData rect = new JsonData();
			rect["top"] = height * 25 / 100;
			rect["left"] = width * 30 / 100;
			rect["width"] = width * 40 / 100;
			rect["height"] = height * 50 / 100;
			face["face_rectangle"] = rect;
			if (form.Get("return_landmark", "0") != "0")
			{
				JsonData landmark = new JsonData();
				landmark["left_eye_center"] = Point(width * 40 / 100, height * 45 / 100);
				landmark["right_eye_center"] = Point(width * 60 / 100, height * 45 / 100);
				face["landmark"] = landmark;
			}
			string attributes = form.Get("return_attributes", "none");
			if (attributes != "none")
			{
				JsonData attrs = new JsonData();
				JsonData g = new JsonData();
				g["value"] = gender;
				attrs["gender"] = g;
				JsonData age = new JsonData();
				age["value"] = 18 + (int)brightness % 40;
				attrs["age"] = age;
				face["attributes"] = attrs;
			}
			JsonData jd = new JsonData();
			jd["request_id"] = Guid.NewGuid().ToString("N");
			jd["time_used"] = 35;
			jd["image_id"] = token.Substring(0, 16);
			JsonData list = new JsonData();
			list.Add(face);
			jd["faces"] = list;
			jd["face_num"] = 1;
			return Reply.Json(jd);
		}

		public static Reply Search(Form form)
		{
			KeyValuePair<int, string> face;
			lock (faces)
			{
				if (!faces.TryGetValue(form.Get("face_token", string.Empty), out face)) return Error("INVALID_FACE_TOKEN");
			}
			string outerId = form.Get("outer_id", string.Empty);
			if (outerId != "faceset_Male" && outerId != "faceset_Female") return Error("INVALID_OUTER_ID");
			int count = Math.Max(1, Math.Min(5, form.GetInt("return_result_count", 1)));
			string gender = outerId.Substring("faceset_".Length);

			// the faceset holds one user per shape ("Gender|n|Shape"); the face's own shape ranks first
			JsonData results = new JsonData();
			for (int k = 0; k < count; k++)
			{
				int shape = (face.Key + k) % Shapes.Length;
				JsonData r = new JsonData();
				r["user_id"] = gender + "|" + (shape + 1) + "|" + Shapes[shape];
				r["confidence"] = 92.5 - 9 * k;
				r["face_token"] = gender.ToLowerInvariant() + "-ref-" + (shape + 1);
				results.Add(r);
			}
			JsonData jd = new JsonData();
			jd["request_id"] = Guid.NewGuid().ToString("N");
			jd["time_used"] = 20;
			jd["results"] = results;
			return Reply.Json(jd);
		}
	}
}
