/*
 * Event payloads: the parameterless constructor names each event after its runtime type, so a new
 * ChatEvent gets sEventName "ChatEvent".
 */
using UnityEngine.EventSystems;

public class EventBase
{

    public object eventValue;
    public string sEventName;

    public EventBase() {
        sEventName = this.GetType().FullName;
    }

    public EventBase(string eventName, object ev) {
        eventValue = ev;
        sEventName = eventName;
    }
}


public class ChatEvent : EventBase
{
    public int iChannel;//频道
    public string sName;
    public string sContent;
}
