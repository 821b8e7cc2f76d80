using UnityEngine;

namespace WelnoVan.PauseTypes
{
	/// <summary>
	/// Wraps one Rigidbody. Because it is a struct, the state saved by Pause lives in this copy, so
	/// Unpause must be called on the same stored instance.
	/// </summary>
	internal struct RigidBodyPauseInterpreter : IPauseProtocolInterpreter
	{
		Rigidbody myRigidbody;
		Vector3 myVelocity;
		Vector3 myAngleVelocity;
		string myName;
		
		bool originalKinematic;
		RigidbodyConstraints orginalConstraints;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="WelnoVan.PauseTypes.RigidBodyPauseInterpreter"/> struct.
		/// </summary>
		/// <param name='a_rigidbody'>
		/// A_rigidbody.
		/// </param>
		public RigidBodyPauseInterpreter(Rigidbody a_rigidbody)
		{
			if (a_rigidbody)
			{
				myRigidbody = a_rigidbody;
				myVelocity = Vector3.zero;
				myAngleVelocity = Vector3.zero;
				// For example, "Crate UnityEngine.Rigidbody".
				myName = a_rigidbody.gameObject.name + " " + typeof(Rigidbody).ToString();
				orginalConstraints = RigidbodyConstraints.None;
				originalKinematic = false;
			}
			else
			{
				myRigidbody = null;
				myVelocity = Vector3.zero;
				myAngleVelocity = Vector3.zero;
				myName = string.Empty;
				orginalConstraints = RigidbodyConstraints.None;
				originalKinematic = false;
				Debuger.LogWarning("PauseProtocolRigidBody, Rigidbody missing");
			}
		}
		
		public string GetName()
		{
			return myName;
		}
		
		/// <summary>
		/// Determines whether this instance is valid.
		/// </summary>
		/// <returns>
		/// <c>true</c> if this instance is valid; otherwise, <c>false</c>.
		/// </returns>
		public bool IsValid()
		{
			if (!myRigidbody)
			{
				Debuger.LogWarning(GetName() + " rigidbody missing");
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Some objets might not have to be paused, this allows to check during the class that won't be the case.
		/// </summary>
		/// <returns>
		/// <c>true</c> if this instance should pause; otherwise, <c>false</c>.
		/// </returns>
		public bool ShouldPause()
		{
			return true;
		}
		
		/// <summary>
		/// Pause the specified item
		/// </summary>
		public void Pause()
		{
			// Velocity and constraints are captured before freezing, because FreezeAll and
			// isKinematic replace what Unpause needs to restore.
			myVelocity = myRigidbody.velocity;
			myAngleVelocity = myRigidbody.angularVelocity;
			orginalConstraints = myRigidbody.constraints;
			myRigidbody.constraints = RigidbodyConstraints.FreezeAll;

            originalKinematic = myRigidbody.isKinematic;
            myRigidbody.isKinematic = true;
		}
		
		/// <summary>
		/// Unpauses the current item
		/// </summary>
		public void Unpause()
		{   
            // isKinematic is restored first, so velocities are written back only to a body that is
            // non-kinematic again.
            myRigidbody.isKinematic = originalKinematic;
            if (!myRigidbody.isKinematic){
                myRigidbody.velocity = myVelocity;
                myRigidbody.angularVelocity = myAngleVelocity;
            }
            // Constraints are restored last, after the velocities.
            myRigidbody.constraints = orginalConstraints;
		}
		
		public override bool Equals(object obj)
		{
			// Two interpreters are equal when they wrap the same Rigidbody, even if they are
			// separate struct values.
			return (typeof(RigidBodyPauseInterpreter) == obj.GetType() && ((RigidBodyPauseInterpreter)obj).myRigidbody == myRigidbody);
		}
		
		public override int GetHashCode()
		{
			return myRigidbody.GetHashCode();
		}
		
		public void SendMessage(string message, PauseMessageParameter parameter, SendMessageOptions options)
		{
		}
	}
}
