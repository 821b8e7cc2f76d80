using UnityEngine;
using System.Collections.Generic;

namespace WelnoVan.PauseTypes
{
	/// <summary>
	/// This is a struct, but its lists are references. Copies share the list contents, while
	/// currentInterpreterList is set separately on each copy.
	/// </summary>
	public struct PausingListing
	{
		public List<IPauseProtocolInterpreter> pauseInterpreterList;
		public List<IPauseProtocolInterpreter> nonPauseInterpreterList;
		public List<IPauseProtocolInterpreter> currentlyPauseList;
		
		//pointer
		public List<IPauseProtocolInterpreter> currentInterpreterList;
		private PauseController myPauseController;
		
		#region public references
		public List<IPauseProtocolInterpreter> SelectedList
		{
			get { return currentInterpreterList; }
		}
		#endregion 
		#region constructor
		public PausingListing(PauseController pause_controller)
		{
			pauseInterpreterList = new List<IPauseProtocolInterpreter>();
			nonPauseInterpreterList = new List<IPauseProtocolInterpreter>();
			currentlyPauseList = new List<IPauseProtocolInterpreter>();
			currentInterpreterList = null;
			myPauseController = pause_controller;
		}
		#endregion
		
		/// <summary>
		/// Makes sure interpreters are valid, returns false if any interpreter in the pause list is invalid
		/// </summary>
		public bool IsValid()
		{
			foreach(IPauseProtocolInterpreter pause in pauseInterpreterList)
				if(!pause.IsValid())
					return false;
			return true;
		}
		
		/// <summary>
		/// Sets the selected list of interpreters and returns it
		/// </summary>
		/// <returns>
		/// A <see cref="List<IPauseProtocolInterpreter>"/>
		/// </returns>
		/// <param name='inclusion'>
		/// Inclusion.
		/// </param>
		public List<IPauseProtocolInterpreter> SetSelectedList(PauseInclusion inclusion)
		{
			// Any inclusion other than Pause or DontPause leaves the selection null, and null is
			// returned.
			currentInterpreterList = null;
			if(inclusion == PauseInclusion.Pause) 
				currentInterpreterList = pauseInterpreterList;
			else if(inclusion == PauseInclusion.DontPause)
				currentInterpreterList = nonPauseInterpreterList;
			return currentInterpreterList;
		}
		
		/// <summary>
		/// Updates the list of things that can be added to the pause list
		/// </summary>
		public void RefreshPauseList()
		{
			//Refresh the list
			currentlyPauseList.Clear();
			// The list is rebuilt from scratch. Each entry must both want to pause and still be
			// valid.
			foreach(IPauseProtocolInterpreter pause in pauseInterpreterList)
				if(pause.ShouldPause() && pause.IsValid()) 
					currentlyPauseList.Add(pause);
			
			// The non-pause list overrides the pause list. Remove matches by Equals, which
			// interpreters define by their wrapped component, and it drops only the first match.
			foreach(IPauseProtocolInterpreter non_pause in nonPauseInterpreterList)
				currentlyPauseList.Remove(non_pause);
		}
		
		/// <summary>
		/// Pauses the current Pausable Listing
		/// </summary>
		public void Pause()
		{
			// The controller receives a copy of this struct, which shares the same lists.
			myPauseController.PauseIndividualListing(this);
		}

		/// <summary>
		/// UnPauses the current Pausable Listing
		/// </summary>
		public void Unpause()
		{
			myPauseController.UnpauseIndividualListing(this);
		}
	}
}
