// Stand-in for the shop's servers: the shop API the kiosk calls (every ConstManager.Url_* it
// reaches), with the answer shapes its parsers read. Answers
// are computed from data.json (loaded once, changed in memory by orders, payments, dispensing and
// restocking) and the request.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using LitJson;

namespace ShopServer
{
	public partial class Shop
	{
		public readonly JsonData Data;
		/// <summary>"http://host:port" of the current request; every URL in an answer starts with it.</summary>
		public string Base;

		/// <summary>One product category: its filter fields, names used in bundles and orders, and
		/// its plain and vendor list paths.</summary>
		class Category
		{
			public string Name, RelateType, OrderCode, PlainPath, VendorPath;
			public string[] FilterFields;
		}

		static readonly Category[] Categories =
		{
			new Category { Name = "sunglasses", RelateType = "SunGlass", OrderCode = "太阳镜", PlainPath = "/api/v2/querysunglass", VendorPath = "/api/v2/vendor/queryglasses/1",
				FilterFields = new[] { "brand_id", "gender_id", "type_id", "mat_id", "face_id" } },
			new Category { Name = "myopia", RelateType = "MyopicGlass", OrderCode = "近视镜", PlainPath = "/api/v2/querymyopicglasses", VendorPath = "/api/v2/vendor/queryglasses/0",
				FilterFields = new[] { "brand_id", "gender_id", "style_id", "type_id", "mat_id", "face_id" } },
			new Category { Name = "functional", RelateType = "FunctionGlass", OrderCode = "功能镜", PlainPath = "/api/v2/queryfunctionglasses", VendorPath = "/api/v2/vendor/queryglasses/2",
				FilterFields = new[] { "func_type_id", "face_id" } },
			new Category { Name = "transparent", RelateType = "TransparentContactLens", OrderCode = "透明隐形眼镜", PlainPath = "/api/v2/querytransparentglasses", VendorPath = "/api/v2/vendor/querytransparentglasses",
				FilterFields = new[] { "brand_id", "water", "period_id", "func_id", "mat_id", "diameter", "curve" } },
			new Category { Name = "beauty", RelateType = "BeautyContactLens", OrderCode = "彩色隐形眼镜", PlainPath = "/api/v2/querybeautyglasses", VendorPath = "/api/v2/vendor/querybeautyglasses",
				FilterFields = new[] { "brand_id", "color_id", "water", "period_id", "func_id", "mat_id", "diameter", "curve" } },
			new Category { Name = "lens", RelateType = "Lens", OrderCode = "镜片", PlainPath = "/api/v2/querylens", VendorPath = "/api/v2/vendor/querylens",
				FilterFields = new[] { "brand_id", "coated_id", "refractive_id", "mat_id" } },
			new Category { Name = "nursing", RelateType = "NursingSupply", OrderCode = "护理产品", PlainPath = "/api/v2/querynursing", VendorPath = "/api/v2/vendor/querynursing",
				FilterFields = new[] { "brand_id", "type_id" } },
		};

		readonly Dictionary<string, JsonData> products = new Dictionary<string, JsonData>();
		/// <summary>machine_id → the verify token and time of its latest login.</summary>
		readonly Dictionary<string, string[]> sessions = new Dictionary<string, string[]>();
		/// <summary>machine_id → the restock task handed out with the aisle list.</summary>
		readonly Dictionary<string, string> tasks = new Dictionary<string, string>();
		readonly List<JsonData> orders = new List<JsonData>();
		readonly List<JsonData> shipments = new List<JsonData>();
		readonly Dictionary<string, byte[]> shares = new Dictionary<string, byte[]>();
		readonly Dictionary<string, byte[]> pictures = new Dictionary<string, byte[]>();
		int orderSeq = 100000, taskSeq = 0, shareSeq = 0, loginSeq = 0;

		public Shop(JsonData data)
		{
			Data = data;
			foreach (JsonData p in data["products"]) products[Str(p, "id")] = p;
		}

