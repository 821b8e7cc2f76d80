using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Individual pause interpreter that pauses and resumes a compoponent of type 
/// UnityEngine.Animation.
/// This class is a value type and supports copying and '==' checks.  Two 
/// copies of this class are considered eqaul if they have the same target 
/// animation component.
/// </summary>

namespace WelnoVan.PauseTypes
{
	internal struct AnimationPauseInterpreter : IPauseProtocolInterpreter
	{
		private Animation _animation;
		/// <summary>
		/// A Dictionary is a reference type, so every copy of this struct shares the same saved
		/// speeds.
		/// </summary>
		private Dictionary< string, float > _animationSpeedDict;
		public AnimationPauseInterpreter( Animation animation )
		{
			_animation = animation;
			_animationSpeedDict = new Dictionary< string, float >();
		}

		public bool IsValid()
		{
			if( _animation == null )
			{
				return false;
			}

			return true;
		}

		public string GetName()
		{
			return "Animation";
		}
		public void Pause()
		{
			foreach( AnimationState state in _animation )
			{
				// Each state's speed is saved before it is zeroed. Call Unpause between two Pause
				// calls, or the second call will save the zero.
				_animationSpeedDict[ state.name ] = state.speed;
				state.speed = 0;
			}
		}

		public void Unpause()
		{
			foreach( KeyValuePair< string, float > state in _animationSpeedDict )
			{
				_animation[ state.Key ].speed = state.Value;
			}
			// Cleared so the next Pause records fresh speeds.
			_animationSpeedDict.Clear();
		}

		public bool ShouldPause()
		{
			if( _animation == null )
			{
				return false;
			}

			return true;
		}

		public void SendMessage( string message, PauseMessageParameter parameter, SendMessageOptions options )
		{

		}

		public override bool Equals( object obj )
		{
			// The exact type must match, so a boxed interpreter of another kind never counts as
			// equal.
			if( obj == null || typeof( AnimationPauseInterpreter ) != obj.GetType() )
			{
				return false;
			}

			AnimationPauseInterpreter other = ( AnimationPauseInterpreter )obj;

			return _animation == other._animation;
		}

		public override int GetHashCode()
		{
			return _animation == null ? 0 : _animation.GetHashCode();
		}
	}
}
