/*
 * Maps a numeric index to a fixed UI label in the current language, covering frame sizes,
 * prescriptions, prices, stock and cart messages. The current language is read from
 * LanguageCore.Instance on every call, so a caller gets the new text right after a switch but must
 * call again to refresh labels already shown. Unknown indices give an empty string.
 */
using UnityEngine;
using LanguageCoreU;

public class LanguageHelper
{
  /// <summary>
  /// Returns the Chinese text only when the current language is exactly "Chinese" and the English
  /// text otherwise, so any other language name, such as "French", falls back to English; for
  /// example GetLanguage(81) then gives "stock:".
  /// </summary>
  public static string GetLanguage(int index)
  {
      if (LanguageCore.Instance.Language.language == "Chinese")
       {
           // Every case returns directly, so an index without a case, such as 27 or 999, leaves
           // the switch and ends at the final empty-string return.
           switch (index)
           {
               case 1:return "款色：";
               case 2:return "面宽：";
               case 3:return "镜腿长：";
               case 4:return "鼻托间距：";
               case 5:return "脸部数据：";
               // Labels 6 to 11 end with a space and most others with a colon, so callers can
               // append a value directly after them.
               case 6:return "右眼 ";
               case 7:return "左眼 ";
               case 8:return "球镜 ";
               case 9:return "柱镜 ";
               case 10:return "轴位 ";
               case 11:return "瞳距 ";
               // Uses Unity rich-text color tags, which render red only if the Text showing it has
               // rich text enabled; otherwise the tags appear literally.
               case 12:return "验光单  <color=red>等待验光</color>";
               case 13:return "验光单  <color=red>定制</color>";
               case 14:return "搭配价：";
               case 15:return "镜片：";
               case 16:return "【赠品】";
               case 17:return "*被组合镜框：";
               case 18:return "*被组合镜片：";
               case 19:return "数量：";
               case 20:return "*适合：";
               case 21:return "取消编辑";
               case 22:return "取消编辑（已售罄）";
               case 23:return "确定（定制）";
               case 24:return "确定";
               case 25:return "取消购买";
               case 26:return "取消购买（已售罄）";
               case 80:return "销量:";
               case 81:return "库存:";
               case 82:return "试戴次数:";

               case 101:return "球镜：";
               case 102:return "柱镜：";
               case 103:return "轴位：";
               case 104:return "瞳距：";
               case 105:return "，此范围外可购买但需定制";
               case 106:return "，范围外或柱镜需求均需定制，须联系业务员";
               case 107:return "。范围外需定制，须联系业务员";
               case 90:return "正在识别...";
               case 201:return "球镜:";
               case 202:return "柱镜:";
               case 203:return "轴位:";
               
               case 301:return "套餐价：";
               case 302:return "劲省：";
               case 303:return "原价：";
               case 401:return "合计：";
               case 402:return "(不含运费)";
               case 403:return "成功加入购物车";
               case 1100: return "加载成功";
               case 1101: return "加载失败";

         }

   }
  else
  {
      // Covers the same index set as the Chinese table; a new label needs a case in both switches,
      // or one language will show an empty string.
      switch (index)
      {
          case 1:return "Color : ";
          case 2:return "face width : ";
          case 3:return "temple length : ";
          case 4:return "nose width : ";
          case 5:return "Your facial data : ";
          case 6:return "R ";
          case 7:return "L ";
          case 8:return "Sph ";
          case 9:return "Cyl ";
          case 10:return "Axis ";
          case 11:return "PD ";
          case 12:return "Prescription  <color=red>Waiting for optometry</color>";
          case 13:return "Prescription  <color=red>Customized</color>";
          case 14:return "Package Price : ";
          case 15:return "Lens：";
          case 16:return "[Gift]";
          case 17:return "*Selected frame : ";
          case 18:return "*Selected lens : ";
          case 19:return "Quantity:";
          case 20:return "*Suitable amount:";
          case 21:return "Cancel edit";
          case 22:return "Cancel edit(goods out of stock)";
          case 23:return "Confirm(Customization)";
          case 24:return "Confirm";
          case 25:return "Cancel the order";
          case 26:return "Cancel the order(goods out of stock)";
          case 80:return "sales volume:";
          case 81:return "stock:";
          case 82:return "try on:";
          case 90:return "Recognizing face...";
          case 101:return "Sph : ";
          case 102:return "Cyl : ";
          case 103:return "Axis : ";
          case 104:return "PD : ";
          case 105:return ",beyond the scope of the purchase can be customized";
          case 106:return ",Your SPH or CYL is beyond amount, please contact the salesman for customization.";
          case 107:return ".Beyond the amount, please contact the salesman for customization.";
          case 201:return "Sph:";
          case 202:return "Cyl:";
          case 203:return "Axis:";
          case 301:return "Package Price : ";
          case 302:return "Sales Promotion : ";
          case 303:return "Original Cost : ";
          case 401:return "Total:";
          case 402:return "Shipping fee not included";
          case 403:return "Add to cart successfully";
          case 1100:return "Download successfully";
          case 1101:return "Download failure";
          }

   }
  // Reached for any index that has no case in the selected language's table.
  return string.Empty;
 }

}