		#region routing
		public Reply Route(string method, string path, Form form)
		{
			switch (path)
			{
				case "/api/v1/machinelogin": return MachineLogin(form);
				case "/api/v1/vendor/replenishment/login": return ReplenishmentLogin(form);
				case "/api/v2/getresources": return GetResources(form);
				case "/api/v1/getproductcomment": return GetComments(form);
				case "/api/v1/product-details": return ProductDetails(form);
				case "/api/v2/getqrcodefororder": return SubmitOrder(form);
				case "/wechat/api/v1/order/preorder/qrcode": return WechatQrcode(form);
				case "/api/v1/vendor/alipay": return PayQrcode(form, "alipay");
				case "/api/v1/vendor/wxpay": return PayQrcode(form, "wxpay");
				case "/api/v1/vendor/pay-result-data": return PayResultData(form);
				case "/api/v1/vendor/logout": return VendorLogout(form);
				case "/api/v1/vendor/aisleinfo": return AisleInfo(form);
				case "/api/v1/vendor/query-product-for-code": return QueryProductForCode(form);
				case "/api/v1/vendor/saveaisleinfo": return SaveAisleInfo(form);
				case "/wechat/image-share-qrcode": return ShareImage(form);
				case "/facepp/v3/detect": return Facepp.Detect(form);
				case "/facepp/v3/search": return Facepp.Search(form);
				case "/shipments": return Reply.Json(ToArray(shipments));
				case "/orders": return Reply.Json(ToArray(orders));
			}
			foreach (Category c in Categories)
			{
				if (path == c.PlainPath) return QueryProducts(c, false, form);
				if (path == c.VendorPath) return QueryProducts(c, true, form);
			}
			string rest;
			if (After(path, "/api/v1/vendor/shipment/", out rest)) return Shipment(rest, form);
			if (After(path, "/api/v1/vendor/pos/", out rest)) return PosStatus(rest, form);
			if (After(path, "/pay/", out rest)) return Pay(rest, form);
			if (After(path, "/img/", out rest) && rest.EndsWith(".png")) return Picture(rest.Substring(0, rest.Length - 4));
			if (After(path, "/qr/order/", out rest) && rest.EndsWith(".png")) return OrderQrPicture(rest.Substring(0, rest.Length - 4));
			if (After(path, "/model/", out rest) && rest.EndsWith(".zip")) return ModelPackage(rest.Substring(0, rest.Length - 4));
			if (After(path, "/share/", out rest) && rest.EndsWith(".png") && shares.ContainsKey(rest.Substring(0, rest.Length - 4)))
				return Reply.Png(shares[rest.Substring(0, rest.Length - 4)]);
			return Reply.NotFound(method + " " + path);
		}

		static bool After(string path, string prefix, out string rest)
		{
			rest = path.StartsWith(prefix) ? Uri.UnescapeDataString(path.Substring(prefix.Length)) : null;
			return rest != null && rest.Length > 0;
		}
		#endregion

		#region JSON helpers
		/// <summary>The value's text (numbers and booleans as written), or null when the key is
		/// missing or null.</summary>
		public static string Str(JsonData o, string key)
		{
			if (o == null || !o.IsObject || !((IDictionary)o).Contains(key) || o[key] == null) return null;
			JsonData v = o[key];
			return v.IsString ? (string)v : v.ToJson();
		}

		static JsonData Js(string s)
		{
			return s == null ? null : new JsonData(s);
		}

		static JsonData NewArray()
		{
			JsonData a = new JsonData();
			a.SetJsonType(JsonType.Array);
			return a;
		}

		static JsonData ToArray(IEnumerable<JsonData> items)
		{
			JsonData a = NewArray();
			foreach (JsonData i in items) a.Add(i);
			return a;
		}

		static JsonData Strings(JsonData list, Func<string, string> map = null)
		{
			JsonData a = NewArray();
			if (list != null && list.IsArray)
				foreach (JsonData s in list) a.Add(map == null ? (string)s : map((string)s));
			return a;
		}

		static JsonData Result(string code)
		{
			JsonData jd = new JsonData();
			jd["result_code"] = code;
			return jd;
		}

		static float Num(string s)
		{
			float f;
			return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : 0f;
		}

		static string Money(float f)
		{
			return f.ToString("0.00", CultureInfo.InvariantCulture);
		}

		static string Now()
		{
			return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
		}

		string Url(string pathOrNull)
		{
			return pathOrNull == null ? null : Base + pathOrNull;
		}

		string Img(string name)
		{
			return Base + "/img/" + name + ".png";
		}
		#endregion

		#region accounts
		JsonData Machine(string machineId)
		{
			foreach (JsonData m in Data["machines"])
				if (Str(m, "machine_id") == machineId) return m;
			return null;
		}

		/// <summary>Adds the machine's current verify token and login time, so a kiosk whose token
		/// is older (the account signed in again elsewhere) sees it.</summary>
		void AddVerifyToken(JsonData answer, Form form)
		{
			string[] session;
			if (sessions.TryGetValue(form.Get("machine_id", string.Empty), out session))
			{
				answer["machine_verify_token"] = session[0];
				answer["machine_login_time"] = session[1];
			}
		}

