using UnityEngine;

/// <summary>
/// 商品实体　―　太阳镜.
/// </summary>
[System.Serializable]
public class CommodityEntity_Sunglasses : ICommodityEntity
	{
		//[Parameter]
		/// <summary>
		/// [int] 商品实体：位置索引.
		/// </summary>
		//商品实体：位置索引
		private int i_entity_index = -1;
		/// <summary>
		/// -1 means the entity has not been given a position yet; real indexes start at 0.
		/// </summary>
		public int entity_index{
			get{return i_entity_index;}
			set{i_entity_index = value;}
		}

		/// <summary>
		/// [CommodityEntityTypeManager] 商品类型.
		/// </summary>
		public CommodityEntityTypeManager commodityEntityType{
			// Fixed by the class and has no setter, so the type cannot drift from the concrete
			// class.
			get{return CommodityEntityTypeManager.Entity_Sunglasses;}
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
		/// <summary>
		/// "-1" marks an unset ID.
		/// </summary>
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
		/// Defaults to "-1", while sale_price defaults to "0"; the two defaults mark the unset
		/// state differently.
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
		/// -1 means stock unknown; 0 means sold out.
		/// </summary>
		public int stock{
			get{return i_stock;}
			set{i_stock = value;}
		}
		
		/// <summary>
		/// [ModelInfoManager] 模型信息.
		/// </summary>
		//模型信息
		private ModelInfoManager i_modelInfoManager = new ModelInfoManager();
		public ModelInfoManager modelInfoManager{
			get{return i_modelInfoManager;}
			set{i_modelInfoManager = value;}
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
		/// [bool] 是否获取到最小验配限制数据.
		/// </summary>
		private bool i_has_limit_data = false;
		/// <summary>
		/// Stays false until limit data is loaded. While false, the limit fields still hold 10000
		/// and must not be read as real bounds.
		/// </summary>
		public bool has_limit_data{
			get{return i_has_limit_data;}
			set{i_has_limit_data = value;}
		}

		/// <summary>
		/// [float] Right球面镜度数值下限.
		/// </summary>
		private float i_rd_lower_limit = 10000;
		/// <summary>
		/// 10000 in any limit field means no value was received; this holds for all six fields that
		/// follow.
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
		/// [float] Right散光度数值下限.
		/// </summary>
		private float i_as_lower_limit = 10000;
		public float as_lower_limit{
			get{return i_as_lower_limit;}
			set{i_as_lower_limit = value;}
		}

		/// <summary>
		/// [float] Right散光度数值上限.
		/// </summary>
		private float i_as_upper_limit = 10000;
		public float as_upper_limit{
			get{return i_as_upper_limit;}
			set{i_as_upper_limit = value;}
		}

		/// <summary>
		/// [float] Right轴位度数值下限.
		/// </summary>
		private float i_axial_lower_limit = 10000;
		public float axial_lower_limit{
			get{return i_axial_lower_limit;}
			set{i_axial_lower_limit = value;}
		}
		
		/// <summary>
		/// [float] Right轴位度数值上限.
		/// </summary>
		private float i_axial_upper_limit = 10000;
		public float axial_upper_limit{
			get{return i_axial_upper_limit;}
			set{i_axial_upper_limit = value;}
		}

		/// <summary>
		/// A frame size of -1 means unset. Real sizes are positive, so test for a value above 0
		/// before showing or comparing one.
		/// </summary>
		private float i_eye_size = -1;
		public float eye_size{
			get{return i_eye_size;}
			set{i_eye_size = value;}
		}

		private float i_bridge_size = -1;
		public float bridge_size{
			get{return i_bridge_size;}
			set{i_bridge_size = value;}
		}

		private float i_temple_size = -1;
		public float temple_size{
			get{return i_temple_size;}
			set{i_temple_size = value;}
		}

		/// <summary>
		/// [string[]] 赠品数据.
		/// </summary>
		private string[] i_entityGiftArray;
		/// <summary>
		/// No initialiser, so this is null until assigned; null and an empty array both mean no
		/// gifts.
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
		/// Null until assigned, unlike colorArray in the add-on item class; check for null before
		/// looping.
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
		/// Stored, not computed here, so it has to be reassigned whenever the frame price or the
		/// selected add-ons change.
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
