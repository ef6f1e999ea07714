using System;
using System.Collections.Generic;
using UnityEngine;
//此处特性[System.Serializable]标记可以在检视面板中显示

[Serializable]
public class ResourcesClassificationManager {

    /// <summary>
    /// 墨镜资源
    /// </summary>
    public GlassesDatabaseManager SunglassesDatabase;

    /// <summary>
    /// 近视镜资源
    /// </summary>
    public GlassesDatabaseManager MyopiaglassesDatabase;

    /// <summary>
    /// 功能镜资源
    /// </summary>
    public GlassesDatabaseManager FunctionalglassesDatabase;

    /// <summary>
    /// 透明隐形眼镜数据
    /// </summary>
    public TransparentContactLensesDatabaseManager TransparentContactLensesDatabase;

    /// <summary>
    /// 美瞳数据
    /// </summary>
    public BeautyContactLensesDatabaseManager BeautyContactLensesDatabase;

    /// <summary>
    /// 镜片资源数据
    /// </summary>
    public LensDatabaseManager LensDatabase;

    /// <summary>
    /// 护理产品数据
    /// </summary>
    public NursingSuppliesDatabaseManager NursingSuppliesDatabase;
}

/// <summary>
/// 配镜属性分类的Item数据结构
/// </summary>
[Serializable]
public class ClassificationKeyandValue {
    /// <summary>
    /// Title和InputField Placeholder Text的内容使用到的多语言key
    /// </summary>
    public string key;

    /// <summary>
    /// Dropdown下拉列表选项，需要的多语言对应的Value
    /// </summary>
    public string value;
}

/// <summary>
/// Unity serializes this class because of the attribute above it, so its lists show in the
/// inspector and keep their values in the scene or asset. The same shape serves sunglasses, myopia
/// frames and functional glasses; each list holds key/value pairs where the key feeds titles and
/// placeholders and the value feeds dropdown options. Renaming a field drops the data already saved
/// under the old name, so keep field names stable once content exists.
/// </summary>
[Serializable]
/// <summary>
/// 墨镜、近视镜 分类的数据结构
/// </summary>
public class GlassesDatabaseManager {

    /// <summary>
    /// 眼镜品牌
    /// </summary>
    public List<ClassificationKeyandValue> brand_glass_info;

    /// <summary>
    /// 镜架类型
    /// </summary>
    public List<ClassificationKeyandValue> frame_types;

    /// <summary>
    /// 镜架材质
    /// </summary>
    public List<ClassificationKeyandValue> frame_mat;

    /// <summary>
    /// 镜架样式 专属推荐
    /// </summary>
    public List<ClassificationKeyandValue> frame_style;

    /// <summary>
    /// 功能镜片
    /// </summary>
    public List<ClassificationKeyandValue> function_type_glass_info;

    /// <summary>
    /// 镜片价格区间
    /// </summary>
    public List<ClassificationKeyandValue> priceArray;
}

/// <summary>
/// 透明隐形眼镜 分类的数据结构
/// </summary>
[Serializable]
public class TransparentContactLensesDatabaseManager {

    /// <summary>
    /// 品牌
    /// </summary>
    public List<ClassificationKeyandValue> brand_transparent_info;

    /// <summary>
    /// 抛期
    /// </summary>
    public List<ClassificationKeyandValue> period_transparent_info;

    /// <summary>
    /// 功能
    /// </summary>
    public List<ClassificationKeyandValue> function_transparent_info;

    /// <summary>
    /// 材质
    /// </summary>
    public List<ClassificationKeyandValue> mat_transparent_info;

    /// <summary>
    /// 价格
    /// </summary>
    public List<ClassificationKeyandValue> priceArray;

    /// <summary>
    /// 含水率
    /// </summary>
    public List<ClassificationKeyandValue> water_percent;

    /// <summary>
    /// 直径
    /// </summary>
    public List<ClassificationKeyandValue> diameter;

    /// <summary>
    /// 基弧
    /// </summary>
    public List<ClassificationKeyandValue> base_curve;
}

/// <summary>
/// 美瞳 分类的数据结构
/// </summary>
[Serializable]
public class BeautyContactLensesDatabaseManager {

    /// <summary>
    /// 品牌
    /// </summary>
    public List<ClassificationKeyandValue> brand_beauty_info;

    /// <summary>
    /// 颜色
    /// </summary>
    public List<ClassificationKeyandValue> color_beauty_info;

    /// <summary>
    /// 保湿/抛期/款式
    /// </summary>
    public List<ClassificationKeyandValue> period_beauty_info;

    /// <summary>
    /// 功能
    /// </summary>
    public List<ClassificationKeyandValue> function_beauty_info;

    /// <summary>
    /// 材质
    /// </summary>
    public List<ClassificationKeyandValue> mat_beauty_info;

    /// <summary>
    /// 价格
    /// </summary>
    public List<ClassificationKeyandValue> priceArray;

    /// <summary>
    /// 含水率
    /// </summary>
    public List<ClassificationKeyandValue> water_percent;

    /// <summary>
    /// 直径
    /// </summary>
    public List<ClassificationKeyandValue> diameter;

    /// <summary>
    /// 基弧
    /// </summary>
    public List<ClassificationKeyandValue> base_curve;
}

/// <summary>
/// 镜片资源 分类的数据结构
/// </summary>
[Serializable]
public class LensDatabaseManager {

    /// <summary>
    /// 品牌
    /// </summary>
    public List<ClassificationKeyandValue> brand_lens_info;

    /// <summary>
    /// 类型
    /// </summary>
    public List<ClassificationKeyandValue> type_lens_info;

    /// <summary>
    /// 材质
    /// </summary>
    public List<ClassificationKeyandValue> mat_lens_info;

    /// <summary>
    /// 折射率
    /// </summary>
    public List<ClassificationKeyandValue> refractive_lens_info;

    /// <summary>
    /// 价格
    /// </summary>
    public List<ClassificationKeyandValue> priceArray;
}

/// <summary>
/// 护理产品 分类的数据结构
/// </summary>
[Serializable]
public class NursingSuppliesDatabaseManager {

    /// <summary>
    /// 品牌
    /// </summary>
    public List<ClassificationKeyandValue> brand_nursing_supplies_info;

    /// <summary>
    /// 类型
    /// </summary>
    public List<ClassificationKeyandValue> type_nursing_supplies_info;

    /// <summary>
    /// 价格
    /// </summary>
    public List<ClassificationKeyandValue> priceArray;
}