		Reply MachineLogin(Form form)
		{
			string account = form.Get("account", string.Empty);
			JsonData m = null;
			foreach (JsonData x in Data["machines"])
				if (Str(x, "account") == account) m = x;
			if (m == null) return Reply.Json(Result("account_not_existed"));
			if (Str(m, "password") != form.Get("password")) return Reply.Json(Result("password_error"));

			string machineId = Str(m, "machine_id");
			string[] session = { "vt-" + machineId + "-" + (++loginSeq) + "-" + Guid.NewGuid().ToString("N").Substring(0, 8), Now() };
			sessions[machineId] = session;
			JsonData jd = Result("machine_login_success");
			foreach (string key in new[] { "store_id", "store_name", "customer_id", "machine_id", "machine_md5_token" })
				jd[key] = Str(m, key);
			jd["machine_verify_token"] = session[0];
			jd["optometry_guide"] = Js(Url(Str(m, "optometry_guide")));
			jd["after_sale_protection"] = Js(Url(Str(m, "after_sale_protection")));
			jd["customer_logo"] = Js(Url(Str(m, "customer_logo")));
			foreach (string key in new[] { "machine_type", "customer_telphone", "vendor_type", "is_pos", "max_shipment_count", "is_can_share_photo", "can_apple_pay", "customer_wechat_appid" })
				jd[key] = Js(Str(m, key));
			return Reply.Json(jd);
		}

		Reply ReplenishmentLogin(Form form)
		{
			string account = form.Get("account", string.Empty);
			foreach (JsonData r in Data["restock"])
			{
				if (Str(r, "account") != account) continue;
				if (Str(r, "password") != form.Get("password")) return Reply.Json(Result("password_error"));
				JsonData jd = Result("login_success");
				JsonData who = new JsonData();
				who["id"] = Str(r, "id");
				who["name"] = Str(r, "name");
				jd["replenishment"] = who;
				return Reply.Json(jd);
			}
			return Reply.Json(Result("account_not_existed"));
		}

		Reply VendorLogout(Form form)
		{
			string machineId = form.Get("machine_id", string.Empty);
			if (Machine(machineId) == null) return Reply.Json(Result("machine_not_existed"));
			string[] session;
			if (sessions.TryGetValue(machineId, out session) && session[0] != form.Get("machine_verify_token"))
				return Reply.Json(Result("machine_verify_token_error"));
			sessions.Remove(machineId);
			return Reply.Json(Result("logout_success"));
		}
		#endregion

		#region catalogue
		Reply GetResources(Form form)
		{
			JsonData jd = JsonMapper.ToObject(Data["resources"].ToJson());
			jd["result_code"] = "getResources_success";
			return Reply.Json(jd);
		}

		static Category CategoryOf(JsonData p)
		{
			return Categories.First(c => c.Name == Str(p, "cat"));
		}

		/// <summary>The price a customer pays: the promotion price when there is one.</summary>
		static float Price(JsonData p)
		{
			string promo = Str(p, "promo");
			return Num(promo != null && promo != "-1" ? promo : Str(p, "price"));
		}

		/// <summary>The machine's aisles that hold the product, those with goods first.</summary>
		List<JsonData> AislesOf(JsonData p, string machineId)
		{
			List<JsonData> list = new List<JsonData>();
			foreach (JsonData a in Data["aisles"])
				if (Str(a, "machine_id") == machineId && Str(a, "product_id") == Str(p, "id")) list.Add(a);
			return list.OrderBy(a => Num(Str(a, "count")) > 0 ? 0 : 1).ToList();
		}

		static JsonData Colour(JsonData p, string colourId)
		{
			foreach (JsonData c in p["colors"])
				if (Str(c, "id") == colourId) return c;
			return null;
		}

		static string Sku(JsonData colour)
		{
			return "SKU-" + Str(colour, "id");
		}

		/// <summary>Does the product pass the kiosk's filter: every restricted field (not "-1")
		/// must share a key with the product's keys for it; price keys are "low-high" ranges.</summary>
		static bool Matches(Category c, JsonData p, Form form)
		{
			foreach (string field in c.FilterFields.Concat(new[] { "price" }))
			{
				string[] wanted = form.Get(field, "-1").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).ToArray();
				if (wanted.Length == 0 || wanted.Contains("-1")) continue;
				if (field == "price")
				{
					float price = Price(p);
					if (!wanted.Any(range => InRange(range, price))) return false;
					continue;
				}
				string have = Str(p["f"], field);
				if (have == null || !have.Split(',').Intersect(wanted).Any()) return false;
			}
			return true;
		}

