/*
 * Connects to the Pusher service on a background task and subscribes to a channel named after the
 * machine's token. When an event name matches the one the order manager is waiting for, it closes
 * the scan panel and checks the pending order. Pusher callbacks arrive off the main thread, so
 * each handler passes its work to LoomCtrl.QueueOnMainThread before touching the managers.
 * Reaching the Connected state submits an order through OrderManager.
 */
using UnityEngine;
using PusherClient;
using System;

/// <summary>
/// 推送管理类
/// </summary>
public class PusherController : MonoBehaviour {

    private Pusher pClient;
    private Channel pChannel;
    [HideInInspector]
    public string pusher_key = "YOUR_PUSHER_APP_KEY";
    [HideInInspector]
    public string pusher_channel = string.Empty;
    [HideInInspector]
    public string pusher_event = string.Empty;
    [HideInInspector]
    public string pusher_status = string.Empty;

    private bool IsConnected = false;

    void Start() {
        IsConnected = false;
    }


    /// <summary>
    /// The channel is taken from machine_md5_token when that is non-null. An empty key, or a
    /// channel that is null, empty or the text "null" in any case, stops here with a log line.
    /// </summary>
    public void startPusherConnect() {
        if (MainManager.Instance.machine_md5_token != null) {
            pusher_channel = MainManager.Instance.machine_md5_token;
        }
        if (pusher_key ==string.Empty||pusher_channel == null || pusher_channel == string.Empty||string.Compare(pusher_channel,"null", System.StringComparison.OrdinalIgnoreCase)==0) {
            Debug.Log("参数配置错误");
            return;
        }
        // Connection setup runs through LoomCtrl.RunAsync rather than on the calling thread.
        LoomCtrl.RunAsync(() => {
            initPusher(pusher_key);
        });
    }
    public void stopPusherConnect() {
        LoomCtrl.RunAsync(() => {
            if (pClient != null) {
                IsConnected = false;
                pClient.Disconnect();
                pClient = null;
            }
        });
    }

    // 初始化Pusher
    void initPusher(string key) {
        PusherSettings.Verbose = true;
        // 添加自定义KEY
        PusherSettings.AppKey = key;
        PusherOptions popton = new PusherOptions();
        // Handlers are attached before Connect so the first Connected and state-change events
        // reach them.
        pClient = new Pusher(PusherSettings.AppKey, popton);
        //绑定[connected]事件
        pClient.Connected += HandleConnected;
        // 绑定socket连接状态发生变化时的事件
        pClient.ConnectionStateChanged += HandleConnectionStateChanged;
        //连接到pusher上，进行事件的绑定
        pClient.Connect();
    }
    //连接成功，开始连接键
    void HandleConnected(object sender) {
        //订阅频道
        pChannel = pClient.Subscribe(pusher_channel);
        //绑定所有事件
        pChannel.BindAll(HandleChannelEvent);
    }

    // 订阅成功后，会执行这个方法
    // eventName为云端触发的事件名，evData为云端发送的数据
    void HandleChannelEvent(string eventName, object evData) {
        //由于此方法非主线程，此类用于向主线程发送消息
        LoomCtrl.QueueOnMainThread(() => {
            //输出api发送的消息
            Debug.Log("收到事件, 事件名为: " + eventName + ", data: " + JsonHelper.Serialize(evData));
            string other_event = MainManager.Instance.orderManager.pusher_event;
            //支付完成才觉得是否打印
            bool IS_PRINT_ORDER = false;
            // The expected event may carry the marker TARSIER_TRUE. It is removed before
            // comparison and remembered in IS_PRINT_ORDER, so "abcTARSIER_TRUE" matches event
            // "abc" and also calls reqPaySuccess.
            if (other_event.Contains("TARSIER_TRUE")) {
                IS_PRINT_ORDER = true;
                other_event = other_event.Replace("TARSIER_TRUE", string.Empty);
            }
            if (other_event != string.Empty && other_event == eventName) {
                if (IS_PRINT_ORDER) {
                    //有第三方E卷宝支付记录
                    MainManager.Instance.mainUIManager.reqPaySuccess();
                }
                MainManager.Instance.orderManager.CloseScanPanel();
                MainManager.Instance.shopCartManager.CheckUpDelectBuyOrder();
            }
        });
    }
    // socket连接状态发生变化时执行这个方法
    // 可以在这个方法里处理（比如显示“连接中断，正在重新连接...”的提示）
    void HandleConnectionStateChanged(object sender, PusherClient.ConnectionState state) {
        LoomCtrl.QueueOnMainThread(() => {
            Debug.Log(state.ToString());
            // The state is compared by its name text, so only Connected sets IsConnected and
            // submits an order; other states are only logged.
            if (state.ToString().Trim() == "Connected") {
                Debug.Log("连接成功！");
                IsConnected = true;          
                //连接成功开始默认订单
                MainManager.Instance.gameObject.GetComponent<OrderManager>().reqSubmitOrder();
            }
        });
    }
    /// <summary>
    /// Disconnects directly on the calling thread, unlike stopPusherConnect, which goes through
    /// LoomCtrl.RunAsync.
    /// </summary>
    void OnDestroy() {
        // 应用停止时自动断开连接
        if (pClient != null) {
            pClient.Disconnect();
            pClient = null;
        }
    }
}
