/*
 * Holds the shared enums the kiosk uses to name product categories and their database filter
 * columns. Others name screen and try-on modes, load and buy states, machine status messages and
 * keyboard shift state, and there is also a language-update callback. Several enums give their
 * members explicit numbers, either in blocks of ten per category or starting at 1. So the integer
 * stored or compared for a member is part of the contract, and renumbering changes its meaning.
 */
#region Classification enum
/// <summary>
/// Members run 0 to 7 with None last, so a zero-initialised field reads as GlassesType0, not None.
/// </summary>
public enum ClassificationTypeManager
{
    GlassesType0,
    GlassesType1,
    GlassesType2,
    TransparentContactLenses,
    BeautyContactLenses,
    Lens,
    NursingSupplies,
    None,
    EyeglassFrameType = GlassesType0,
};

/// <summary>
/// Values are grouped by tens per category: 11–15 glasses, 21–27 transparent lenses, 31–38 beauty
/// lenses, 41–44 lens and 51–52 nursing supplies. Database_price = 1 is shared by all of them.
/// </summary>
public enum ClassificationItemManager
{
    None = 0,

    Database_price = 1,  //up: level 0    down: all


    GlassesDatabase_brand_glass_info = 11,
    GlassesDatabase_frame_types = 12,
    GlassesDatabase_frame_mat = 13,
    GlassesDatabase_frame_style = 14,
    GlassesDatabase_function_type_glass_info = 15, //up：level 1   down: all




    TransparentContactLensesDatabase_brand_transparent_info = 21,
    TransparentContactLensesDatabase_period_transparent_info = 22,
    TransparentContactLensesDatabase_function_transparent_info = 23,
    TransparentContactLensesDatabase_mat_transparent_info = 24,
    TransparentContactLensesDatabase_water_percent = 25,
    TransparentContactLensesDatabase_diameter = 26,
    TransparentContactLensesDatabase_base_curve = 27,    //up: level 1  down: none



    BeautyContactLensesDatabase_brand_beauty_info = 31,
    BeautyContactLensesDatabase_color_beauty_info = 32,
    BeautyContactLensesDatabase_period_beauty_info = 33,
    BeautyContactLensesDatabase_function_beauty_info = 34,
    BeautyContactLensesDatabase_mat_beauty_info = 35,
    BeautyContactLensesDatabase_water_percent = 36,
    BeautyContactLensesDatabase_diameter = 37,
    BeautyContactLensesDatabase_base_curve = 38,  //up: level 1   down: none


    LensDatabase_brand_lens_info = 41,
    LensDatabase_type_lens_info = 42,
    LensDatabase_mat_lens_info = 43,
    LensDatabase_refractive_lens_info = 44, //up: level 1   down: none


    NursingSuppliesDatabase_brand_nusing_supplies_info = 51,
    NursingSuppliesDatabase_type_nursing_supplies_info = 52, //up：level 1   down：可以为空
};

/// <summary>
/// Uses the same tens-per-group layout, with each group ending in its price entry. Sunglasses take
/// 1–6, myopic glasses 11–17, and so on up to nursing at 61–63, so Lens_price = 55 sits in the
/// fifties lens block.
/// </summary>
public enum ClassificationFilterIDManager
{
    None = 0,

    Sunglass_brand_id = 1,
    Sunglass_gender_id = 2,
    Sunglass_type_id = 3,
    Sunglass_mat_id = 4,
    Sunglass_face_id = 5,
    Sunglass_price = 6,

    Myopicglasses_brand_id = 11,
    Myopicglasses_gender_id = 12,
    Myopicglasses_style_id = 13,
    Myopicglasses_type_id = 14,
    Myopicglasses_mat_id = 15,
    Myopicglasses_face_id = 16,
    Myopicglasses_price = 17,

    Functionglasses_func_type_id = 21,
    Functionglasses_face_id = 22,
    Functionglasses_price = 23,

    Transparentglasses_brand_id = 31,
    Transparentglasses_water = 32,
    Transparentglasses_period_id = 33,
    Transparentglasses_func_id = 34,
    Transparentglasses_mat_id = 35,
    Transparentglasses_diameter = 36,
    Transparentglasses_curve = 37,
    Transparentglasses_price = 38,

    Beautyglasses_brand_id = 41,
    Beautyglasses_color_id = 42,
    Beautyglasses_water = 43,
    Beautyglasses_period_id = 44,
    Beautyglasses_func_id = 45,
    Beautyglasses_mat_id = 46,
    Beautyglasses_diameter = 47,
    Beautyglasses_curve = 48,
    Beautyglasses_price = 49,

    Lens_brand_id = 51,
    Lens_coated_id = 52,
    Lens_refractive_id = 53,
    Lens_mat_id = 54,
    Lens_price = 55,

    Nursing_brand_id = 61,
    Nursing_type_id = 62,
    Nursing_price = 63,

};
#endregion
public enum MainStateStep
{
    InLogin,
    InMain,
};

/// <summary>
/// Starts at 1, as do ScreenName and the filter type, dropdown, comment, order and buy enums, so a
/// default of 0 matches no named member in any of them.
/// </summary>
public enum MainStyleType
{
    Main_style_false = 1,
    Main_style_true = 2,
};

