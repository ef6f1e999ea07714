// Stand-in for the shop's servers: orders (submit, payment QR codes, the customer's payment that
// pushes the order's event on the machine's Pusher channel, receipts, dispense and printer
// reports) and restocking (aisle list, product lookup by code, saving a restock).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using LitJson;

namespace ShopServer
{
	public partial class Shop
	{
		#region orders
		JsonData Order(string orderId)
		{
			return orders.FirstOrDefault(o => Str(o, "order_id") == orderId);
		}

		/// <summary>One order line (a product or a bundle add-on) as kept with the order; null
		/// when the entry names no product.</summary>
		JsonData OrderLine(JsonData entry, string bundleOf, string machineId, List<string> notStock, List<string> unknown)
		{
			if (entry == null || !entry.IsObject) return null;
			string productId = Str(entry, "product_id");
			if (productId == null) return null;
			JsonData p;
			if (!products.TryGetValue(productId, out p))
			{
				unknown.Add(productId);
				return null;
			}
			JsonData colourData = ((System.Collections.IDictionary)entry).Contains("color_data") ? entry["color_data"] : null;
			JsonData colour = Str(colourData, "has_color") == "true" ? Colour(p, Str(colourData, "color_id")) : null;
			int count = (int)Num(Str(entry, "p_count"));
			string aisleId = Str(entry, "aisle_id");
			if (aisleId == "-1" || aisleId == string.Empty) aisleId = null;

			string title = Str(p, "title") + (colour == null ? string.Empty : " " + Str(colour, "name"));
			int available;
			if (aisleId != null)
			{
				JsonData aisle = AislesOf(p, machineId).FirstOrDefault(a => Str(a, "aisle_id") == aisleId);
				available = aisle == null ? 0 : (int)Num(Str(aisle, "count"));
			}
			else if (colour != null)
			{
				available = (int)Num(Str(colour, "stock"));
			}
			else
			{
				available = 0;
				foreach (JsonData c in p["colors"]) available += (int)Num(Str(c, "stock"));
			}
			if (count > available) notStock.Add(title);

			JsonData line = new JsonData();
			line["order_code"] = CategoryOf(p).OrderCode;
			line["product_id"] = productId;
			line["title"] = title;
			line["color_id"] = colour == null ? null : Str(colour, "id");
			line["aisle_id"] = aisleId;
			line["count"] = count;
			line["price"] = Money(Num(Str(entry, "p_price")));
			line["bundle_of"] = bundleOf;
			return line;
		}

