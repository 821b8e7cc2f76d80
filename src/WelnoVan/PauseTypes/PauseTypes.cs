/*
 * Types for pausing Unity components. Two bit masks choose which filters are active and which
 * special component kinds are not blocked. An interpreter contract pauses and messages one
 * component, and a delegate builds such an interpreter from a Component.
 */
using UnityEngine;

namespace WelnoVan.PauseTypes
{
	/// <summary>
	/// Each member is one bit, from 1 through 32.
	/// </summary>
	public enum ActiveFilterMask : int
	{
		LayerFilter = 1,
		TagsFilter = 2,
		GameObjectsFilter = 4,
		BehaviourFilter = 8,
		CustomFilter = 16,
		AdvanceOptions = 32,
	}

	public enum DoNotBlockSpecialComponents : int
	{
		Camera = 1,
		Light = 2,
		LensFlare = 4,
		AudioListener = 8,
		Projector = 16,
		PauseController = 32,
		RigidBody = 64,
		ParticleSystems = 128,
		Animation = 256,
	}

	public interface IPauseProtocolInterpreter
	{
		bool ShouldPause();
		void Pause();
		void Unpause();
		void SendMessage(string message, PauseMessageParameter parameter, SendMessageOptions options);
		bool IsValid();
		string GetName();
		bool Equals(object obj);
		int GetHashCode();
	}

	public delegate IPauseProtocolInterpreter InterpreterCreationFunction(Component component);

	public enum LevelDestroySettings : int
	{
		NoBehaviour = 0,
		DontDestroyOnLoad = 1,
		DestroyObjectOnNextScene = 2,
		DestroyComponentOnNextScene = 3,
	}

	public enum PauseInclusion : int
	{
		Pause = 0,
		DontPause = 1,
	}
}
