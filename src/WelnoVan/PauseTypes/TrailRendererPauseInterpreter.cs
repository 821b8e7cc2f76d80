using UnityEngine;

namespace WelnoVan.PauseTypes
{
	/// <summary>
	/// Wraps one TrailRenderer. Pause saves trail time in this struct copy, so Unpause must be
	/// called on the same stored instance.
	/// </summary>
	public struct TrailRendererPauseInterpreter : IPauseProtocolInterpreter
	{
		TrailRenderer myTrailRenderer;
		float myOrginalTime;
		string myName;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="WelnoVan.PauseTypes.TrailRendererPauseInterpreter"/> struct.
		/// </summary>
		/// <param name='a_trail_renderer'>
		/// The trail renderer to pause.
		/// </param>
		public TrailRendererPauseInterpreter(TrailRenderer a_trail_renderer)
		{
			if (a_trail_renderer)
			{
				myTrailRenderer = a_trail_renderer;
				myOrginalTime = 0;
				myName = a_trail_renderer.gameObject.name + " " + typeof(TrailRenderer).ToString();
			}
			else
			{
				myTrailRenderer = null;
				myOrginalTime = 0;
				myName = string.Empty;
				Debuger.LogWarning(" Trail Renderer is Invalid");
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
			if (!myTrailRenderer)
			{
				Debuger.LogWarning(myName + " Trailer Renderer missing");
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
			myOrginalTime = myTrailRenderer.time;
			// With infinite time, existing trail segments never expire, so the trail holds its
			// shape while paused.
			myTrailRenderer.time = float.PositiveInfinity;
		}
		
		/// <summary>
		/// Unpauses the current item
		/// </summary>
		public void Unpause()
		{   
			// Puts back the time captured by the last Pause. Before any Pause this value is 0.
			myTrailRenderer.time = myOrginalTime;
		}
		
		public override bool Equals(object obj)
		{
			// Two interpreters are equal when they wrap the same TrailRenderer.
			return (typeof(TrailRendererPauseInterpreter) == obj.GetType() && ((TrailRendererPauseInterpreter)obj).myTrailRenderer == myTrailRenderer);
		}
		
		public override int GetHashCode()
		{
			return myTrailRenderer.GetHashCode();
		}
		
		public void SendMessage(string message, PauseMessageParameter parameter, SendMessageOptions options)
		{
		}
	}
}
