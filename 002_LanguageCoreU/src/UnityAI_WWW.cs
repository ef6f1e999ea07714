/*
 * Adds a timeout to a WWW request: Timeout starts a coroutine on the given MonoBehaviour that
 * waits the given seconds, then sets the shared WWW_timeout flag and runs its callback. GetState
 * lets the caller poll that flag, and if the request finished before the timeout it drops the
 * callback so it never runs late.
 */
using System.Collections;
using System;
using UnityEngine;
/// <summary>
/// www 超时类
/// </summary>
public class WWW_timeout
{
    //超时值
    public int value = 0;
    //回调
    public Action callback;
    //内部使用
    public bool timeout = false;
}
/// <summary>
/// 对WWW的扩展
/// </summary>
public static class UnityAI_WWW
{
    /// <summary>
    /// 设置超时
    /// </summary>
    ///  www为对象本身，this
    /// <param name="monoBehaviour">一般为你发送网络请求的那个脚本对象，this</param>
    /// <param name="value">超时的秒</param>
    /// <param name="callback">回调函数</param>
    /// <returns></returns>
   public  static WWW_timeout Timeout(this WWW _this,MonoBehaviour monoBehaviour, int value, Action callback)
    {
        //初始化
        WWW_timeout wwwTimeOut = new WWW_timeout();
        wwwTimeOut.value = value;
        wwwTimeOut.callback = callback;
        wwwTimeOut.timeout = false;

        //如果设置了超时日期,那么就开启计时器
        if (value > 0)
        {
            // With a value of zero or less no timer starts, so timeout stays false and the
            // callback never runs. The coroutine lives on monoBehaviour and stops if that object's
            // GameObject is deactivated or destroyed.
            monoBehaviour.StartCoroutine(RealtimeWait(wwwTimeOut));
        }
        return wwwTimeOut;
    }

    /// <summary>
    /// 获取当前状况
    /// </summary>
    /// <param name="monoBehaviour"></param>
    /// <param name="www"></param>
    /// <returns></returns>
   public  static bool GetState(this WWW _this, MonoBehaviour monoBehaviour, WWW_timeout www)
    {
        //这里是为了回调函数不会在你判断超时后,不是超时do了,然后回调还执行回掉,所以这里清除掉
        if (www.timeout == false && _this.isDone)
        {
            www.callback = null;
        }
        return www.timeout;
    }

    /// <summary>
    /// 超时计时器
    /// </summary>
    /// <param name="www"></param>
    /// <returns></returns>
    static IEnumerator RealtimeWait(WWW_timeout www)
    {
        //等待设置时间
        yield return new WaitForSeconds(www.value);
        //修改超时为ture
        www.timeout = true;
        //如果有回掉,则执行回调
        if (www.callback != null)
        {
            www.callback();
        }
    }
}
