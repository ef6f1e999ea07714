using UnityEngine;

/// <summary>
/// entity_衣服搭配单品.
/// </summary>
[System.Serializable]
public class CommodityEntity_CollocationMonomer{

	/// <summary>
	/// Selection flag for this add-on item; it starts false, so a newly built item is not part of
	/// the chosen bundle until something sets it.
	/// </summary>
	private bool m_isSelect = false;
	public bool isSelect{
		get{return m_isSelect;}
		set{m_isSelect = value;}
	}

	/// <summary>
	/// Starts as Entity_None, so an item whose type was never set can be told apart from a real
	/// product type.
	/// </summary>
	private CommodityEntityTypeManager m_collocationMonomerType = CommodityEntityTypeManager.Entity_None;
	public CommodityEntityTypeManager collocationMonomerType{
		get{return m_collocationMonomerType;}
		set{m_collocationMonomerType = value;}
	}

	/// <summary>
	/// [string] 商品ID.
	/// </summary>
	//商品ID
	private string i_product_id = "-1";
	/// <summary>
	/// Defaults to "-1" rather than empty, so an unset ID is a non-empty string and reads as a
	/// sentinel, not as a real product.
	/// </summary>
	public string product_id{
		get{return i_product_id;}
		set{i_product_id = value;}
	}

	/// <summary>
	/// [Array] 颜色/材质 - [1]-Dictionary<string,string>Key:material_id 「int」材质ID,[2] Dictionary<string,string>Key:material_color 「string」颜色.
	/// </summary>
	//颜色Array
	//1-Dictionary<string,string>Key:material_id 「int」材质ID
	//2-Dictionary<string,string>Key:material_color 「string」颜色
	private System.Collections.Generic.List<CollocationMonomerColorManager> c_colorArray = new System.Collections.Generic.List<CollocationMonomerColorManager>();
	/// <summary>
	/// Starts as an empty list rather than null, so a count or a loop over it works before any
	/// colours are loaded.
	/// </summary>
	public System.Collections.Generic.List<CollocationMonomerColorManager> colorArray{
		get{return c_colorArray;}
		set{c_colorArray = value;}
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
	/// A stock of -1 means never set; it is distinct from 0, which is a real out-of-stock count.
	/// </summary>
	public int stock{
		get{return i_stock;}
		set{i_stock = value;}
	}
	
	/// <summary>
	/// [CollocationMonomer_OrderAttribute] 订单绑定属性.
	/// </summary>
	//订单绑定属性
	private CollocationMonomer_OrderAttribute i_collocationMonomer_OrderAttribute;
	public CollocationMonomer_OrderAttribute collocationMonomer_OrderAttribute{
		get{return i_collocationMonomer_OrderAttribute;}
		set{i_collocationMonomer_OrderAttribute = value;}
	}


	//[Parameter]
	/// <summary>
	/// [int] 选择的颜色索引值.
	/// </summary>
	//选择的颜色索引值
	private int i_colorArray_index;
	/// <summary>
	/// Index into colorArray; it starts at 0 and is not range checked here, so with an empty
	/// colorArray it points at no entry.
	/// </summary>
	public int colorArray_index{
		get{return i_colorArray_index;}
		set{i_colorArray_index = value;}
	}

	/// <summary>
	/// [string] 销售价(￥券后)[注-数据为空时则无须展示该价格].
	/// </summary>
	//销售价(￥券后)[注-数据为空时则无须展示该价格]
	private string i_sale_price = "0";
	/// <summary>
	/// Price is kept as text. The default "0" differs from the "-1" promotion default used on the
	/// frame entities, so a check for a missing price must allow for both values.
	/// </summary>
	public string sale_price{
		get{return i_sale_price;}
		set{i_sale_price = value;}
	}

	/// <summary>
	/// [string] 促销价(￥非会员价)[注-数据为空时则无须展示该价格].
	/// </summary>
	//促销价(￥非会员价)[注-数据为空时则无须展示该价格]
	private string i_promotion_sale_price = "0";
	public string promotion_sale_price{
		get{return i_promotion_sale_price;}
		set{i_promotion_sale_price = value;}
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
	/// [string] 缩略图链接.
	/// </summary>
	//缩略图链接
	private string i_thumb_img = string.Empty;
	public string thumb_img{
		get{return i_thumb_img;}
		set{i_thumb_img = value;}
	}


	/// <summary>
	/// Starts true, unlike has_limit_data on the frame entities, which starts false.
	/// </summary>
	private bool o_has_data = true;
	public bool has_data{
		get{return o_has_data;}
		set{o_has_data = value;}
	}

	/// <summary>
	/// [float] Right球面镜度数值下限.
	/// </summary>
	private float i_rd_lower_limit = 10000;
	/// <summary>
	/// All six limits start at 10000, far outside any real reading, so 10000 means no limit was
	/// received. A range check has to test for it first, or every prescription would pass.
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
	/// [string] 是否定制(0:镇店之宝 1:可定制 2:限量版).
	/// </summary>
	private string i_customization = "0";
	/// <summary>
	/// Customisation code kept as a string: "0", "1" or "2"; the default is "0".
	/// </summary>
	public string customization{
		get{return i_customization;}
		set{i_customization = value;}
	}
}