		static bool InRange(string range, float price)
		{
			string[] ends = range.Split('-');
			if (ends.Length != 2) return false;
			return (ends[0].Length == 0 || price >= Num(ends[0])) && (ends[1].Length == 0 || price < Num(ends[1]));
		}

		Reply QueryProducts(Category c, bool vendor, Form form)
		{
			List<JsonData> all = products.Values.Where(p => Str(p, "cat") == c.Name && Matches(c, p, form)).ToList();
			int sortType = form.GetInt("sort_type", 0);
			bool descending = form.GetInt("sort_order", 1) == 1;
			List<JsonData> sorted;
			if (sortType == 1) sorted = Stable(all, p => Num(Str(p, "sell")), descending);
			else if (sortType == 2) sorted = Stable(all, Price, descending);
			else
			{
				// 综合: the shop's own order (data order) when descending, reversed when ascending
				sorted = new List<JsonData>(all);
				if (!descending) sorted.Reverse();
			}
			int start = Math.Max(0, form.GetInt("start_index", 0));
			int count = Math.Max(0, form.GetInt("end_index", 12));
			string machineId = vendor ? form.Get("machine_id", string.Empty) : null;

			JsonData jd = Result("filter_success");
			jd["filter_count"] = sorted.Count.ToString();
			jd["products"] = ToArray(sorted.Skip(start).Take(count).Select(p => ProductJson(p, machineId)));
			AddVerifyToken(jd, form);
			return Reply.Json(jd);
		}

		static List<JsonData> Stable(List<JsonData> list, Func<JsonData, float> key, bool descending)
		{
			return (descending ? list.OrderByDescending(key) : list.OrderBy(key)).ToList();   // LINQ sorts are stable
		}

		/// <summary>The product object every category parser reads (one superset shape).
		/// machineId is the vendor machine whose aisles are listed, or null for the plain lists.</summary>
		JsonData ProductJson(JsonData p, string machineId)
		{
			string id = Str(p, "id");
			JsonData o = new JsonData();
			FillProductHead(o, p);
			o["is_hot"] = Str(p, "hot");
			o["is_virtual"] = Str(p, "virtual");

			JsonData aisle = NewArray();
			int stock = 0;
			foreach (JsonData c in p["colors"]) stock += (int)Num(Str(c, "stock"));
			if (machineId != null)
			{
				List<JsonData> aisles = AislesOf(p, machineId);
				foreach (JsonData a in aisles)
				{
					JsonData e = new JsonData();
					e["aisle_id"] = Str(a, "aisle_id");
					e["row"] = Str(a, "row");
					e["column"] = Str(a, "column");
					e["name"] = Str(a, "name");
					e["current_count"] = Str(a, "count");
					aisle.Add(e);
				}
				if (aisles.Count > 0) stock = aisles.Sum(a => (int)Num(Str(a, "count")));
			}
			o["stock"] = stock.ToString();
			o["aisle"] = aisle;
			FillLimits(o, p);

			JsonData size = p["size"];
			o["eye_size"] = size == null ? null : size[0];
			o["bridge_size"] = size == null ? null : size[1];
			o["temple_size"] = size == null ? null : size[2];

			JsonData model = p["model"];
			if (model == null)
			{
				o["model_info"] = null;
			}
			else
			{
				JsonData mi = new JsonData();
				mi["code"] = Str(model, "code");
				mi["version"] = Str(model, "version");
				mi["three_model_url"] = Str(model, "three") == "true" ? Base + "/model/" + Str(model, "code") + ".zip" : null;
				JsonData two = NewArray();
				for (int k = 0; k < (int)Num(Str(model, "two")); k++) two.Add(Img(id + "_2d_" + k));
				mi["two_model_url"] = two;
				o["model_info"] = mi;
			}

			JsonData details = new JsonData();
			JsonData colours = NewArray();
			foreach (JsonData c in p["colors"])
			{
				string cid = Str(c, "id");
				JsonData e = new JsonData();
				e["id"] = cid;
				e["color_name"] = Str(c, "name");
				e["sku_code"] = Sku(c);
				e["color_img"] = Img(id + "_" + cid);
				JsonData previews = NewArray();
				previews.Add(Img(id + "_" + cid + "_a"));
				previews.Add(Img(id + "_" + cid + "_b"));
				e["color_preview_imgs"] = previews;
				e["stock"] = Str(c, "stock");
				e["color_3d_img"] = Str(c, "img3d") == "true" ? Img(id + "_" + cid + "_3d") : null;
				e["shader_3d"] = Js(Str(c, "shader"));
				colours.Add(e);
			}
			details["color"] = colours;
			JsonData previewImgs = NewArray();
			previewImgs.Add(Img(id + "_p1"));
			previewImgs.Add(Img(id + "_p2"));
			details["preview_imgs"] = previewImgs;
			details["product_txt"] = Strings(p["txt"]);
			JsonData productImgs = NewArray();
			productImgs.Add(Img(id + "_d1"));
			productImgs.Add(Img(id + "_d2"));
			details["product_imgs"] = productImgs;
			o["product_details"] = details;
			o["gift"] = Strings(p["gift"]);

			JsonData bundle = NewArray();
			foreach (JsonData b in p["bundle"])
			{
				JsonData q;
				if (products.TryGetValue((string)b[0], out q)) bundle.Add(BundleJson(q, (string)b[1]));
			}
			o["product_pivot_prodcut"] = bundle;
			return o;
		}

