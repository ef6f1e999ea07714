using System.Collections.Generic;

namespace DelegateController
{
    /// <summary>
    /// 根据 TryType 切换 ActiveObject.
    /// 1: TryFor1
    /// 2: TryFor2D
    /// 3: TryForQuariVik
    /// 4: TryForContrast
    /// </summary>
    /// <param name="TryType">Try type.</param>
    /// <param name="IsTryForQuarivik">If set to <c>true</c> is try for quarivik.</param>
    public delegate void DoUpdateTryType(TryTypeManager TryType, bool IsTryForQuarivik);

    /// <summary>
    /// 清除对比试戴产品显示框子控件MaterialItemPanel中，此分类的所有商品.
    /// </summary>
    /// <param name="Type">Type.</param>
    public delegate void DoDelCommodityItemComponent(ClassificationTypeManager Type);

    /// <summary>
    /// 更新对比试戴商品哪个型号选中的状态.
    /// </summary>
    /// <param name="type">Type.</param>
    /// <param name="str">String.</param>
    public delegate void DoContrastToOneTryCilck(ClassificationTypeManager type, string str);

    /// <summary>
    /// 二维码图片展示，下载来自服务器的图片.
    /// </summary>
    public delegate void DoDownload2DImageOfTryForQuarivik();

    /// <summary>
    /// 二维码图片展示，从模型箱拿回来之后，取消掉展示的图片.
    /// </summary>
    public delegate void DoRemove2DImageOfTryForQuarivik();

    /// <summary>
    /// 试戴3.0，设置二维码单击事件   默认动态图片; false：静态图片.
    /// </summary>
    /// <param name="isDo">If set to <c>true</c> is do.</param>
    /// <param name="isDoCheck">If set to <c>true</c> is do check.</param>
    public delegate void DoTryFor2D(bool isDo, bool isDoCheck);

    /// <summary>
    /// 一键试戴3.0，设置二维码单击事件   默认动态图片; false：静态图片.
    /// </summary>
    /// <param name="isDo">If set to <c>true</c> is do.</param>
    /// <param name="isDoCheck">If set to <c>true</c> is do check.</param>
    public delegate void DoTryForQuarivik(bool isDo, bool isDoCheck);

    /// <summary>
    /// 对比试戴3.0，设置二维码单击事件   默认动态图片; false：静态图片.
    /// </summary>
    /// <param name="isDo">If set to <c>true</c> is do.</param>
    /// <param name="isDoCheck">If set to <c>true</c> is do check.</param>
    public delegate void DoTryForContrast(bool isDo, bool isDoCheck);

    /// <summary>
    /// 隐形试戴3.0，选择框架之后，触发改变隐形眼镜左右角度的Toggle在其中单选择一个选项.
    /// </summary>
    /// <param name="index_id">Index identifier.</param>
    public delegate void DoSelectGwithLenToggleTrigger(int index_id);

    /// <summary>
    /// 删除商品栏里在(EntityItem)上挂载的EntityManager类.
    /// </summary>
    /// <param name="targetID">Target identifier.</param>
    public delegate void DoDestroyObject(int targetID);

    /// <summary>
    /// made for clear animation.
    /// </summary>
    /// <param name="classification_type">Classification type.</param>
    public delegate void DoUpdateTempClassificationItem(ClassificationTypeManager classification_type);

    /// <summary>
    /// 当选择“分类”时，直接搜索出来的商品数量一定为0,然后告知filter装填结果.
    /// </summary>
    public delegate void DoUpdateClassificationItem();

    /// <summary>
    /// 在项目中，我们需要根据选择的表类型(分类)，然后从数据库中取得对应的数据，当取得数据之后，我们就需要告知项目那边，我准备完毕，随时可以决定要不要进行下一步操作.
    /// </summary>
    /// <param name="IsLoadtoTrue">If set to <c>true</c> is load.</param>
    public delegate void DoClassificationItemIsLoadtoTrue(bool IsLoadtoTrue);

    /// <summary>
    /// 单击筛选栏CategoryTitle/FilterLabel 的每个筛选项商品，同时更新MainStateControl.s_commodity_category_array和QueryPanel显示.
    /// </summary>
    /// <param name="itemList">Itemlist.</param>
    public delegate void DoCilckCommodityItemDelegate(List<string[]> itemList);

    /// <summary>
    /// 更新classification类型.
    /// </summary>
    public delegate void DoUpdateClassificationType(ClassificationTypeManager Type);
}
