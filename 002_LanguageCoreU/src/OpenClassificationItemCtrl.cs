/*
 * Fills a parent UI object with one cloned prefab per key/value entry, taken from a category list
 * held by MainManager's classification manager. Two enum fields, usually set in the Inspector,
 * choose the list: ClassificationType picks one of seven databases (three kinds of glasses, two
 * kinds of contact lenses, lenses and nursing supplies), and ClassificationItem picks a field
 * inside that database. InstantiateItem resolves the pair to a list, and InstantiateVoid builds
 * the items, showing each entry's value as text and storing its key on the clone. IsLoadtoTrue is
 * cleared in Awake and set after a list is built. It is also overwritten by an EventController
 * broadcast, which is subscribed in Start and unsubscribed in OnDestroy.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class OpenClassificationItemCtrl : MonoBehaviour
{
    /// <summary>
    /// Written from two places: InstantiateVoid sets it to true after building items, and the
    /// EventController handler copies in whatever boolean is broadcast. The value therefore
    /// reflects whichever of the two ran last.
    /// </summary>
    public bool IsLoadtoTrue;
    /// <summary> 选择项目 </summary>
    public ClassificationItemManager ClassificationItem;
    /// <summary> 类型 </summary>
    public ClassificationTypeManager ClassificationType = ClassificationTypeManager.None;
    /// <summary>
    /// Cloned once per list entry. Its first Text component (searched on the clone and its
    /// children) receives the entry's value, and a ClassificationItemComponent, if present,
    /// receives the key. A DestroyController is added to the clone if the prefab lacks one.
    /// </summary>
    public GameObject prefabObject;

    #region Awake - 初始化
    private void Awake()
    {
        // Awake runs before Start, so the flag is already false when the event subscription
        // begins. This holds even if the field was saved as true in the scene or prefab.
        IsLoadtoTrue = false;
    }
    #endregion

    #region Start - 方法侦听
    /// <summary>
    /// Subscribing here means broadcasts raised before this component's first Start are not
    /// received. EventController.Instance must already exist when Start runs.
    /// </summary>
    private void Start()
    {
        //加载完成是否为true（生成选项）
        EventController.Instance.doClassificationItemIsLoadtoTrue += new DelegateController.DoClassificationItemIsLoadtoTrue(doClassificationItemIsLoadtoTrue);
    }
    #endregion

    #region OnDestroy - 相当于"析构函数"
    private void OnDestroy()
    {
        // A new delegate built from the same instance method compares equal to the one added in
        // Start, so this removes that subscription. Without the removal, the event would keep a
        // reference to the destroyed component and keep calling its handler.
        EventController.Instance.doClassificationItemIsLoadtoTrue -= new DelegateController.DoClassificationItemIsLoadtoTrue(doClassificationItemIsLoadtoTrue);
    }
    #endregion

    #region doClassificationItemIsLoadtoTrue - 是否为True
    /// <summary>
    /// Copies the broadcast value as is. A broadcast of false can therefore clear a flag that
    /// InstantiateVoid set after building items.
    /// </summary>
    private void doClassificationItemIsLoadtoTrue(bool setBool)
    {
        IsLoadtoTrue = setBool;
    }
    #endregion

    #region InstantiateItem - 实例化物体
    /// <summary>
    /// Appends new items under addParent and never removes existing children. Calling it twice for
    /// the same list leaves two sets of items, so callers must clear old items first if they want a
    /// fresh list. If the manager, the chosen database or the chosen list is null, it returns
    /// without creating anything and without touching IsLoadtoTrue.
    /// </summary>
    public void InstantiateItem(GameObject addParent)
    {
        // Guards against the manager not being loaded yet. Every branch below reads through
        // MainManager.Instance.ClassificationMananger.
        if (MainManager.Instance.ClassificationMananger == null)
        {
            return;
        }
        // The outer switch picks the database and the inner switch picks the field. A pair that
        // does not belong together builds nothing. For example, ClassificationType Lens with
        // ClassificationItem GlassesDatabase_frame_types reaches the inner default. None and any
        // other unlisted type reach the outer default.
        switch (ClassificationType)
        {
            case ClassificationTypeManager.GlassesType0:

                // A database that is not loaded yet silently produces no items.
                if (MainManager.Instance.ClassificationMananger.MyopiaglassesDatabase != null)
                {

                    switch (ClassificationItem)
                    {
                        // Database_price is the only item value accepted by all seven database
                        // types, and each type reads its own priceArray.
                        case ClassificationItemManager.Database_price:
                            List<ClassificationKeyandValue> priceList = MainManager.Instance.ClassificationMananger.MyopiaglassesDatabase.priceArray;

                            InstantiateVoid(priceList, addParent);
                            break;
                        case ClassificationItemManager.GlassesDatabase_brand_glass_info:
                            List<ClassificationKeyandValue> datalist = MainManager.Instance.ClassificationMananger.MyopiaglassesDatabase.brand_glass_info;

                            InstantiateVoid(datalist, addParent);
                            break;
                        case ClassificationItemManager.GlassesDatabase_frame_types:
                            List<ClassificationKeyandValue> frame_typeslist = MainManager.Instance.ClassificationMananger.MyopiaglassesDatabase.frame_types;

                            InstantiateVoid(frame_typeslist, addParent);
                            break;
                        case ClassificationItemManager.GlassesDatabase_frame_mat:
                            List<ClassificationKeyandValue> frame_matlist = MainManager.Instance.ClassificationMananger.MyopiaglassesDatabase.frame_mat;

                            InstantiateVoid(frame_matlist, addParent);
                            break;
                        case ClassificationItemManager.GlassesDatabase_frame_style:
                            List<ClassificationKeyandValue> frame_stylelist = MainManager.Instance.ClassificationMananger.MyopiaglassesDatabase.frame_style;

                            InstantiateVoid(frame_stylelist, addParent);
                            break;
                        case ClassificationItemManager.GlassesDatabase_function_type_glass_info:
                            List<ClassificationKeyandValue> function_type_glass_infolist = MainManager.Instance.ClassificationMananger.MyopiaglassesDatabase.function_type_glass_info;

                            InstantiateVoid(function_type_glass_infolist, addParent);
                            break;
                        default:
                            break;
                    }
                }
                break;
            // Same six fields as GlassesType0, read from SunglassesDatabase instead.
            case ClassificationTypeManager.GlassesType1:

                if (MainManager.Instance.ClassificationMananger.SunglassesDatabase != null)
                {

                    switch (ClassificationItem)
                    {
                        case ClassificationItemManager.Database_price:
                            List<ClassificationKeyandValue> priceList = MainManager.Instance.ClassificationMananger.SunglassesDatabase.priceArray;

                            InstantiateVoid(priceList, addParent);
                            break;
                        case ClassificationItemManager.GlassesDatabase_brand_glass_info:
                            List<ClassificationKeyandValue> datalist = MainManager.Instance.ClassificationMananger.SunglassesDatabase.brand_glass_info;

                            InstantiateVoid(datalist, addParent);
                            break;
                        case ClassificationItemManager.GlassesDatabase_frame_types:
                            List<ClassificationKeyandValue> frame_typeslist = MainManager.Instance.ClassificationMananger.SunglassesDatabase.frame_types;

                            InstantiateVoid(frame_typeslist, addParent);
                            break;
                        case ClassificationItemManager.GlassesDatabase_frame_mat:
                            List<ClassificationKeyandValue> frame_matlist = MainManager.Instance.ClassificationMananger.SunglassesDatabase.frame_mat;

                            InstantiateVoid(frame_matlist, addParent);
                            break;
                        case ClassificationItemManager.GlassesDatabase_frame_style:
                            List<ClassificationKeyandValue> frame_stylelist = MainManager.Instance.ClassificationMananger.SunglassesDatabase.frame_style;

                            InstantiateVoid(frame_stylelist, addParent);
                            break;
                        case ClassificationItemManager.GlassesDatabase_function_type_glass_info:
                            List<ClassificationKeyandValue> function_type_glass_infolist = MainManager.Instance.ClassificationMananger.SunglassesDatabase.function_type_glass_info;

                            InstantiateVoid(function_type_glass_infolist, addParent);
                            break;
                        default:
                            break;
                    }
                }
                break;
            // Same six fields again, read from FunctionalglassesDatabase.
            case ClassificationTypeManager.GlassesType2:

                if (MainManager.Instance.ClassificationMananger.FunctionalglassesDatabase != null)
                {

                    switch (ClassificationItem)
                    {
                        case ClassificationItemManager.Database_price:
                            List<ClassificationKeyandValue> priceList = MainManager.Instance.ClassificationMananger.FunctionalglassesDatabase.priceArray;

                            InstantiateVoid(priceList, addParent);
                            break;
                        case ClassificationItemManager.GlassesDatabase_brand_glass_info:
                            List<ClassificationKeyandValue> datalist = MainManager.Instance.ClassificationMananger.FunctionalglassesDatabase.brand_glass_info;

                            InstantiateVoid(datalist, addParent);
                            break;
                        case ClassificationItemManager.GlassesDatabase_frame_types:
                            List<ClassificationKeyandValue> frame_typeslist = MainManager.Instance.ClassificationMananger.FunctionalglassesDatabase.frame_types;

                            InstantiateVoid(frame_typeslist, addParent);
                            break;
                        case ClassificationItemManager.GlassesDatabase_frame_mat:
                            List<ClassificationKeyandValue> frame_matlist = MainManager.Instance.ClassificationMananger.FunctionalglassesDatabase.frame_mat;

                            InstantiateVoid(frame_matlist, addParent);
                            break;
                        case ClassificationItemManager.GlassesDatabase_frame_style:
                            List<ClassificationKeyandValue> frame_stylelist = MainManager.Instance.ClassificationMananger.FunctionalglassesDatabase.frame_style;

                            InstantiateVoid(frame_stylelist, addParent);
                            break;
                        case ClassificationItemManager.GlassesDatabase_function_type_glass_info:
                            List<ClassificationKeyandValue> function_type_glass_infolist = MainManager.Instance.ClassificationMananger.FunctionalglassesDatabase.function_type_glass_info;

                            InstantiateVoid(function_type_glass_infolist, addParent);
                            break;
                        default:
                            break;
                    }
                }
                break;
            // Contact lens databases use their own item values, so the glasses field values fall
            // to the inner default here. This branch accepts price plus seven fields: brand,
            // period, function, material, water percent, diameter and base curve.
            case ClassificationTypeManager.TransparentContactLenses:
                if (MainManager.Instance.ClassificationMananger.TransparentContactLensesDatabase != null)
                {

                    switch (ClassificationItem)
                    {
                        case ClassificationItemManager.Database_price:
                            List<ClassificationKeyandValue> priceList = MainManager.Instance.ClassificationMananger.TransparentContactLensesDatabase.priceArray;

                            InstantiateVoid(priceList, addParent);
                            break;
                        case ClassificationItemManager.TransparentContactLensesDatabase_brand_transparent_info:
                            List<ClassificationKeyandValue> datalist = MainManager.Instance.ClassificationMananger.TransparentContactLensesDatabase.brand_transparent_info;

                            InstantiateVoid(datalist, addParent);
                            break;
                        case ClassificationItemManager.TransparentContactLensesDatabase_period_transparent_info:
                            List<ClassificationKeyandValue> period_transparent_infolist = MainManager.Instance.ClassificationMananger.TransparentContactLensesDatabase.period_transparent_info;

                            InstantiateVoid(period_transparent_infolist, addParent);
                            break;
                        case ClassificationItemManager.TransparentContactLensesDatabase_function_transparent_info:
                            List<ClassificationKeyandValue> function_transparent_infolist = MainManager.Instance.ClassificationMananger.TransparentContactLensesDatabase.function_transparent_info;

                            InstantiateVoid(function_transparent_infolist, addParent);
                            break;
                        case ClassificationItemManager.TransparentContactLensesDatabase_mat_transparent_info:
                            List<ClassificationKeyandValue> mat_transparent_infolist = MainManager.Instance.ClassificationMananger.TransparentContactLensesDatabase.mat_transparent_info;

                            InstantiateVoid(mat_transparent_infolist, addParent);
                            break;
                        case ClassificationItemManager.TransparentContactLensesDatabase_water_percent:
                            List<ClassificationKeyandValue> water_percentlist = MainManager.Instance.ClassificationMananger.TransparentContactLensesDatabase.water_percent;

                            InstantiateVoid(water_percentlist, addParent);
                            break;
                        case ClassificationItemManager.TransparentContactLensesDatabase_diameter:
                            List<ClassificationKeyandValue> diameterlist = MainManager.Instance.ClassificationMananger.TransparentContactLensesDatabase.diameter;

                            InstantiateVoid(diameterlist, addParent);
                            break;
                        case ClassificationItemManager.TransparentContactLensesDatabase_base_curve:
                            List<ClassificationKeyandValue> base_curvelist = MainManager.Instance.ClassificationMananger.TransparentContactLensesDatabase.base_curve;

                            InstantiateVoid(base_curvelist, addParent);
                            break;
                        default:
                            break;
                    }
                }
                break;
            // Same layout as the transparent lens branch plus a color list, giving nine accepted
            // item values including price.
            case ClassificationTypeManager.BeautyContactLenses:
                if (MainManager.Instance.ClassificationMananger.BeautyContactLensesDatabase != null)
                {

                    switch (ClassificationItem)
                    {
                        case ClassificationItemManager.Database_price:
                            List<ClassificationKeyandValue> priceList = MainManager.Instance.ClassificationMananger.BeautyContactLensesDatabase.priceArray;

                            InstantiateVoid(priceList, addParent);
                            break;
                        case ClassificationItemManager.BeautyContactLensesDatabase_brand_beauty_info:
                            List<ClassificationKeyandValue> datalist = MainManager.Instance.ClassificationMananger.BeautyContactLensesDatabase.brand_beauty_info;

                            InstantiateVoid(datalist, addParent);
                            break;
                        case ClassificationItemManager.BeautyContactLensesDatabase_color_beauty_info:
                            List<ClassificationKeyandValue> color_beauty_infolist = MainManager.Instance.ClassificationMananger.BeautyContactLensesDatabase.color_beauty_info;

                            InstantiateVoid(color_beauty_infolist, addParent);
                            break;
                        case ClassificationItemManager.BeautyContactLensesDatabase_period_beauty_info:
                            List<ClassificationKeyandValue> period_beauty_infolist = MainManager.Instance.ClassificationMananger.BeautyContactLensesDatabase.period_beauty_info;

                            InstantiateVoid(period_beauty_infolist, addParent);
                            break;
                        case ClassificationItemManager.BeautyContactLensesDatabase_function_beauty_info:
                            List<ClassificationKeyandValue> function_beauty_infolist = MainManager.Instance.ClassificationMananger.BeautyContactLensesDatabase.function_beauty_info;

                            InstantiateVoid(function_beauty_infolist, addParent);
                            break;
                        case ClassificationItemManager.BeautyContactLensesDatabase_mat_beauty_info:
                            List<ClassificationKeyandValue> mat_beauty_infolist = MainManager.Instance.ClassificationMananger.BeautyContactLensesDatabase.mat_beauty_info;

                            InstantiateVoid(mat_beauty_infolist, addParent);
                            break;
                        case ClassificationItemManager.BeautyContactLensesDatabase_water_percent:
                            List<ClassificationKeyandValue> water_percentlist = MainManager.Instance.ClassificationMananger.BeautyContactLensesDatabase.water_percent;

                            InstantiateVoid(water_percentlist, addParent);
                            break;
                        case ClassificationItemManager.BeautyContactLensesDatabase_diameter:
                            List<ClassificationKeyandValue> diameterlist = MainManager.Instance.ClassificationMananger.BeautyContactLensesDatabase.diameter;

                            InstantiateVoid(diameterlist, addParent);
                            break;
                        case ClassificationItemManager.BeautyContactLensesDatabase_base_curve:
                            List<ClassificationKeyandValue> base_curvelist = MainManager.Instance.ClassificationMananger.BeautyContactLensesDatabase.base_curve;

                            InstantiateVoid(base_curvelist, addParent);
                            break;
                        default:
                            break;
                    }
                }
                break;
            // Lens database: price plus brand, type, material and refractive lists.
            case ClassificationTypeManager.Lens:
                if (MainManager.Instance.ClassificationMananger.LensDatabase != null)
                {

                    switch (ClassificationItem)
                    {
                        case ClassificationItemManager.Database_price:
                            List<ClassificationKeyandValue> priceList = MainManager.Instance.ClassificationMananger.LensDatabase.priceArray;

                            InstantiateVoid(priceList, addParent);
                            break;
                        case ClassificationItemManager.LensDatabase_brand_lens_info:
                            List<ClassificationKeyandValue> datalist = MainManager.Instance.ClassificationMananger.LensDatabase.brand_lens_info;

                            InstantiateVoid(datalist, addParent);
                            break;
                        case ClassificationItemManager.LensDatabase_type_lens_info:
                            List<ClassificationKeyandValue> type_lens_infolist = MainManager.Instance.ClassificationMananger.LensDatabase.type_lens_info;

                            InstantiateVoid(type_lens_infolist, addParent);
                            break;
                        case ClassificationItemManager.LensDatabase_mat_lens_info:
                            List<ClassificationKeyandValue> mat_lens_infolist = MainManager.Instance.ClassificationMananger.LensDatabase.mat_lens_info;

                            InstantiateVoid(mat_lens_infolist, addParent);
                            break;
                        case ClassificationItemManager.LensDatabase_refractive_lens_info:
                            List<ClassificationKeyandValue> refractive_lens_infolist = MainManager.Instance.ClassificationMananger.LensDatabase.refractive_lens_info;

                            InstantiateVoid(refractive_lens_infolist, addParent);
                            break;
                        default:
                            break;
                    }
                }
                break;
            // Nursing supplies: price plus brand and type lists. The brand item value reads the
            // brand_nursing_supplies_info field.
            case ClassificationTypeManager.NursingSupplies:
                if (MainManager.Instance.ClassificationMananger.NursingSuppliesDatabase != null)
                {

                    switch (ClassificationItem)
                    {
                        case ClassificationItemManager.Database_price:
                            List<ClassificationKeyandValue> priceList = MainManager.Instance.ClassificationMananger.NursingSuppliesDatabase.priceArray;

                            InstantiateVoid(priceList, addParent);
                            break;
                        // This enum member name is spelled differently from the field it reads, so
                        // search for both spellings when tracing this mapping.
                        case ClassificationItemManager.NursingSuppliesDatabase_brand_nusing_supplies_info:
                            List<ClassificationKeyandValue> datalist = MainManager.Instance.ClassificationMananger.NursingSuppliesDatabase.brand_nursing_supplies_info;

                            InstantiateVoid(datalist, addParent);
                            break;
                        case ClassificationItemManager.NursingSuppliesDatabase_type_nursing_supplies_info:
                            List<ClassificationKeyandValue> type_nursing_supplies_infolist = MainManager.Instance.ClassificationMananger.NursingSuppliesDatabase.type_nursing_supplies_info;

                            InstantiateVoid(type_nursing_supplies_infolist, addParent);
                            break;
                        default:
                            break;
                    }
                }
                break;
            // Includes ClassificationTypeManager.None, the field's default, so an unconfigured
            // component builds nothing.
            default:
                break;
        }
    }
    #endregion

    #region InstantiateVoid - 方法
    /// <summary>
    /// Creates one child of addParent per entry, in list order. A null list creates nothing and
    /// leaves the flag alone. An empty list creates nothing but still sets the flag to true. For
    /// example, a list of three entries yields three children, each named ClassificationItem,
    /// showing values [0], [1] and [2], and then the flag becomes true.
    /// </summary>
    private void InstantiateVoid(List<ClassificationKeyandValue> listArray, GameObject addParent)
    {
        if (listArray != null)
        {
            for (int I = 0; I < listArray.Count; I++)
            {
                // The clone is created unparented and attached on the next lines, so the object
                // exists before it is placed under addParent.
                GameObject go = Instantiate(prefabObject);
                // Makes sure a DestroyController exists on the clone so that targetID can be
                // assigned, whether or not the prefab already carries one.
                DestroyController DControl = go.GetComponent<DestroyController>();
                if (DControl == null)
                {
                    DControl = go.AddComponent<DestroyController>();
                }
                // Every clone built by this method receives the same fixed targetID, so the value
                // groups all classification items together rather than identifying individual
                // entries.
                DControl.targetID = 20170323;
                // SetParent with one argument keeps the world transform. Under a scaled canvas
                // this changes the clone's local scale, so the next line resets it to 1.
                go.transform.SetParent(addParent.transform);
                // Without this reset, items could appear scaled by the inverse of the parent's
                // world scale.
                go.transform.localScale = new Vector3(1, 1, 1);
                // All clones share this name, so finding an item by name cannot tell entries
                // apart. Use the stored key to identify a specific entry.
                go.name = "ClassificationItem";
                // GetComponentInChildren checks the clone first and then its descendants, and
                // returns the first Text it finds. If the prefab holds several Text components,
                // only that first one receives the value.
                if (go.GetComponentInChildren<Text>() != null)
                {
                    go.GetComponentInChildren<Text>().text = listArray[I].value;
                }
                // The key is stored only when the prefab carries this component. Without it, the
                // entry's key is lost and the item shows only its text.
                if (go.GetComponent<ClassificationItemComponent>() != null)
                {
                    go.GetComponent<ClassificationItemComponent>().ItemKey = listArray[I].key;
                }
            }
            // Set once after the loop, not per item, and only when the list was non-null.
            IsLoadtoTrue = true;
        }
    }
    #endregion
}
