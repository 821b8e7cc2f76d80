using UnityEngine;

/// <summary>
/// Individual pause interpreter that pauses and resumes a compoponent of type 
/// UnityEngine.Behaviour.
/// This class is a value type and supports copying and '==' checks.  Two 
/// copies of this class are considered eqaul if they have the same target 
/// Behaviour component.
/// </summary>

namespace WelnoVan.PauseTypes
{
	internal struct BehaviourPauseInterpreter : IPauseProtocolInterpreter
	{
		private Behaviour myBehaviour;
		private string myName;
		public BehaviourPauseInterpreter( Behaviour a_behaviour )
		{
			// This cast uses UnityEngine.Object's conversion. It is false both for null and for a
			// destroyed component.
			if( ( bool )a_behaviour )
			{
				myBehaviour = a_behaviour;
				// The name joins the game object name and the runtime type, for example "Door
				// DoorScript".
				myName = myBehaviour.gameObject.name + " " + a_behaviour.GetType().ToString();
			}
			else
			{
				myBehaviour = null;
				myName = null;
				Debuger.LogWarning( "Invalid, missing bahaviour" );
			}
		}
		#region Abstract Implementations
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
			if( !( bool )myBehaviour )
			{
				Debuger.LogWarning( myName + " is invalid" );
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
			// Only enabled behaviours need pausing, so a behaviour that was already disabled is
			// left out.
			return myBehaviour && myBehaviour.enabled;
		}
		/// <summary>
		/// Unpause the target component.
		/// </summary>
		public void Unpause()
		{
			// Unpause always re-enables. It relies on Pause having been called only when
			// ShouldPause returned true.
			myBehaviour.enabled = true;
		}
		/// <summary>
		/// Pause the target component.
		/// </summary>
		public void Pause()
		{
			myBehaviour.enabled = false;
		}
		#endregion

		#region Override Supports '==' checks
		public override bool Equals( object obj )
		{
			return typeof( BehaviourPauseInterpreter ) == obj.GetType() && ( ( BehaviourPauseInterpreter )obj ).myBehaviour == myBehaviour;
		}
		public override int GetHashCode()
		{
			return myBehaviour.GetHashCode();
		}
		public void SendMessage( string message, PauseMessageParameter parameter, SendMessageOptions options )
		{
			// This goes through Component.SendMessage, which calls the named method on every
			// MonoBehaviour of the same game object.
			myBehaviour.SendMessage( message, parameter, options );
		}
		#endregion
	}
}