		Reply SubmitOrder(Form form)
		{
			JsonData data;
			try
			{
				data = JsonMapper.ToObject(form.Get("data", string.Empty));
			}
			catch (Exception)
			{
				return Reply.Json(Result("data_error"));
			}
			string machineId = form.Get("machine_id", Str(data, "machine_id") ?? string.Empty);
			JsonData machine = Machine(machineId);
			List<string> notStock = new List<string>();
			List<string> unknown = new List<string>();
			JsonData lines = NewArray();
			JsonData orderData = data.IsObject && ((System.Collections.IDictionary)data).Contains("order_data") ? data["order_data"] : null;
			if (orderData != null && orderData.IsArray)
			{
				foreach (JsonData entry in orderData)
				{
					JsonData line = OrderLine(entry, null, machineId, notStock, unknown);
					if (line == null) continue;
					lines.Add(line);
					JsonData collocations = ((System.Collections.IDictionary)entry).Contains("collocation_data") ? entry["collocation_data"] : null;
					if (collocations == null || !collocations.IsArray) continue;
					foreach (JsonData col in collocations)
					{
						JsonData colLine = OrderLine(col, Str(entry, "product_id"), machineId, notStock, unknown);
						if (colLine != null) lines.Add(colLine);
					}
				}
			}
			if (unknown.Count > 0)
			{
				JsonData bad = Result("product_not_existed");
				bad["products"] = ToArray(unknown.Select(u => new JsonData(u)));
				return Reply.Json(bad);
			}
			if (lines.Count == 0) return Reply.Json(Result("order_empty"));
			if (notStock.Count > 0)
			{
				JsonData ns = Result("not_stock");
				ns["not_stock_product"] = ToArray(notStock.Select(n => new JsonData(n)));
				return Reply.Json(ns);
			}

			string id = "O" + (++orderSeq);
			float total = 0;
			foreach (JsonData l in lines) total += Num(Str(l, "price")) * (int)l["count"];
			JsonData order = new JsonData();
			order["order_id"] = id;
			order["trade_no"] = "T" + orderSeq;
			order["qrcode"] = "Q" + orderSeq;
			order["event"] = "paid-" + id;
			order["machine_id"] = machineId;
			order["channel"] = machine != null ? Str(machine, "machine_md5_token") : form.Get("machine_md5_token");
			order["store_id"] = form.Get("store_id", Str(data, "store_id"));
			order["created_at"] = Now();
			order["status"] = "unpaid";
			order["total"] = Money(total);
			order["order_count_price"] = Str(data, "order_count_price");
			order["pay_type"] = null;
			order["paid_at"] = null;
			order["lines"] = lines;
			order["pos"] = NewArray();
			orders.Add(order);

			JsonData jd = Result("get_orderId_success");
			jd["qrcode"] = Str(order, "qrcode");
			jd["order_id"] = id;
			jd["trade_no"] = Str(order, "trade_no");
			jd["event"] = Str(order, "event");
			if (machine != null && Str(machine, "can_apple_pay") == "true") jd["apple_pay_url"] = Base + "/pay/" + id + "?method=applepay";
			AddVerifyToken(jd, form);
			return Reply.Json(jd);
		}

		/// <summary>The order's WeChat QR code: its picture URL and the Pusher event of its payment.</summary>
		Reply WechatQrcode(Form form)
		{
			JsonData order = Order(form.Get("order_id", string.Empty));
			JsonData jd = new JsonData();
			if (order == null)
			{
				jd["error"] = "1";
				jd["url"] = null;
				jd["event"] = null;
				jd["message"] = "order not found";
				return Reply.Json(jd);
			}
			jd["error"] = "0";
			jd["url"] = Base + "/qr/order/" + Str(order, "order_id") + ".png";
			jd["event"] = Str(order, "event");
			jd["message"] = "ok";
			return Reply.Json(jd);
		}

		/// <summary>Alipay / WeChat Pay QR picture of an order; the code leads to its pay URL.</summary>
		Reply PayQrcode(Form form, string method)
		{
			JsonData order = Order(form.Get("order_id", string.Empty));
			if (order == null) return Reply.NotFound("order " + form.Get("order_id"));
			return Reply.Png(Pictures.Qr(Base + "/pay/" + Str(order, "order_id") + "?method=" + method));
		}

		Reply OrderQrPicture(string orderId)
		{
			JsonData order = Order(orderId);
			if (order == null) return Reply.NotFound("order " + orderId);
			return Reply.Png(Pictures.Qr(Base + "/pay/" + orderId + "?method=wechat"));
		}

		/// <summary>What the customer's phone does: pays the order, takes the goods that are not in
		/// an aisle out of stock and pushes the order's event on the machine's channel.</summary>
		Reply Pay(string orderId, Form form)
		{
			JsonData order = Order(orderId);
			if (order == null) return Reply.Json(Result("order_not_existed"), 404);
			if (Str(order, "status") != "unpaid") return Reply.Json(Result("already_paid"));
			order["status"] = "paid";
			order["pay_type"] = form.Get("method", "wechat");
			order["paid_at"] = Now();
			TakeFromStock(order, 1);
			JsonData payload = new JsonData();
			payload["order_id"] = orderId;
			payload["trade_no"] = Str(order, "trade_no");
			payload["pay_type"] = Str(order, "pay_type");
			payload["total"] = Str(order, "total");
			int delivered = PusherSocket.Trigger(Str(order, "channel"), Str(order, "event"), payload.ToJson());

			JsonData jd = Result("pay_success");
			jd["order_id"] = orderId;
			jd["channel"] = Str(order, "channel");
			jd["event"] = Str(order, "event");
			jd["delivered"] = delivered;
			return Reply.Json(jd);
		}

