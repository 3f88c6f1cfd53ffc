// Stand-in for NGUI's EventDelegate, UIButton and UIInput: a method named on a target, called with object parameters.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[Serializable]
public class EventDelegate {
	[Serializable]
	public class Parameter {
		public UnityEngine.Object obj;
	}

	[SerializeField] MonoBehaviour mTarget;
	[SerializeField] string mMethodName;
	public Parameter[] parameters;
	MethodInfo mMethod;

	public EventDelegate() { }

	public EventDelegate(MonoBehaviour target, string methodName) {
		mTarget = target;
		mMethodName = methodName;
		mMethod = Find();
		parameters = new Parameter[mMethod != null ? mMethod.GetParameters().Length : 0];
		for (int i = 0; i < parameters.Length; i++) parameters[i] = new Parameter();
	}

	MethodInfo Find() {
		if (mTarget == null) return null;
		const BindingFlags flags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		for (Type t = mTarget.GetType(); t != null; t = t.BaseType)
			foreach (MethodInfo m in t.GetMethods(flags))
				if (m.Name == mMethodName) return m;
		return null;
	}

	public void Execute() {
		if (mTarget == null) return;
		if (mMethod == null) mMethod = Find();
		if (mMethod == null) return;
		ParameterInfo[] ps = mMethod.GetParameters();
		object[] args = new object[ps.Length];
		for (int i = 0; i < args.Length; i++) {
			UnityEngine.Object o = i < parameters.Length ? parameters[i].obj : null;
			Type type = ps[i].ParameterType;
			if (o == null) continue;
			if (o is Component c && type == typeof(GameObject)) args[i] = c.gameObject;
			else if (o is GameObject g && typeof(Component).IsAssignableFrom(type)) args[i] = g.GetComponent(type);
			else args[i] = o;
		}
		mMethod.Invoke(mTarget, BindingFlags.DoNotWrapExceptions, null, args, null);
	}

	public static void Execute(List<EventDelegate> list) {
		if (list == null) return;
		foreach (EventDelegate d in list.ToArray())
			if (d != null) d.Execute();
	}
}

public class UIButton : MonoBehaviour {
	public static UIButton current;
	public List<EventDelegate> onClick = new List<EventDelegate>();

	void OnClick() {
		Collider col = GetComponent<Collider>();
		if (col == null || !col.enabled) return;
		UIButton prev = current;
		current = this;
		EventDelegate.Execute(onClick);
		current = prev;
	}
}

public class UIInput : MonoBehaviour {
	public string value = "";
}
