// Stand-in for NGUI's EventDelegate (Tasharen NGUI): "call method `methodName` on component `target`",
// as wired in the inspector for button clicks and slider changes. The method is found by reflection
// (any visibility, no arguments) on the target's class or its bases.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[Serializable]
public class EventDelegate
{
	public MonoBehaviour target;
	public string methodName;

	public EventDelegate(MonoBehaviour target, string methodName)
	{
		this.target = target;
		this.methodName = methodName;
	}

	/// <summary>Calls the method; false when the target is gone or has no such method. An exception
	/// thrown by the method is logged (Debug.LogError), not passed on.</summary>
	public bool Execute()
	{
		if (target == null || string.IsNullOrEmpty(methodName)) return false;
		MethodInfo method = null;
		for (Type t = target.GetType(); t != null && method == null; t = t.BaseType)
		{
			method = t.GetMethod(methodName,
				BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly,
				null, Type.EmptyTypes, null);
		}
		if (method == null)
		{
			Debug.LogError("EventDelegate: " + target.GetType().Name + " has no method " + methodName + "()");
			return false;
		}
		try
		{
			method.Invoke(target, null);
		}
		catch (TargetInvocationException e)
		{
			// As in Unity, a handler's exception is logged and the game goes on.
			Exception inner = e.InnerException;
			Debug.LogError(inner.GetType().Name + ": " + inner.Message + "\n" + inner.StackTrace);
		}
		return true;
	}

	/// <summary>Runs every delegate of the list in order (null list allowed).</summary>
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		foreach (EventDelegate del in list.ToArray())
		{
			if (del != null) del.Execute();
		}
	}
}
