/*
 * Finds or creates a named game object and makes sure it carries a component of the requested
 * type. It also deep-copies objects or lists through an in-memory binary serialization round trip.
 * Copy failures are logged; the object copy then rethrows and the list copy returns null.
 */
using ScriptCoreU;
using UnityEngine;
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;

namespace ScriptCoreU
{
    public class AnonymousCoreU   {
        /// <summary>
        /// 加接控件
        /// </summary>
        /// <typeparam name="T">控件类型</typeparam>
        public static T AddComponent<T>(string targetName) where T:Component
        {
            if(targetName == null || targetName.Trim() == string.Empty) {
                return null;
            }
            // GameObject.Find sees only active objects, so an inactive object with this name leads
            // to a second object being created.
            GameObject com = GameObject.Find(targetName);
            if(com == null) {
                GameObject gameObject = new GameObject(targetName);
                return gameObject.AddComponent<T>();
            } else {
                T t = com.GetComponent<T>();
                if(t == null) {
                    return com.AddComponent<T>();
                }
                return t;
            }
        }
        /// <summary>
        /// 深度克隆对象,必须设置为可序列化
        /// </summary>
        /// <typeparam name="T">实体类类型</typeparam>
        /// <param name="target">实体类</param>
        /// <returns>一个深拷贝的实体类</returns>
        public static T Clone<T>(T target)
        {
            try {
                using(Stream objectStream = new MemoryStream()) {
                    //利用 System.Runtime.Serialization序列化与反序列化完成引用对象的复制  
                    IFormatter formatter = new BinaryFormatter();
                    // Serialization throws for a type not marked serializable, and that exception
                    // is handled by the catch below.
                    formatter.Serialize(objectStream, target);
                    objectStream.Seek(0,SeekOrigin.Begin);
                    return (T)formatter.Deserialize(objectStream);
                }
            } catch(Exception errr) {
                Debug.Log(errr.ToString());
                // On failure the exception is rethrown, so the original is never passed off as a copy.
                throw;
            }
        }

        /// <summary>
        /// Call this with an explicit element type, as in Clone&lt;Item&gt;(items); a
        /// List&lt;Item&gt; argument cannot convert to Item, so this overload is chosen. The result
        /// is null if the copied object is not a List&lt;T&gt;.
        /// </summary>
        public static List<T> Clone<T>(object list) 
        {
            try {
                using(Stream objectStream = new MemoryStream()) {
                    //利用 System.Runtime.Serialization序列化与反序列化完成引用对象的复制  
                    IFormatter formatter = new BinaryFormatter();
                    formatter.Serialize(objectStream, list);
                    objectStream.Seek(0, SeekOrigin.Begin);
                    return formatter.Deserialize(objectStream) as List<T>;
                }
            } catch(Exception errr) {
                Debug.Log(errr.ToString());
                return null;
            }
        }


}
}