public enum ScreenName
{
    Main = 1,
    Exhibition = 2,
};

/// <summary>
/// Filter_Sunglasses = 1 through Filter_Nursing = 7 follow the entity enum's order shifted up by
/// one: Filter_Lens is 6 while Entity_Lens is 5.
/// </summary>
public enum CommodityFilterTypeMananger  { Filter_Sunglasses = 1, Filter_Myopiaglasses, Filter_Functionalglasses, Filter_Transparentglasses, Filter_Beautyglasses, Filter_Lens, Filter_Nursing, Filter_Temp };

/// <summary>
/// Zero, and so the default, is Load_start.
/// </summary>
public enum CommodityFilterStateMananger { Load_start, Load_true, Load_false, Load_error };


public enum CommodityEntityTypeManager { Entity_Sunglasses, Entity_Myopiaglasses, Entity_Functionalglasses,
                                         Entity_Transparentglasses, Entity_Beautyglasses, Entity_Lens, Entity_Nursing, Entity_None,
                                         Entity_Frame = Entity_Sunglasses};


#region Try type enum
public enum TryTypeManager { OneTry, MoreTry, Try2D, Try3D, SingleTry = OneTry };

/// <summary>
/// 模特套件预览激活状态管理
/// </summary>
public enum ModeltoActiveStateManager
{
    TryModel_1_Active,  //无模特状态
    TryModel_2_Active,  //模特A状态
    TryModel_3_Active,  //模特B状态
    TryModel_4_Active,  //模特C状态
}
#endregion

#region 系统类型   MTX or ONE_MACHIE or TRASIER
public enum SystemTypeManager { MTX, ONE_MACHINE, TARSIER_A, TARSIER_B, Lorvabex = MTX };

/// <summary>
/// 主要用在：主界面(isshowed_如果是Ture进入游戏平台主界面，如果是False进入到调框机主界面)
/// 主界面用到：CommodityEntity.cs , CommodityDetailplugin.cs
/// 调框机主界面用到：CommodityItem.cs  主要在：CommodityDetailplugin.cs中用到StopCoroutine(comItem); 来判断进入到哪一个主界面
/// </summary>
public enum CommodityEntityForSystemTypeManager { LEGACY, TARSIER_TRUE, TARSIER_FALSE, NONE };

#endregion

public enum UpdateMaterialIndexManager { addIndex, delIndex };
public enum UpdateMaterialMoveAreaManager { None, MoveLeft, MoveRight, MoveUpper, MoveLower};

/// <summary>
/// None = 1, then Degrees = 2 up to PMS = 16, each member one above the last.
/// </summary>
public enum DropdownValueManager { None = 1, Degrees, Astigmatism, Axial, PD, FaceWidth, GlassesLegsLength, NasalSpacing, MPD, MPV, PV, CV,  CC, NL, Strabismus, PMS };
public enum CommentCurrentStateManager { CommentAll = 1, CommentGood, CommentPoor, CommentImg };

public enum OrderTypeEnum { OrderCloneType1 = 1, OrderCloneType2, OrderCloneType3 };


/// <summary>
/// Ordered by completeness with explicit values, so LoadError = 0 is also what an unset field
/// holds.
/// </summary>
public enum ModelLoadedStateManager
{
    LoadError = 0,

    LoadNull = 1,

    LoadIncomplete = 2,

    LoadOK = 3
};

public enum DetatilColorTypeManager
{
    None = 0,

    ColorPreviewItem = 1,

    ColorItem = 2
};

/// <summary>
/// A serialized field stores these explicit numbers, so reordering or renumbering the members
/// changes the meaning of values already saved.
/// </summary>
[System.Serializable]
public enum BuyTypeManager
{
    MustNot = 1,    // 表示禁止购买

    Customized = 2, // 定制

    Purchase = 3,   // 自由购买

    StockNo = 4     // 表示无货
};

public enum TrackStatus
{
    Off,
    Ok,
    Recovering,
    Init
}

/// <summary>
/// 二维码模版类型
/// </summary>
public enum QrcodeTemplateTypeMananger
{
    WECHAT_PAD_BOTH = 0,
    WECHAT_ORDER = 1,
    SCANCODE_PAYMENT = 2,
}

/// <summary>
/// Status members come in pairs, normal before error and exist before no-exist. None is last, so
/// the default value is canReceiveMessage.
/// </summary>
public enum ReceiveMessType
{
    canReceiveMessage,
    outGoodsPlaneStatusNormal,
    outGoodsPlaneStatusError,
    electricMachineExist,
    electricMachineNoExist,
    electricMachineRunStatusNormal,
    electricMachineRunStatusError,
    outGoods,
    notOutGoods,
    none, };

namespace LanguageCoreU
{
    /// <summary>
    /// A parameterless callback, so a handler gets no data about what changed.
    /// </summary>
    public delegate void LanguageUpdate();
}

/// <summary>
/// Off is first, so a fresh field starts with neither shift nor caps lock set.
/// </summary>
public enum ShiftState
{
    Off,
    Shift,
    CapsLock
}