		/// <summary>Counts the order's lines as sold (sign 1) or returned (sign -1): sales counts,
		/// and the colour stock of the goods that are not dispensed from an aisle.</summary>
		void TakeFromStock(JsonData order, int sign)
		{
			foreach (JsonData l in order["lines"])
			{
				JsonData p = products[Str(l, "product_id")];
				int count = sign * (int)l["count"];
				p["sell"] = Math.Max(0, (int)Num(Str(p, "sell")) + count).ToString();
				JsonData colour = Str(l, "color_id") == null ? null : Colour(p, Str(l, "color_id"));
				if (Str(l, "aisle_id") == null && colour != null)
					colour["stock"] = Math.Max(0, (int)Num(Str(colour, "stock")) - count).ToString();
			}
		}

		Reply PayResultData(Form form)
		{
			JsonData order = orders.FirstOrDefault(o => Str(o, "trade_no") == form.Get("trade_no"));
			if (order == null) return Reply.Json(Result("trade_no_not_existed"));
			JsonData machine = Machine(Str(order, "machine_id"));
			StringBuilder sb = new StringBuilder();
			sb.Append(machine == null ? "Shop" : Str(machine, "store_name")).Append('\n');
			sb.Append("Order: ").Append(Str(order, "order_id")).Append('\n');
			sb.Append("Trade no: ").Append(Str(order, "trade_no")).Append('\n');
			sb.Append("Time: ").Append(Str(order, "created_at")).Append('\n');
			sb.Append("--------------------------------\n");
			foreach (JsonData l in order["lines"])
			{
				sb.Append(Str(l, "bundle_of") == null ? string.Empty : "  + ").Append(Str(l, "title"))
					.Append(" x").Append(Str(l, "count")).Append("  ").Append(Str(l, "price")).Append('\n');
			}
			sb.Append("--------------------------------\n");
			sb.Append("Total: ").Append(Str(order, "total")).Append('\n');
			sb.Append("Status: ").Append(Str(order, "status"));
			if (Str(order, "paid_at") != null) sb.Append(" (").Append(Str(order, "pay_type")).Append(' ').Append(Str(order, "paid_at")).Append(')');
			sb.Append('\n');
			if (machine != null) sb.Append("Service: ").Append(Str(machine, "customer_telphone")).Append('\n');
			JsonData jd = Result("get_payResultData_success");
			jd["result_data"] = sb.ToString();
			return Reply.Json(jd);
		}

