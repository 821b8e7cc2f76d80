using System;

using UnityEngine;

namespace WelnoVan.PauseTypes
{
    /// <summary>
    /// This is a no-op interpreter: it is always valid and never pauses, so unsupported or blocked
    /// components pass through safely.
    /// </summary>
    internal struct DummyPauseInterpreter : IPauseProtocolInterpreter
    {
        public bool IsValid()
        {
            return true;
        }

        public string GetName ()
        {
            return "Dummy";
        }

        public void Pause()
        {

        }

        public void Unpause()
        {

        }

        public bool ShouldPause()
        {
            return false;
        }

        public void SendMessage (string message, PauseMessageParameter parameter, SendMessageOptions options)
        {

        }

        public override bool Equals(object obj) {
            // All dummies compare equal to each other, because the struct has no state.
            return obj != null && typeof(DummyPauseInterpreter) == obj.GetType();
        }

        public override int GetHashCode ()
        {
            return base.GetHashCode ();
        }
    }

    /**
        Limits pausing to a specific game object in the hierarchy
    */
    [System.Serializable]
    public class GameObjectAttributes
    {
        public GameObject gameObject;
        public PausingAffects affects;

        /**
            How pausing affects are perform on the selected game object
        */
        public enum PausingAffects
        {
            TheGameObject,
            GameObjectAndChildren,
            RootAndChildren
        }
    }

    /**
        A message to send to the pausing interpreters, with optional object data
    */
    [System.Serializable]
    public class MessageAttributes
    {
        public string messageCall;
        public UnityEngine.Object objectData;
    }
}