		void FillProductHead(JsonData o, JsonData p)
		{
			string id = Str(p, "id");
			o["product_id"] = id;
			o["first_title"] = Str(p, "title");
			o["second_title"] = Str(p, "subtitle");
			o["sale_price"] = Str(p, "price");
			o["promotion_sale_price"] = Money(Price(p));   // the price paid (the sale price without a promotion): the order and cart code multiply it by the count
			o["thumb_img"] = Img(id);
			o["sell_count"] = Str(p, "sell");
			o["try_on"] = Str(p, "try_on");
		}

		/// <summary>Prescription limits (has_rd and the rd/as/axial ranges), contact-lens sphere
		/// range (lower_limit/upper_limit) and customization.</summary>
		static void FillLimits(JsonData o, JsonData p)
		{
			JsonData rd = p["rd"];
			o["has_rd"] = rd == null ? "0" : "1";
			string[] names = { "rd_lower_limit", "rd_upper_limit", "as_lower_limit", "as_upper_limit", "axial_lower_limit", "axial_upper_limit" };
			for (int i = 0; i < names.Length; i++) o[names[i]] = rd == null ? null : rd[i];
			o["customization"] = Str(p, "custom");
			JsonData limit = p["limit"];
			o["lower_limit"] = limit == null ? null : limit[0];
			o["upper_limit"] = limit == null ? null : limit[1];
		}

		/// <summary>A bundle add-on (product_pivot_prodcut entry): the related product at the
		/// bundle price.</summary>
		JsonData BundleJson(JsonData q, string bundlePrice)
		{
			string id = Str(q, "id");
			JsonData o = new JsonData();
			o["relate_product_type"] = CategoryOf(q).RelateType;
			o["relate_product_id"] = id;
			FillProductHead(o, q);
			o["origin_sale_price"] = Str(q, "price");
			o["origin_promotion_sale_price"] = bundlePrice;
			int stock = 0;
			JsonData colours = NewArray();
			foreach (JsonData c in q["colors"])
			{
				JsonData e = new JsonData();
				e["id"] = Str(c, "id");
				e["color_name"] = Str(c, "name");
				e["sku_code"] = Sku(c);
				e["price"] = bundlePrice;
				e["color_img"] = Img(id + "_" + Str(c, "id"));
				e["count"] = "1";
				e["left_count"] = "1";
				e["right_count"] = "1";
				e["stock"] = Str(c, "stock");
				stock += (int)Num(Str(c, "stock"));
				colours.Add(e);
			}
			o["color"] = colours;
			o["stock"] = stock.ToString();
			FillLimits(o, q);
			return o;
		}

		Reply ProductDetails(Form form)
		{
			JsonData p;
			if (!products.TryGetValue(form.Get("product_id", string.Empty), out p)) return Reply.Json(Result("product_not_existed"));
			JsonData machine = Machine(form.Get("machine_id", string.Empty));
			bool vendor = machine != null && Str(machine, "machine_type").Contains("tarsier");
			JsonData jd = ProductJson(p, vendor ? Str(machine, "machine_id") : null);
			jd["result_code"] = "filter_success";
			AddVerifyToken(jd, form);
			return Reply.Json(jd);
		}
		#endregion

