// Stand-in for the shop's servers: draws the pictures the shop's data names (solid-colour
// pictures, 2D try-on overlays with alpha, colour-lens textures), QR codes (ZXing) and the try-on
// model packages in the format ResourceManager reads (see "Try-on model package" there).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using LitJson;
using ZXing;
using ZXing.QrCode;

namespace ShopServer
{
	public static class Pictures
	{
		public enum Kind { Solid, Overlay2D, LensTexture }

		/// <summary>A PNG of the colour: Solid is a plain square with a lighter band, Overlay2D a
		/// pair of glasses on a transparent ground, LensTexture a coloured iris ring with a
		/// transparent pupil and outside.</summary>
		public static byte[] Draw(Color color, Kind kind)
		{
			Bitmap bmp = kind == Kind.Overlay2D ? new Bitmap(256, 96, PixelFormat.Format32bppArgb) : new Bitmap(64, 64, PixelFormat.Format32bppArgb);
			using (Graphics g = Graphics.FromImage(bmp))
			{
				switch (kind)
				{
					case Kind.Solid:
						g.Clear(color);
						using (Brush band = new SolidBrush(Color.FromArgb(60, 255, 255, 255)))
						{
							g.FillRectangle(band, 0, 40, 64, 10);
						}
						break;
					case Kind.Overlay2D:
						g.Clear(Color.Transparent);
						using (Pen frame = new Pen(color, 8))
						using (Brush lens = new SolidBrush(Color.FromArgb(90, color)))
						{
							g.FillEllipse(lens, 12, 14, 96, 68);
							g.FillEllipse(lens, 148, 14, 96, 68);
							g.DrawEllipse(frame, 12, 14, 96, 68);
							g.DrawEllipse(frame, 148, 14, 96, 68);
							g.DrawLine(frame, 108, 40, 148, 40);
						}
						break;
					case Kind.LensTexture:
						g.Clear(Color.Transparent);
						using (Brush iris = new SolidBrush(color))
						using (Brush pupil = new SolidBrush(Color.Transparent))
						{
							g.FillEllipse(iris, 2, 2, 60, 60);
							g.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
							g.FillEllipse(pupil, 22, 22, 20, 20);
						}
						break;
				}
			}
			return ToPng(bmp);
		}

		/// <summary>A QR code PNG (256x256) holding the text.</summary>
		public static byte[] Qr(string text)
		{
			BarcodeWriter writer = new BarcodeWriter
			{
				Format = BarcodeFormat.QR_CODE,
				Options = new QrCodeEncodingOptions { Width = 256, Height = 256, Margin = 1, CharacterSet = "UTF-8" }
			};
			return ToPng(writer.Write(text));
		}

		static byte[] ToPng(Bitmap bmp)
		{
			using (bmp)
			using (MemoryStream ms = new MemoryStream())
			{
				bmp.Save(ms, ImageFormat.Png);
				return ms.ToArray();
			}
		}

		/// <summary>"RRGGBB" as a colour.</summary>
		public static Color Rgb(string hex)
		{
			return Color.FromArgb(0xFF << 24 | Convert.ToInt32(hex, 16));
		}

		/// <summary>A colour that always follows from the name, for pictures the catalogue does not
		/// colour (logos, guides, avatars, comment pictures).</summary>
		public static Color FromName(string name)
		{
			int h = 17;
			foreach (char c in name) h = unchecked(h * 31 + c);
			return Color.FromArgb(255, 64 + (h & 0x7F), 64 + ((h >> 8) & 0x7F), 64 + ((h >> 16) & 0x7F));
		}

		/// <summary>
		/// The try-on package of a frame: model.json with one material per colour of the product, in
		/// the product's colour order, each with the parts "frame" (opaque, the colour's texture)
		/// and "lens" (transparent tint), and one PNG texture per colour.
		/// </summary>
		public static byte[] ModelPackage(JsonData product)
		{
			JsonData materials = new JsonData();
			materials.SetJsonType(JsonType.Array);
			Dictionary<string, byte[]> textures = new Dictionary<string, byte[]>();
			foreach (JsonData colour in product["colors"])
			{
				string id = Shop.Str(colour, "id");
				string rgb = Shop.Str(colour, "rgb");
				string texture = id + ".png";
				textures[texture] = Draw(Rgb(rgb), Kind.Solid);

				JsonData frame = new JsonData();
				frame["Shader"] = "Standard";
				frame["RenderingMode"] = "Opaque";
				frame["_MainTex"] = texture;
				frame["_Color"] = "#" + rgb + "FF";
				frame["_Metallic"] = Shop.Str(product["f"], "mat_id") == "1" ? 0.8 : 0.1;
				frame["_Glossiness"] = 0.6;
				JsonData lens = new JsonData();
				lens["Shader"] = "Standard";
				lens["RenderingMode"] = "Transparent";
				lens["_Color"] = Shop.Str(product, "cat") == "sunglasses" ? "#30303099" : "#FFFFFF33";
				lens["_Glossiness"] = 0.9;
				JsonData parts = new JsonData();
				parts["frame"] = frame;
				parts["lens"] = lens;
				JsonData material = new JsonData();
				material["name"] = Shop.Str(colour, "name");
				material["parts"] = parts;
				materials.Add(material);
			}
			JsonData model = new JsonData();
			model["materials"] = materials;

			MemoryStream ms = new MemoryStream();
			using (ZipOutputStream zip = new ZipOutputStream(ms))
			{
				zip.IsStreamOwner = false;
				Put(zip, "model.json", Encoding.UTF8.GetBytes(model.ToJson()));
				foreach (KeyValuePair<string, byte[]> t in textures)
				{
					Put(zip, t.Key, t.Value);
				}
			}
			return ms.ToArray();
		}

		static void Put(ZipOutputStream zip, string name, byte[] data)
		{
			zip.PutNextEntry(new ZipEntry(name) { DateTime = new DateTime(2024, 1, 1) });
			zip.Write(data, 0, data.Length);
			zip.CloseEntry();
		}
	}
}
