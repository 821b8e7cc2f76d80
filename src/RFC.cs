/*
 * A method attribute, allowed several times on one method, that carries an optional RFCGroup.
 */
using UnityEngine;
using System;

[AttributeUsage(AttributeTargets.Method, AllowMultiple=true)]
public class RFC : Attribute
{
	public RFCGroup group;	// 组
	public RFC ()
	{
	}
	
	public RFC (RFCGroup id)
	{  
		group = id;
	}
}