		#region comments
		Reply GetComments(Form form)
		{
			string productId = form.Get("product_id", string.Empty);
			string unique = form.Get("unique", "-1");
			List<JsonData> all = new List<JsonData>();
			foreach (JsonData c in Data["comments"])
				if (Str(c, "product_id") == productId) all.Add(c);
			List<JsonData> tab = all.Where(c =>
				unique == "good" ? Num(Str(c, "score")) >= 4 :
				unique == "poor" ? Num(Str(c, "score")) <= 2 :
				unique == "img" ? Num(Str(c, "imgs")) > 0 : true).ToList();
			int start = Math.Max(0, form.GetInt("start_index", 0));
			if (tab.Count == 0 && start == 0) return Reply.Json(Result("no_comments"));

			JsonData jd = Result("getComments_success");
			AddVerifyToken(jd, form);
			JsonData score = new JsonData();
			score["comprehensive_score"] = (all.Count == 0 ? 0 : all.Average(c => Num(Str(c, "score")))).ToString("0.0", CultureInfo.InvariantCulture);
			score["count_comment"] = all.Count.ToString();
			for (int s = 5; s >= 1; s--)
			{
				int n = all.Count(c => (int)Num(Str(c, "score")) == s);
				score["key" + s] = (all.Count == 0 ? 0 : (int)Math.Round(100.0 * n / all.Count)) + "%";
			}
			jd["score_info"] = ToArray(new[] { score });

			JsonData page = NewArray();
			foreach (JsonData c in tab.Skip(start).Take(Math.Max(0, form.GetInt("end_index", 10))))
			{
				int index = all.IndexOf(c);
				JsonData e = new JsonData();
				e["nickname"] = Str(c, "nickname");
				e["headimgurl"] = Img("user_" + Str(c, "nickname").Replace(" ", string.Empty));
				e["commentable_type"] = Str(c, "type");
				e["comment_score"] = Str(c, "score");
				e["comment_text"] = Str(c, "text");
				JsonData imgs = NewArray();
				for (int k = 0; k < (int)Num(Str(c, "imgs")); k++) imgs.Add(Img("comment_" + productId + "_" + index + "_" + k));
				e["comment_imgs"] = imgs;
				e["created_at"] = Str(c, "created_at");
				JsonData replies = NewArray();
				if (Str(c, "reply") != null)
				{
					JsonData r = new JsonData();
					r["comment_reply_time"] = Str(c, "reply_time");
					r["comment_reply"] = Str(c, "reply");
					replies.Add(r);
				}
				e["reply_info"] = replies;
				page.Add(e);
			}
			jd["comment_info"] = page;
			return Reply.Json(jd);
		}
		#endregion

		#region pictures
		/// <summary>/img/NAME.png. Names starting with a product id take that product's colour (or
		/// the colour whose id follows): PID_2d_N is a 2D try-on overlay, PID_CID_3d a colour-lens
		/// texture, anything else a solid picture. Other names get a colour from the name.</summary>
		Reply Picture(string name)
		{
			byte[] png;
			if (!pictures.TryGetValue(name, out png))
			{
				string[] parts = name.Split('_');
				JsonData p;
				System.Drawing.Color colour = Pictures.FromName(name);
				Pictures.Kind kind = Pictures.Kind.Solid;
				if (products.TryGetValue(parts[0], out p))
				{
					JsonData c = parts.Length > 1 ? Colour(p, parts[1]) : null;
					colour = Pictures.Rgb(Str(c ?? p["colors"][0], "rgb"));
					if (parts.Length > 1 && parts[1] == "2d") kind = Pictures.Kind.Overlay2D;
					if (parts[parts.Length - 1] == "3d") kind = Pictures.Kind.LensTexture;
				}
				png = Pictures.Draw(colour, kind);
				pictures[name] = png;
			}
			return Reply.Png(png);
		}

		Reply ModelPackage(string code)
		{
			foreach (JsonData p in products.Values)
			{
				JsonData model = p["model"];
				if (model != null && Str(model, "code") == code && Str(model, "three") == "true")
					return Reply.Bytes(Pictures.ModelPackage(p), "application/zip");
			}
			return Reply.NotFound("model " + code);
		}

		Reply ShareImage(Form form)
		{
			byte[] image;
			if (!form.Files.TryGetValue("image", out image) || !Facepp.IsImage(image))
				return Reply.Json(Result("image_error"), 400);
			string id = "S" + (++shareSeq);
			shares[id] = image;
			return Reply.Png(Pictures.Qr(Base + "/share/" + id + ".png"));
		}
		#endregion
	}
}
