/*
 * Relays app-wide requests from one MonoBehaviour to any number of subscribers: each public event
 * is paired with a req method that raises it with the caller's arguments unchanged. Callers reach
 * the hub through the static Instance, which Awake fills, so publishing or subscribing must wait
 * until this object has woken. Besides that reference and the subscriber lists it holds no state,
 * and it neither queues nor filters anything, so handlers run synchronously before a req call
 * returns.
 */
using System.Collections.Generic;
using UnityEngine;

public class EventController : MonoBehaviour
{
    /// <summary>
    /// Set only in Awake; if two controllers are loaded, the one whose Awake runs last owns
    /// Instance, and reads made before any Awake return null.
    /// </summary>
    public static EventController Instance;

    /// <summary>
    /// 介面有商品点击 
    /// </summary>
    public event DelegateController.DoCilckCommodityItemDelegate doCilckCommodityItem;

    /// <summary>
    /// 介面有版本点击
    /// </summary>
    public event DelegateController.DoUpdateClassificationType doUpdateClassificationType;

    /// <summary>
    /// 更新TryType
    /// </summary>
    public event DelegateController.DoUpdateTryType doUpdateTryType;

    /// <summary>
    /// 試穿2D
    /// </summary>
    public event DelegateController.DoTryFor2D doTryFor2D;

    /// <summary>
    /// 試穿ForQuarivik
    /// </summary>
    public event DelegateController.DoTryForQuarivik doTryForQuarivik;

    /// <summary>
    /// 試穿對比
    /// </summary>
    public event DelegateController.DoTryForContrast doTryForContrast;

    /// <summary>
    /// 下載AKey使用的2D圖片
    /// </summary>
    public event DelegateController.DoDownload2DImageOfTryForQuarivik doDownload2DImageOfTryForQuarivik;
    /// <summary>
    /// 移除2DAkey使用的图片
    /// </summary>
    public event DelegateController.DoRemove2DImageOfTryForQuarivik doRemove2DImageOfTryForQuarivik;


    /// <summary>
    /// 2D模型与对比有商品時 请求商品库更新 为了取figureSex
    /// </summary>
    public event DelegateController.DoUpdateClassificationItem doUpdateClassificationItem;


    /// <summary>
    /// Like the other events here, declared with event, so other classes can only add or remove
    /// handlers, and only this class can raise it, through its req method.
    /// </summary>
    public event DelegateController.DoUpdateTempClassificationItem doUpdateTempClassificationItem;

    /// <summary>
    /// 對比位置
    /// </summary>
    public event DelegateController.DoContrastToOneTryCilck doContrastToOneTryCilck;

    /// <summary>
    /// 从2D模型中去除当前衣物
    /// </summary>
    public event DelegateController.DoDelCommodityItemComponent doDelCommodityItemComponent;

    /// <summary>
    /// 有按下G鍵or3DLEN的成分背後會有一個按鈕控件存在 故方便使用
    /// </summary>
    public event DelegateController.DoSelectGwithLenToggleTrigger doSelectGwithLenToggleTrigger;

    /// <summary>
    /// 刪除物件
    /// </summary>
    public event DelegateController.DoDestroyObject doDestroyObject;


    /// <summary>
    /// 商品歸隊 初始化紐扣
    /// </summary>
    public event DelegateController.DoClassificationItemIsLoadtoTrue doClassificationItemIsLoadtoTrue;

    /// <summary>
    /// Awake runs before any Start in the loaded scene, so subscribers registering in their own
    /// Start find Instance set; Awake order across objects is not fixed, so access from another
    /// Awake may see null.
    /// </summary>
    void Awake()
    {
        Instance = this;
    }

    // Use this for initialization
    void Start()
    {

    

    }

    #region 觸發料請
    /// <summary>
    /// 请求介面有商品点击
    /// </summary>
    public void reqCilckCommodityItem(List<string[]> itemList)
    {
        // The null check is needed: with no subscribers the event field is null, and invoking it
        // would throw NullReferenceException. Every req method uses the same guard, so a request
        // nobody listens to does nothing.
        if (doCilckCommodityItem != null)
        {
            // Every subscriber receives the same List instance, so an edit made by one handler is
            // seen by handlers that run after it and by the caller.
            doCilckCommodityItem(itemList);
        }
    }

