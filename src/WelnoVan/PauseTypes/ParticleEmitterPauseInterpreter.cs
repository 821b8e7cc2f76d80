using UnityEngine;

/// <summary>
/// Individual pause interpreter that pauses and resumes a compoponent of type 
/// UnityEngine.ParticleEmitter.
/// This class is a value type and supports copying and '==' checks.  Two 
/// copies of this class are considered eqaul if they have the same target 
/// ParticleEmitter component.
/// </summary>

namespace WelnoVan.PauseTypes
{
	public struct ParticleEmitterPauseInterpreter : IPauseProtocolInterpreter
	{
		private ParticleEmitter myParticleSystem;
		private string myName;
		public ParticleEmitterPauseInterpreter( ParticleEmitter component )
		{
			if( ( bool )component )
			{
				myParticleSystem = component;
				// The suffix always comes from typeof(ParticleEmitter), not from the runtime type,
				// so every emitter gets the same suffix.
				myName = component.gameObject.name + " " + typeof( ParticleEmitter ).ToString();
			}
			else
			{
				myParticleSystem = null;
				// A missing component leaves the name empty. IsValid's warning then shows only its
				// fixed suffix.
				myName = string.Empty;
				Debuger.LogWarning( "ParticleEmitterPauseInterpreter, ParticleEmitter missing" );
			}
		}
		#region IPauseProtocolInterpreter methods
		/// <summary>
		/// Gets the name.
		/// </summary>
		/// <returns>The name.</returns>
		public string GetName()
		{
			return myName;
		}
		/// <summary>
		/// Determines if this instance is valid.
		/// </summary>
		/// <returns><c>true</c> if this instance is valid; otherwise, <c>false</c>.</returns>
		public bool IsValid()
		{
			if( !( bool )myParticleSystem )
			{
				Debuger.LogWarning( GetName() + " particle emitter missing" );
				return false;
			}
			return true;
		}
		/// <summary>
		/// Determines whether this instance should pause.
		/// </summary>
		/// <returns><c>true</c> if this instance should pause; otherwise, <c>false</c>.</returns>
		public bool ShouldPause()
		{
			// Pausing follows the enabled flag. An emitter that is already disabled reports false
			// and is not touched.
			return myParticleSystem.enabled;
		}
		/// <summary>
		/// Pause the target component.
		/// </summary>
		public void Pause()
		{
			// Pausing works by disabling the component, and Unpause turns it back on without
			// checking its earlier state.
			myParticleSystem.enabled = false;
		}
		/// <summary>
		/// Unpause the target component.
		/// </summary>
		public void Unpause()
		{
			myParticleSystem.enabled = true;
		}
		#endregion

		#region Override Supports '==' checks
		public override bool Equals( object obj )
		{
			// Unity's == on components decides equality, so copies that target the same emitter
			// are equal.
			return typeof( ParticleEmitterPauseInterpreter ) == obj.GetType() && ( ( ParticleEmitterPauseInterpreter )obj ).myParticleSystem == myParticleSystem;
		}
		public override int GetHashCode()
		{
			return myParticleSystem.GetHashCode();
		}
		/// <summary>
		/// Messages are not passed on to the emitter.
		/// </summary>
		public void SendMessage( string message, PauseMessageParameter parameter, SendMessageOptions options )
		{

		}
		#endregion
	}
}
