using UnityEngine;

/// <summary>
/// 商品实体　―　平光镜.
/// </summary>
[System.Serializable]
public class CommodityEntity_Transparentglasses : ICommodityEntity
	{
		//[Parameter]
		/// <summary>
		/// [int] 商品实体：位置索引.
		/// </summary>
		//商品实体：位置索引
		private int i_entity_index = -1;
		/// <summary>
		/// -1 marks an entity with no position yet.
		/// </summary>
		public int entity_index{
			get{return i_entity_index;}
			set{i_entity_index = value;}
		}

		/// <summary>
		/// [CommodityEntityTypeManager] 商品类型.
		/// </summary>
		public CommodityEntityTypeManager commodityEntityType{
			// Type fixed by the class.
			get{return CommodityEntityTypeManager.Entity_Transparentglasses;}
		}

		/// <summary>
		/// [bool] 是否为虚拟商品.
		/// </summary>
		//是否为虚拟商品
		private bool i_is_virtual;
		public bool is_virtual{
			get{return i_is_virtual;}
			set{i_is_virtual = value;}
		}

		/// <summary>
		/// [bool] 是否为热卖商品.
		/// </summary>
		//是否为热卖商品
		private bool i_is_hot;
		public bool is_hot{
			get{return i_is_hot;}
			set{i_is_hot = value;}
		}

		/// <summary>
		/// [string] 商品ID.
		/// </summary>
		//商品ID
		private string i_product_id = "-1";
		public string product_id{
			get{return i_product_id;}
			set{i_product_id = value;}
		}
		
		/// <summary>
		/// [CommodityEntityForSystemTypeManager] 商品系统类型.
		/// </summary>
		//商品系统类型
		private CommodityEntityForSystemTypeManager i_commodityEntity_SystemType;
		public CommodityEntityForSystemTypeManager commodityEntity_SystemType{
			get{return i_commodityEntity_SystemType;}
			set{i_commodityEntity_SystemType = value;}
		}
		
		/// <summary>
		/// [TarsierAisleManager] 商品系统类型.
		/// </summary>
		//商品系统类型
		private TarsierAisleManager i_tarsierAisle;
		public TarsierAisleManager tarsierAisle{
			get{return i_tarsierAisle;}
			set{i_tarsierAisle = value;}
		}

		/// <summary>
		/// [string] 眼镜框第一个文字.
		/// </summary>
		//眼镜框第一个文字
		private string i_first_title = string.Empty;
		public string first_title{
			get{return i_first_title;}
			set{i_first_title = value;}
		}

		/// <summary>
		/// [string] 眼镜框第二个文字.
		/// </summary>
		//眼镜框第二个文字
		private string i_second_title = string.Empty;
		public string second_title{
			get{return i_second_title;}
			set{i_second_title = value;}
		}

		/// <summary>
		/// [string] 眼镜框价格(无券后)[注-数据为空时则无须展示该价格].
		/// </summary>
		//眼镜框价格(无券后)[注-数据为空时则无须展示该价格]
		private string i_sale_price = "0";
		public string sale_price{
			get{return i_sale_price;}
			set{i_sale_price = value;}
		}

		/// <summary>
		/// [string] 眼镜框价格(有券后)[注-数据为空时则无须展示该价格].
		/// </summary>
		//眼镜框价格(有券后)[注-数据为空时则无须展示该价格]
		private string i_promotion_sale_price = "-1";
		/// <summary>
		/// The "-1" default differs from the "0" default of sale_price.
		/// </summary>
		public string promotion_sale_price{
			get{return i_promotion_sale_price;}
			set{i_promotion_sale_price = value;}
		}

		/// <summary>
		/// [string] 缩略图链接.
		/// </summary>
		//缩略图链接
		private string i_thumb_img = string.Empty;
		public string thumb_img{
			get{return i_thumb_img;}
			set{i_thumb_img = value;}
		}

		/// <summary>
		/// [int] 最近14天销售数量.
		/// </summary>
		//销售数量(最近的14天)
		private int i_sell_count;
		public int sell_count{
			get{return i_sell_count;}
			set{i_sell_count = value;}
		}
		
		/// <summary>
		/// [int] 最近14天试戴数量.
		/// </summary>
		//试戴数量(最近的14天)
		private int i_try_on;
		public int try_on{
			get{return i_try_on;}
			set{i_try_on = value;}
		}
		
		/// <summary>
		/// [int] 库存.
		/// </summary>
		//库存
		private int i_stock = -1;
		/// <summary>
		/// -1 means unknown stock; 0 is a real sold-out count.
		/// </summary>
		public int stock{
			get{return i_stock;}
			set{i_stock = value;}
		}

		/// <summary>
		/// [CommodityEntityDetailManager] 商品详细.
		/// </summary>
		//商品详细
		private CommodityEntityDetailManager i_commodityEntityDetail = new CommodityEntityDetailManager();
		public CommodityEntityDetailManager commodityEntityDetail{
			get{return i_commodityEntityDetail;}
			set{i_commodityEntityDetail = value;}
		}

		//[Parameter]
		/// <summary>
		/// [string] 是否定制(0:镇店之宝 1:可定制 2:限量版).
		/// </summary>
		private string i_customization = "0";
		/// <summary>
		/// "0", "1" or "2" as text; it defaults to "0".
		/// </summary>
		public string customization{
			get{return i_customization;}
			set{i_customization = value;}
		}

		/// <summary>
		/// [float] Right球面镜度数值下限.
		/// </summary>
		private float i_rd_lower_limit = 10000;
		/// <summary>
		/// Only the sphere range is held here; 10000 in either field means no limit was received.
		/// This class has no has_limit_data flag, so test for 10000 directly.
		/// </summary>
		public float rd_lower_limit{
			get{return i_rd_lower_limit;}
			set{i_rd_lower_limit = value;}
		}
		
		/// <summary>
		/// [float] Right球面镜度数值上限.
		/// </summary>
		private float i_rd_upper_limit = 10000;
		public float rd_upper_limit{
			get{return i_rd_upper_limit;}
			set{i_rd_upper_limit = value;}
		}

		/// <summary>
		/// [string[]] 赠品数据.
		/// </summary>
		private string[] i_entityGiftArray;
		/// <summary>
		/// Null until assigned.
		/// </summary>
		public string[] entityGiftArray{
			get{return i_entityGiftArray;}
			set{i_entityGiftArray = value;}
		}
		
		/// <summary>
		/// [List<CommodityEntity_CollocationMonomer>] 搭配单品.
		/// </summary>
		private System.Collections.Generic.List<CommodityEntity_CollocationMonomer> i_collocationMonomer;
		/// <summary>
		/// Null until assigned; check before use.
		/// </summary>
		public System.Collections.Generic.List<CommodityEntity_CollocationMonomer> collocationMonomer{
			get{return i_collocationMonomer;}
			set{i_collocationMonomer = value;}
		}
		
		/// <summary>
		/// [float] 眼镜框价格+搭配单品价格之和(满搭配价格).
		/// </summary>
		private float i_collocationMonomer_packagePrice;
		/// <summary>
		/// Stored value; refresh it when the frame price or the add-on selection changes.
		/// </summary>
		public float collocationMonomer_packagePrice{
			get{return i_collocationMonomer_packagePrice;}
			set{i_collocationMonomer_packagePrice = value;}
		}
		
		/// <summary>
		/// [float] 眼镜框价格+搭配单品价格之和(非会员价原价).
		/// </summary>
		private float i_collocationMonomer_originalPrice;
		public float collocationMonomer_originalPrice{
			get{return i_collocationMonomer_originalPrice;}
			set{i_collocationMonomer_originalPrice = value;}
		}
	}
