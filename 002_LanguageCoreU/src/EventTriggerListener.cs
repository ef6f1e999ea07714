/*
 * Routes Unity UI event-system callbacks for one GameObject to assignable delegates. Get attaches
 * the component on first use and returns the existing one afterwards, and callers then set any
 * reqOn field. Each overridden handler invokes its field, if set, with the owning GameObject and
 * the event data. Because the class inherits every handler interface from EventTrigger, the event
 * system stops at this object for drags, scrolls and clicks instead of passing them on to parents
 * such as a ScrollRect.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class EventTriggerListener : EventTrigger
{

    public delegate void VoidDelegatePointerEventData(GameObject go, PointerEventData eventData);
    /// <summary>
    /// This has the same shape as VoidDelegateBaseEventData. OnMove passes its AxisEventData
    /// through it, so handlers cast to AxisEventData to read moveVector.
    /// </summary>
    public delegate void VoidDelegateAxisEventData(GameObject go, BaseEventData eventData);
    public delegate void VoidDelegateBaseEventData(GameObject go,BaseEventData eventData);

    /// <summary>
    /// These are public fields rather than events, so assigning with = replaces any earlier
    /// callback, even one set by other code through Get on the same object; += chains callbacks
    /// instead.
    /// </summary>
    public VoidDelegatePointerEventData reqOnBeginDrag;
    public VoidDelegateBaseEventData reqOnCancel;
    public VoidDelegateBaseEventData reqOnDeselect;
    public VoidDelegatePointerEventData reqOnDrag;
    public VoidDelegatePointerEventData reqOnDrop;
    public VoidDelegatePointerEventData reqOnEndDrag;
    public VoidDelegatePointerEventData reqOnInitializePotentialDrag;
    public VoidDelegateAxisEventData reqOnMove;
    public VoidDelegatePointerEventData reqOnPointerClick;
    public VoidDelegatePointerEventData reqOnPointerDown;
    public VoidDelegatePointerEventData reqOnPointerEnter;
    public VoidDelegatePointerEventData reqOnPointerExit;
    public VoidDelegatePointerEventData reqOnPointerUp;
    public VoidDelegatePointerEventData reqOnScroll;
    public VoidDelegateBaseEventData reqOnSelect;
    public VoidDelegateBaseEventData reqOnSubmit;
    public VoidDelegateBaseEventData reqOnUpdateSelected;
  
    /// <summary>
    /// Returns one listener per GameObject: a second call finds the component added by the first,
    /// so callbacks set through either call land on the same instance.
    /// </summary>
    public static EventTriggerListener Get(GameObject go)
    {
        EventTriggerListener listener = go.GetComponent<EventTriggerListener>();
        if (listener == null)
            listener = go.AddComponent<EventTriggerListener>();
        return listener;
    }

    public override void OnBeginDrag(PointerEventData eventData)
    {
        // The overrides skip the base call, so entries in the inherited triggers list set in the
        // inspector are not run by these handlers.
        if (reqOnBeginDrag != null)
        {
            reqOnBeginDrag(this.gameObject, eventData);
        }
    }

    public override void OnCancel(BaseEventData eventData)
    {
        if (reqOnCancel != null)
        {
            reqOnCancel(this.gameObject, eventData);
        }
    }
    public override void OnDeselect(BaseEventData eventData)
    {
        if (reqOnDeselect != null)
        {
            reqOnDeselect(this.gameObject, eventData);
        }
    }

    public override void OnDrag(PointerEventData eventData)
    {
        if (reqOnDrag != null)
        {
            reqOnDrag(this.gameObject, eventData);
        }
    }

    public override void OnDrop(PointerEventData eventData)
    {
        if (reqOnDrop != null)
        {
            reqOnDrop(this.gameObject, eventData);
        }
    }

    public override void OnEndDrag(PointerEventData eventData)
    {
        if (reqOnEndDrag != null)
        {
            reqOnEndDrag(this.gameObject, eventData);
        }
    }
    /// <summary>
    /// Raised on pointer down once a drag handler is found, before any drag begins, so setup for a
    /// possible drag belongs here.
    /// </summary>
    public override void OnInitializePotentialDrag(PointerEventData eventData)
    {
        if (reqOnInitializePotentialDrag != null)
        {
            reqOnInitializePotentialDrag(this.gameObject, eventData);
        }
    }

    public override void OnMove(AxisEventData eventData)
    {
        if (reqOnMove != null)
        {
            reqOnMove(this.gameObject, eventData);
        }
    }

    public override void OnPointerClick(PointerEventData eventData)
    {
        if (reqOnPointerClick != null)
        {
            reqOnPointerClick(this.gameObject, eventData);
        }
    }

    public override void OnPointerDown(PointerEventData eventData)
    {
        if (reqOnPointerDown != null)
        {
            reqOnPointerDown(this.gameObject, eventData);
        }
    }

    public override void OnPointerEnter(PointerEventData eventData)
    {
        if (reqOnPointerEnter != null)
        {
            reqOnPointerEnter(this.gameObject, eventData);
        }
    }

    public override void OnPointerExit(PointerEventData eventData)
    {
        if (reqOnPointerExit != null)
        {
            reqOnPointerExit(this.gameObject, eventData);
        }
    }
    public override void OnPointerUp(PointerEventData eventData)
    {
        if (reqOnPointerUp != null)
        {
            reqOnPointerUp(this.gameObject, eventData);
        }
    }

    public override void OnScroll(PointerEventData eventData)
    {
        if (reqOnScroll != null)
        {
            reqOnScroll(this.gameObject, eventData);
        }
    }
    public override void OnSelect(BaseEventData eventData)
    {
        if (reqOnSelect != null)
        {
            reqOnSelect(this.gameObject, eventData);
        }
    }

    /// <summary>
    /// Submit and cancel come from the input module's submit and cancel inputs and reach only the
    /// currently selected object.
    /// </summary>
    public override void OnSubmit(BaseEventData eventData)
    {
        if (reqOnSubmit != null)
        {
            reqOnSubmit(this.gameObject, eventData);
        }
    }

    /// <summary>
    /// The event system sends this every frame while the object stays selected, so the callback
    /// should be cheap.
    /// </summary>
    public override void OnUpdateSelected(BaseEventData eventData)
    {
        if (reqOnUpdateSelected != null)
        {
            reqOnUpdateSelected(this.gameObject, eventData);
        }
    }




}
