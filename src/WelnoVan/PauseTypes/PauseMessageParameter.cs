/*
 * Carries the sending controller and one object of extra data as the single argument of each pause
 * message; the constructor sets both, and the read-only properties only expose them.
 */
using System;

using UnityEngine;

namespace WelnoVan.PauseTypes
{
    /**
        A message paramater passed in as the argument to pausing interpretor
        messages.
    */
    public struct PauseMessageParameter
    {
        private PauseController pause_controller;

        private UnityEngine.Object object_data;

        public PauseMessageParameter(PauseController pause, UnityEngine.Object the_object_data)
        {
            pause_controller = pause;

            object_data = the_object_data;
        }

        public PauseController PauseController
        {
            get { return pause_controller; }
        }

        /// <summary>
        /// Holds a message's own object data when it is set, else the controller's general data.
        /// </summary>
        public UnityEngine.Object ObjectData
        {
            get { return object_data; }
        }
    }
}
