using UnityEngine;

/// <summary>
/// Individual pause interpreter that pauses and resumes a compoponent of type 
/// UnityEngine.ParticleSystem.
/// This class is a value type and supports copying and '==' checks.  Two 
/// copies of this class are considered eqaul if they have the same target 
/// ParticleSystem component.
/// </summary>

namespace WelnoVan.PauseTypes
{
	public struct ParticleSystemPauseInterpreter : IPauseProtocolInterpreter
	{
		private ParticleSystem myParticleSystem;
		private string myName;
		public ParticleSystemPauseInterpreter( ParticleSystem component )
		{
			if( ( bool )component )
			{
				myParticleSystem = component;
				// The name uses the runtime type, for example "Sparks UnityEngine.ParticleSystem".
				myName = component.gameObject.name + " " + myParticleSystem.GetType().ToString();
			}
			else
			{
				myParticleSystem = null;
				myName = string.Empty;
				Debuger.LogWarning( "ParticleSystemPauseInterpreter, ParticleSystem missing" );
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
				Debuger.LogWarning( GetName() + " particle system missing" );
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
			// Only a playing system needs pausing. A system that is stopped or already paused
			// reports false, so Unpause's Play does not start one that was idle.
			return myParticleSystem.isPlaying;
		}
		/// <summary>
		/// Pause the target component.
		/// </summary>
		public void Pause()
		{
			// Pause keeps live particles frozen where they are. Stop would clear or finish them
			// instead.
			myParticleSystem.Pause();
		}
		/// <summary>
		/// Unpause the target component.
		/// </summary>
		public void Unpause()
		{
			// Calling Play on a paused system resumes the simulation from where it froze.
			myParticleSystem.Play();
		}
		#endregion

		#region Override Supports '==' checks
		public override bool Equals( object obj )
		{
			// The exact type must match before the targets are compared.
			if( typeof( ParticleSystemPauseInterpreter ) == obj.GetType() )
			{
				ParticleSystemPauseInterpreter other = ( ParticleSystemPauseInterpreter )obj;
				return myParticleSystem == other.myParticleSystem;
			}
			return false;

		}
		public override int GetHashCode()
		{
			return myParticleSystem.GetHashCode();
		}
		/// <summary>
		/// Messages are not passed on to the particle system.
		/// </summary>
		public void SendMessage( string message, PauseMessageParameter parameter, SendMessageOptions options )
		{

		}
		#endregion
	}
}