		/// <summary>A dispense report: kept (GET /shipments); 1 takes the goods out of their aisles,
		/// 10 refunds the order and answers the refund notice.</summary>
		Reply Shipment(string orderId, Form form)
		{
			JsonData order = Order(orderId);
			int status = form.GetInt("status", -1);
			JsonData report = new JsonData();
			report["order_id"] = orderId;
			report["machine_id"] = form.Get("machine_id");
			report["status"] = status;
			report["msg"] = form.Get("msg");
			report["time"] = Now();
			shipments.Add(report);
			if (order == null) return Reply.Json(Result("order_not_existed"));
			string state = Str(order, "status");
			if ((status == 1 || status == 10) && state == "shipped") return Reply.Json(Result("already_shipped"));
			if (status == 1)
			{
				if (state != "paid") return Reply.Json(Result("order_not_paid"));
				foreach (JsonData l in order["lines"])
				{
					if (Str(l, "aisle_id") == null) continue;
					JsonData aisle = AislesOf(products[Str(l, "product_id")], Str(order, "machine_id")).FirstOrDefault(a => Str(a, "aisle_id") == Str(l, "aisle_id"));
					if (aisle != null) aisle["count"] = Math.Max(0, (int)Num(Str(aisle, "count")) - (int)l["count"]).ToString();
				}
				order["status"] = "shipped";
				return Reply.Json(Result("shipment_success"));
			}
			if (status == 10)
			{
				if (state == "refunded") return Reply.Json(Result("already_refunded"));
				if (state != "paid") return Reply.Json(Result("order_not_paid"));
				order["status"] = "refunded";
				TakeFromStock(order, -1);
				JsonData machine = Machine(Str(order, "machine_id"));
				bool alipay = Str(order, "pay_type") == "alipay";
				JsonData detail = new JsonData();
				detail["img"] = Img(alipay ? "refund_alipay" : "refund_wechat");
				detail["refund_type"] = alipay ? "alipay" : "wechat";
				detail["refund_product"] = string.Join("、", ((System.Collections.IEnumerable)order["lines"]).Cast<JsonData>().Select(l => Str(l, "title")).ToArray());
				detail["refund_price"] = Str(order, "total");
				detail["time"] = "1-3 working days";
				detail["refund_reason"] = form.Get("msg", "Dispense failed");
				detail["question"] = machine == null ? null : Str(machine, "customer_telphone");
				JsonData jd = Result("refund_success");
				jd["refund_detail"] = detail;
				return Reply.Json(jd);
			}
			return Reply.Json(Result("save_shipment_success"));
		}

		Reply PosStatus(string orderId, Form form)
		{
			JsonData order = Order(orderId);
			if (order == null) return Reply.Json(Result("order_not_existed"));
			order["pos"].Add(form.Get("msg", string.Empty));
			return Reply.Json(Result("save_pos_success"));
		}
		#endregion

		#region restocking
		bool IsRestockStaff(string id)
		{
			foreach (JsonData r in Data["restock"])
				if (Str(r, "id") == id) return true;
			return false;
		}

		List<JsonData> MachineAisles(string machineId)
		{
			List<JsonData> list = new List<JsonData>();
			foreach (JsonData a in Data["aisles"])
				if (Str(a, "machine_id") == machineId) list.Add(a);
			return list.OrderBy(a => (int)Num(Str(a, "sort"))).ToList();
		}

		JsonData Content(JsonData p, JsonData colour, string count, string rd, string astig, string axis)
		{
			JsonData o = new JsonData();
			o["product_id"] = Str(p, "id");
			o["color_id"] = Str(colour, "id");
			o["img"] = Img(Str(p, "id") + "_" + Str(colour, "id"));
			o["code"] = Sku(colour);
			o["price"] = Money(Price(p));
			if (count != null) o["count"] = count;
			o["rd"] = rd ?? string.Empty;
			o["as"] = astig ?? string.Empty;
			o["axis"] = axis ?? string.Empty;
			return o;
		}

		Reply AisleInfo(Form form)
		{
			if (!IsRestockStaff(form.Get("replenishment_id"))) return Reply.Json(Result("replenishment_not_existed"));
			string machineId = form.Get("machine_id", string.Empty);
			int start = Math.Max(0, form.GetInt("start_index", 0));
			if (start == 0 || !tasks.ContainsKey(machineId)) tasks[machineId] = "TASK" + (++taskSeq);

			JsonData jd = Result("get_aisleInfo_success");
			jd["task_id"] = tasks[machineId];
			JsonData page = NewArray();
			foreach (JsonData a in MachineAisles(machineId).Skip(start).Take(Math.Max(0, form.GetInt("end_index", 8))))
			{
				JsonData e = new JsonData();
				e["sort"] = Str(a, "sort");
				e["max_count"] = Str(a, "max_count");
				e["aisle_name"] = Str(a, "name");
				e["aisle_id"] = Str(a, "aisle_id");
				JsonData p = Str(a, "product_id") == null ? null : products[Str(a, "product_id")];
				e["before"] = p == null ? null : Content(p, Colour(p, Str(a, "color_id")), Str(a, "count"), Str(a, "rd"), Str(a, "as"), Str(a, "axis"));
				e["after"] = null;
				page.Add(e);
			}
			jd["aisle"] = page;
			return Reply.Json(jd);
		}

