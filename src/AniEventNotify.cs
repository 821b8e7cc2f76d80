/*
 * Keeps a lazily created singleton registry with one callback per name. NotifyHotPatch runs the
 * callback stored under the given name, and does nothing when the name is unknown or its callback
 * is null.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class AniEventNotify
{
	public static AniEventNotify _instance = null;
	public static AniEventNotify instance
	{
		get
		{
			if (_instance == null) 
			{
				_instance = new AniEventNotify();
				_instance._modifyItemCallBackList = new Dictionary< string, Action>();
			}
			return _instance;
		}			
	}

	private Dictionary< string, Action>  _modifyItemCallBackList;

	/// <summary>
	/// Registering a name again replaces its earlier callback.
	/// </summary>
	public void addACallBackMsg(string ObjectName, Action callbackEvent)
	{
		if (!_modifyItemCallBackList.ContainsKey(ObjectName))
		{
			_modifyItemCallBackList.Add(ObjectName, callbackEvent);
		}else{
			_modifyItemCallBackList[ObjectName] = callbackEvent;
		}
	}

	
	public void NotifyHotPatch(string methodName)
	{
		if (_modifyItemCallBackList.ContainsKey(methodName))
		{
			Action mdel = _modifyItemCallBackList[methodName];
			if (mdel != null)
			{
				mdel();
			}
		}
	}
}