    /// <summary>
    /// 请求介面有版本点击
    /// </summary>
    public void reqUpdateClassificationType(ClassificationTypeManager Type)
    {
        if (doUpdateClassificationType != null)
        {
            // Subscribers run in the order they were added; if one throws, the later ones are
            // skipped and the exception leaves this req call.
            doUpdateClassificationType(Type);
        }
    }

    /// <summary>
    /// 请求更新TryType
    /// </summary>
    public void reqUpdateTryType(TryTypeManager TryType, bool IsTryForQuarivik)
    {
        if (doUpdateTryType != null)
        {
            doUpdateTryType(TryType, IsTryForQuarivik);
        }
    }

    /// <summary>
    /// 試穿2D
    /// </summary>
    public void reqTryFor2D(bool isDo, bool isDoCheck)
    {
        if (doTryFor2D != null)
        {
            // Both flags are forwarded as given; the Quarivik and contrast try-on requests pass
            // the same two-flag pattern.
            doTryFor2D(isDo, isDoCheck);
        }
    }

    /// <summary>
    /// 試穿ForQuarivik
    /// </summary>
    public void reqTryForQuarivik(bool isDo, bool isDoCheck)
    {
        if (doTryForQuarivik != null)
        {
            doTryForQuarivik(isDo, isDoCheck);
        }
    }

    /// <summary>
    /// 試穿ForContrast
    /// </summary>
    public void reqTryForContrast(bool isDo, bool isDoCheck)
    {
        if (doTryForContrast != null)
        {
            doTryForContrast(isDo,isDoCheck);
        }
    }

    /// <summary>
    /// 下載AKey使用的2D圖片
    /// </summary>
    public void reqDownload2DImageOfTryForQuarivik()
    {
        if (doDownload2DImageOfTryForQuarivik != null)
        {
            // No arguments travel with this request, so subscribers must work out what to download
            // from their own state.
            doDownload2DImageOfTryForQuarivik();
        }
    }

    /// <summary>
    /// 移除2DAkey使用的图片
    /// </summary>
    public void reqRemove2DImageOfTryForQuarivik()
    {
        if (doRemove2DImageOfTryForQuarivik != null)
        {
            doRemove2DImageOfTryForQuarivik();
        }
    }



    /// <summary>
    /// 请求更新当前商品数据库的数据
    /// </summary>
    public void reqUpdateClassificationItem()
    {
        if (doUpdateClassificationItem != null)
        {
            doUpdateClassificationItem();
        }
    }


    /// <summary>
    /// 请求更新TempClassificationItem的数据库的数
    /// </summary>
    public void reqUpdateTempClassificationItem(ClassificationTypeManager classification_type)
    {
        if (doUpdateTempClassificationItem != null)
        {
            doUpdateTempClassificationItem(classification_type);
        }
    }


    /// <summary>
    /// 對比位置
    /// </summary>
    public void reqContrastToOneTryCilck(ClassificationTypeManager type, string str)
    {
        if (doContrastToOneTryCilck != null)
        {
            doContrastToOneTryCilck(type,str);
        }
    }

    /// <summary>
    /// 从2D模型中去除当前衣物
    /// </summary>
    public void reqDelCommodityItemComponent(ClassificationTypeManager Type)
    {
        if (doDelCommodityItemComponent != null)
        {
            doDelCommodityItemComponent(Type);
        }
    }



    /// <summary>
    /// 有按下G鍵or3DLEN的成分背後會有一個按鈕控件存在 故方便使用
    /// </summary>
    public void reqDoSelectGwithLenToggleTrigger(int index_id)
    {
        if (doSelectGwithLenToggleTrigger != null)
        {
            doSelectGwithLenToggleTrigger(index_id);
        }
    }

    /// <summary>
    /// 刪除物件
    /// </summary>
    public void reqDestroyObject(int targetID)
    {
        if (doDestroyObject != null)
        {
            // Raising this destroys nothing by itself; removal happens only if a subscriber acts
            // on targetID.
            doDestroyObject(targetID);
        }
    }


    /// <summary>
    /// Forwards the flag as given, so subscribers may receive false despite the event's name.
    /// </summary>
    public void reqClassificationItemIsLoadtoTrue(bool IsLoadtoTrue)
    {
        if (doClassificationItemIsLoadtoTrue != null)
        {
            doClassificationItemIsLoadtoTrue(IsLoadtoTrue);
        }
    }

    #endregion

}
