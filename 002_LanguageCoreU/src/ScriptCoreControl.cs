/*
 * Keeps one controller on the "ScriptCoreU" game object and hands out components of any type from
 * that object, adding each on first request and caching it by type name for later calls.
 */
using ScriptCoreU;
using UnityEngine;
using System.Collections.Generic;

public class ScriptCoreControl :MonoBehaviour {

	static ScriptCoreControl instance;

	public static ScriptCoreControl Instance {
		get {

			if(instance == null) {
				instance = AnonymousCoreU.AddComponent<ScriptCoreControl>("ScriptCoreU");
			}
			return instance;
		}
	}
	Dictionary<string, Component> Control;

	// Use this for initialization
	void Start () {
		
	}

	public T Get<T>() where T:Component
    {
		if(Control == null) {
			Control = new Dictionary<string, Component>();
		}
		string key = typeof(T).ToString();
		if(Control.ContainsKey(key)) {
			return (T)Control[key];
		}
		T t = AnonymousCoreU.AddComponent<T>("ScriptCoreU");
		Control.Add(typeof(T).ToString(), t);
		return t;
	}

}