		Reply QueryProductForCode(Form form)
		{
			string code = form.Get("code", string.Empty).Trim();
			foreach (JsonData p in products.Values)
				foreach (JsonData c in p["colors"])
					if (string.Equals(Sku(c), code, StringComparison.OrdinalIgnoreCase))
					{
						JsonData jd = Result("get_product_success");
						jd["product"] = Content(p, c, null, null, null, null);
						return Reply.Json(jd);
					}
			return Reply.Json(Result("product_not_existed"));
		}

		/// <summary>Saves a restock: each entry clears its aisle (product_id "null"), adds count to
		/// the same product and colour, or puts count of another product in. All entries are checked
		/// before any is applied.</summary>
		Reply SaveAisleInfo(Form form)
		{
			JsonData data;
			try
			{
				data = JsonMapper.ToObject(form.Get("data", string.Empty));
			}
			catch (Exception)
			{
				return Reply.Json(Result("data_error"));
			}
			string machineId = Str(data, "machine_id") ?? form.Get("machine_id", string.Empty);
			Func<string, Reply> fail = message =>
			{
				JsonData bad = Result("save_aisle_error");
				bad["message"] = message;
				return Reply.Json(bad);
			};
			if (!IsRestockStaff(Str(data, "replenishment_id"))) return fail("unknown replenishment_id");
			string task;
			if (!tasks.TryGetValue(machineId, out task) || task != Str(data, "task_id")) return fail("unknown task_id");
			List<Action> changes = new List<Action>();
			JsonData entries = ((System.Collections.IDictionary)data).Contains("aisle") ? data["aisle"] : null;
			if (entries == null || !entries.IsArray) return fail("no aisle");
			foreach (JsonData entry in entries)
			{
				JsonData aisle = MachineAisles(machineId).FirstOrDefault(a => Str(a, "aisle_id") == Str(entry, "aisle_id"));
				if (aisle == null) return fail("unknown aisle " + Str(entry, "aisle_id"));
				string productId = Str(entry, "product_id");
				int count = (int)Num(Str(entry, "count"));
				string rd = Str(entry, "rd"), astig = Str(entry, "as"), axis = Str(entry, "axis");
				if (productId == null || productId == "null")
				{
					changes.Add(() =>
					{
						aisle["product_id"] = null;
						aisle["color_id"] = null;
						aisle["count"] = "0";
						aisle["rd"] = string.Empty;
						aisle["as"] = string.Empty;
						aisle["axis"] = string.Empty;
					});
					continue;
				}
				JsonData p;
				if (!products.TryGetValue(productId, out p)) return fail("unknown product " + productId);
				JsonData colour = Colour(p, Str(entry, "color_id"));
				if (colour == null) return fail("unknown colour " + Str(entry, "color_id"));
				if (count < 0) return fail("negative count");
				bool same = Str(aisle, "product_id") == productId && Str(aisle, "color_id") == Str(colour, "id");
				changes.Add(() =>
				{
					aisle["count"] = ((same ? (int)Num(Str(aisle, "count")) : 0) + count).ToString();
					aisle["product_id"] = productId;
					aisle["color_id"] = Str(colour, "id");
					aisle["rd"] = rd ?? string.Empty;
					aisle["as"] = astig ?? string.Empty;
					aisle["axis"] = axis ?? string.Empty;
				});
			}
			foreach (Action change in changes) change();
			tasks.Remove(machineId);
			JsonData jd = Result("save_aisle_success");
			jd["task_id"] = task;
			jd["saved"] = changes.Count;
			return Reply.Json(jd);
		}
		#endregion
	}
}
