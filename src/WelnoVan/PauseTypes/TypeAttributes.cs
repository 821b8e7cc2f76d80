/*
 * Serializable pairing of a Unity object with how far pausing it reaches.
 */
using System;
using UnityEngine;

namespace WelnoVan.PauseTypes
{
	[Serializable]
	public class TypeAttributes
	{
		public enum PausingAffects
		{
			JustThisBehaviour,
			TheGameObject,
			GameObjectAndChildren,
			RootAndChildren,
		}
		public UnityEngine.Object script;
		public PausingAffects affects;
	}
}
