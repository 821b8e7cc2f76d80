using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using WelnoVan.PauseTypes;

namespace WelnoVan
{
    /**
        Put this code on one unique game object in your program.
        Then access it as much as you like.
        This pause, freeze, pause, stop instrument, controller insntrument
        has support for a pause protocol.
    */
    public class PauseController : MonoBehaviour
    {
        //the pause's name, it can be anything .. haha... its an identifier
        public string pauseName;

        //should be activating the pause
        public bool activatePause;

        //is pause active or not
        private bool myPauseState = false;

        /**
            Decides what filters should be applied to the game objects
        */
        public ActiveFilterMask activeFilterMask;



        //controls layer filtering
        public PauseInclusion layerPausing;

        //selection of layers that should be pausing
        public LayerMask selectedLayers;



        //controls behaviour filtering
        public PauseInclusion behaviourPausing;
        //affects which game objects will be pauseable when behaviour is on the game object
        public List<TypeAttributes> selectedTypes;



        //controls tag filtering
        public PauseInclusion tagPausing;

        //sets what tags game objects should have been filtered
        public List<string> gameObjectTags;



        //controls user generated filter
        public PauseInclusion gameObjectPausing;

        //affects which game objects will be pauseable in the hierarchy
        public List<GameObjectAttributes> gameObjectAttributes;



        //controls custom filter
        public PauseInclusion customFilterPausing;

        //allows the users of the pause to define filters for future use
        public List<PauseCustomFilter> customFilters;




        //dont block components
        public DoNotBlockSpecialComponents dontBlockComponentsMask;

        //level destroy specifics
        public LevelDestroySettings levelDestroySettings;

        //a general pause object to be passed to all messages - it be anything .... its global haha
        public UnityEngine.Object generalData;

        //messages send when object is paused
        public List<MessageAttributes> pauseActivatedWillPauseMessageCalls;

        //messages send when object isn't paused
        public List<MessageAttributes> pauseActivatedWillNotPauseMessageCalls;

        //messages send when pause state is deactivated
        public List<MessageAttributes> pauseDeactivatedMessageCalls;



        //list of pausing game object keep track of them after filtering
        public List<PausingListing> myCurrentPauseListing;



        /**
            Interpreters connecting componennts to behaviours
        */
        private Dictionary<Type, InterpreterCreationFunction> myPauseCreation;

        /**
            Blocks pause support for the following types
        */
        private Dictionary<Type, Type> myPauseTypeBlocker;



        #region UNITY_COMPONENT_METHODS

        /**
            Called by unity & used generate pausing protocol for the following pausing controller
        */
        private void Reset ()
        {
            pauseActivatedWillPauseMessageCalls = new List<MessageAttributes> ();

            pauseActivatedWillNotPauseMessageCalls = new List<MessageAttributes> ();

            pauseDeactivatedMessageCalls = new List<MessageAttributes> ();

            // 192 is the pair of DoNotBlockSpecialComponents bits set by default on a fresh
            // component; any type whose bit is clear here gets added to the type blocker on the
            // first filtering pass.
            dontBlockComponentsMask = (DoNotBlockSpecialComponents)192;
        }

        /**
            Called by unity & used setting the object to don't destroy on load appropriately
        */
        protected void Awake ()
        {
            // These collections are built here and not in field initializers, so every query
            // method expects Awake to have run before it is called.
            myPauseCreation = new Dictionary<Type,InterpreterCreationFunction>();

            myPauseTypeBlocker = new Dictionary<Type, Type>();

            myCurrentPauseListing = new List<PausingListing>();

            // Registration uses the non-replacing overload, so a second call for the same type
            // returns false and the first creation function stays.
            InsertPauseInterpreterSuccessful(typeof(Behaviour), CreateStandardBehaviour);
            InsertPauseInterpreterSuccessful(typeof(Rigidbody), CreateStandardRigidbody);
            InsertPauseInterpreterSuccessful(typeof(TrailRenderer), CreateStandardTrailRenderer);
            InsertPauseInterpreterSuccessful(typeof(ParticleSystem), CreateStandardParticleSystem);
            InsertPauseInterpreterSuccessful(typeof(ParticleEmitter), CreateStandardParticleEmitter);
            InsertPauseInterpreterSuccessful(typeof(Animation), CreateStandardAnimation);

            // The setting is read only once, at Awake, so changing it later has no effect on
            // persistence; destruction on scene change is handled in OnLevelWasLoaded.
            if(levelDestroySettings == LevelDestroySettings.DontDestroyOnLoad)
            {
                DontDestroyOnLoad(gameObject);
            }
        }

        #endregion



        #region QUERYING_STUFF

        /**
            Get a pause interpreter for a specific game object
            filtering what it should do based on the user settings
        */
        public IPauseProtocolInterpreter GetPauseIntepretor(UnityEngine.Component component)
        {
            if(component == null) return new DummyPauseInterpreter();

            var c_type = component.GetType();

            // The lookup is by exact runtime type, so blocking a base type does not block its
            // subclasses unless each one is inserted.
            if(myPauseTypeBlocker.ContainsKey(c_type) == true)
            {
                return new DummyPauseInterpreter();
            }
            else if (myPauseCreation.ContainsKey(c_type) == true)
            {
                return myPauseCreation[c_type](component);
            }
            else if (typeof(Behaviour).IsInstanceOfType(component))
            {
                return myPauseCreation[typeof(Behaviour)](component);
            }
            else
            {
                // Components with no registered interpreter, such as Transform, get a dummy whose
                // ShouldPause is false, so they are listed but never paused.
                return new DummyPauseInterpreter();
            }
        }

        /// <summary>
        /// Each component maps to exactly one interpreter, so the result has the same count and
        /// order as the input.
        /// </summary>
        public List<IPauseProtocolInterpreter> GetPauseIntepretors(IEnumerable<UnityEngine.Component> components)
        {
            var return_list = new List<IPauseProtocolInterpreter>();

            foreach (var component in components)
            {
                return_list.Add(GetPauseIntepretor(component));
            }

            return return_list;
        }

        /**
            Get a pause interpreter for each behaviour on the game object.
            filtering what it should do based on the user settings
        */
        public List<IPauseProtocolInterpreter> GetPauseIntepretors (UnityEngine.GameObject game_object)
        {
            var list = game_object.GetComponents<UnityEngine.Component>();

            return GetPauseIntepretors(list);
        }

        /**
            Gets pausing listing for a GameObject.  
            It applies filtering to the pausing interpreters.
            It comes down to five mechanisms
            1) Layers
            2) Tags
            3) Game objects
            4) Behaviours
            5) Custom filters
        */
        public PausingListing GetFilteredPauseProtocols (UnityEngine.GameObject game_object)
        {
            #region BLOCK_UNNECESSARY_COMPONENTS

            // block particular system components from pausing support

            var exemptComponents = dontBlockComponentsMask;

            // Blockers are only ever added here, never removed, so setting a bit back on after a
            // filtering pass does not unblock the type; RemoveTypePauseBlockerSuccessful has to be
            // called for that.
            if((exemptComponents & DoNotBlockSpecialComponents.Camera) == 0)
            {
                InsertTypePauseBlockerSuccessful(typeof(Camera));
            }

            if((exemptComponents & DoNotBlockSpecialComponents.Light) == 0)
            {
                InsertTypePauseBlockerSuccessful(typeof(Light));
            }

            if((exemptComponents & DoNotBlockSpecialComponents.LensFlare) == 0)
            {
                InsertTypePauseBlockerSuccessful(typeof(LensFlare));
            }

            if((exemptComponents & DoNotBlockSpecialComponents.AudioListener) == 0)
            {
                InsertTypePauseBlockerSuccessful(typeof(AudioListener));
            }

            if((exemptComponents & DoNotBlockSpecialComponents.PauseController) == 0)
            {
                InsertTypePauseBlockerSuccessful(typeof(PauseController));
            }

            if((exemptComponents & DoNotBlockSpecialComponents.RigidBody) == 0)
            {
                InsertTypePauseBlockerSuccessful(typeof(Rigidbody));
            }

            if((exemptComponents & DoNotBlockSpecialComponents.ParticleSystems) == 0)
            {
                InsertTypePauseBlockerSuccessful(typeof(ParticleSystem));
                InsertTypePauseBlockerSuccessful(typeof(ParticleEmitter));
            }

            if((exemptComponents & DoNotBlockSpecialComponents.Animation) == 0)
            {
                InsertTypePauseBlockerSuccessful(typeof(Animation));
            }

            #endregion

            // Bits used below: 1 layer, 2 tag, 4 game object, 8 type, 16 custom; bit 32 is checked
            // later for advanced messages.
            int mask_value = (int)activeFilterMask;

            // Every enabled filter calls SetSelectedList on the same package, and each one adds
            // interpreters to SelectedList, so an object matched by several filters can be listed
            // more than once.
            var package = new PausingListing(this);

            FlagTest flag_test = new FlagTest();
            flag_test.mask_value = mask_value;

            // layer filter
            if(flag_test.Has(1)){
                package.SetSelectedList(layerPausing);

                // The layer index is turned into a single bit, for example layer 8 becomes 256,
                // and then tested against the selected layer mask.
                if(HasBitFlags((int)selectedLayers, 1 << game_object.layer))
                {
                    package.SelectedList.AddRange(GetPauseIntepretors(game_object));
                }
            }

            // tag filter
            if(flag_test.Has(2)){
                package.SetSelectedList(tagPausing);

                if(gameObjectTags.Contains(game_object.tag))
                {
                    package.SelectedList.AddRange(GetPauseIntepretors(game_object));
                }
            }

            // game object filter
            if(flag_test.Has(4)){
                package.SetSelectedList(gameObjectPausing);

                // A matching entry fires only when this exact object is the one being filtered;
                // children are added from their parent's pass, so a child object can also be
                // listed again on its own pass.
                foreach(var attributes in gameObjectAttributes)
                {
                    if(attributes.gameObject == game_object)
                    {
                        if(attributes.affects == GameObjectAttributes.PausingAffects.TheGameObject)
                        {
                            package.SelectedList.AddRange(GetPauseIntepretors(game_object));    
                        }
                        else if(attributes.affects == GameObjectAttributes.PausingAffects.GameObjectAndChildren)
                        {
                            var children = GetAllChildren(game_object);

                            foreach(var child in children)
                            {
                                package.SelectedList.AddRange(GetPauseIntepretors(child));
                            }
                        }
                        else if(attributes.affects == GameObjectAttributes.PausingAffects.RootAndChildren)
                        {
                            // This walks the whole hierarchy from the top-level root, so every
                            // object under the same root gets collected.
                            var children = GetAllChildren(game_object.transform.root.gameObject);

                            foreach(var child in children)
                            {
                                package.SelectedList.AddRange(GetPauseIntepretors(child));
                            }
                        }
                    }
                }
            }

            // type filter
            if(flag_test.Has(8)){
                package.SetSelectedList(behaviourPausing);
                
                foreach(var _type in selectedTypes)
                {
                    if(_type.script)
                    {
                        // The component is found by the script asset's name, so it matches only
                        // when the class name is the same as the script name.
                        var comp = game_object.GetComponent(_type.script.name);

                        if(comp)
                        {
                            if(_type.affects == TypeAttributes.PausingAffects.JustThisBehaviour)
                            {
                                package.SelectedList.Add(GetPauseIntepretor(comp));
                            }
                            else if(_type.affects == TypeAttributes.PausingAffects.TheGameObject)
                            {
                                package.SelectedList.AddRange(GetPauseIntepretors(game_object));
                            }
                            else if(_type.affects == TypeAttributes.PausingAffects.GameObjectAndChildren)
                            {
                                var children = GetAllChildren(game_object);

                                foreach(var child in children)
                                {
                                    package.SelectedList.AddRange(GetPauseIntepretors(child));
                                }
                            }
                            else if(_type.affects == TypeAttributes.PausingAffects.RootAndChildren)
                            {
                                var children = GetAllChildren(game_object.transform.root.gameObject);

                                foreach(var child in children)
                                {
                                    package.SelectedList.AddRange(GetPauseIntepretors(child));
                                }
                            }
                        }
                    }
                }
            }

            // custom filter
            if(flag_test.Has(16)){
                package.SetSelectedList(customFilterPausing);
                
                foreach(var customFilter in customFilters)
                {
                    // A null entry in the list is skipped because Unity's bool conversion is false
                    // for missing objects.
                    if(customFilter && customFilter.ShouldFilterThisObject(game_object, this, generalData))
                    {
                        var components = game_object.GetComponents<UnityEngine.Component>();

                        foreach(var component in components)
                        {
                            if(customFilter.FilterBehaviour(component, this, generalData))
                            {
                                package.SelectedList.Add(GetPauseIntepretor(component));
                            }
                        }
                    }
                }
            }

            return package;
        }

        #endregion



        #region PAUSING_UNPAUSING

        /**
            Pauses all of the interpreters in the pausing mask listings
            Inside this it calls all of the messages
        */
        public void PauseIndividualListing(PausingListing pausing_listing)
        {
            pausing_listing.RefreshPauseList();


            FlagTest flag_test = new FlagTest();
            flag_test.mask_value = (int)activeFilterMask;

            bool has_advance_options = flag_test.Has(32);


            // Only the advanced messages use per-message object data; the fixed WillPause and
            // WillNotPause messages always carry generalData.
            var non_pause_param = new PauseMessageParameter(this, generalData);

            foreach(var pause_interpreter in pausing_listing.nonPauseInterpreterList)
            {
                // message up the game object stating when pausing might occur

                if(has_advance_options == true)
                {
                    foreach(var message in pauseActivatedWillNotPauseMessageCalls)
                    {
                        UnityEngine.Object pause_object = generalData;

                        if(message.objectData)
                        {
                            pause_object = message.objectData;
                        }

                        var param = new PauseMessageParameter(this, pause_object);

                        pause_interpreter.SendMessage(message.messageCall, param, SendMessageOptions.DontRequireReceiver);
                    }
                }

                pause_interpreter.SendMessage("PauseControllerWillNotPause", non_pause_param, SendMessageOptions.DontRequireReceiver);
            }

            foreach(var pause_interpreter in pausing_listing.currentlyPauseList)
            {
                // message up the game object stating when pausing might occur

                if (has_advance_options == true)
                {
                    foreach(var message in pauseActivatedWillPauseMessageCalls)
                    {
                        UnityEngine.Object pause_object = generalData;

                        if(message.objectData)
                        {
                            pause_object = message.objectData;
                        }

                        var param = new PauseMessageParameter(this, pause_object);

                        pause_interpreter.SendMessage(message.messageCall, param, SendMessageOptions.DontRequireReceiver); 
                    }
                }

                // The message is sent before Pause, so a receiver can still act while the
                // component is running; dummy interpreters never pause.
                pause_interpreter.SendMessage("PauseControllerWillPause", non_pause_param, SendMessageOptions.DontRequireReceiver);

                if(pause_interpreter.ShouldPause() && pause_interpreter.IsValid())
                {
                    pause_interpreter.Pause();
                }
            }
        }

        /**
            Unpauses all of the interpreters in the currently pausing list
            Inside this it calls all of the messages
        */
        public void UnpauseIndividualListing (PausingListing pausing_listing)
        {
            foreach(var pause_interpreter in pausing_listing.currentlyPauseList)
            {
                // sends message up the game object that a unpause might occur

                if (pause_interpreter.IsValid() == true)
                {
                    pause_interpreter.SendMessage("PauseControllerResuming", new PauseMessageParameter(this, generalData), SendMessageOptions.DontRequireReceiver);

                    if((int)(activeFilterMask & ActiveFilterMask.AdvanceOptions) != 0)
                    {
                        foreach(var message in pauseDeactivatedMessageCalls)
                        {
                            UnityEngine.Object pause_object = generalData;

                            if(message.objectData)
                            {
                                pause_object = message.objectData;
                            }

                            pause_interpreter.SendMessage(message.messageCall, new PauseMessageParameter(this, pause_object), SendMessageOptions.DontRequireReceiver);
                        }
                    }

                    // This is checked again because a receiver of the messages above may have
                    // destroyed the component.
                    if(pause_interpreter.IsValid())
                    {
                        pause_interpreter.Unpause();
                    }
                }
            }
        }

        #endregion



        #region HELPER_METHODS

        // Internal helper method

        /**
            Checks to see if a specific flag is inside the active_filter mask
        */
        private bool HasBitFlags(int mask_value, int target_flags)
        {
            return (mask_value & target_flags) == 0 ? false : true;
        }

        #endregion



        #region STANDARD_BEHAVIOURS

        // the create function the standard behaviour interperter


        private static IPauseProtocolInterpreter CreateStandardBehaviour(UnityEngine.Component component)
        {
            return new BehaviourPauseInterpreter( (Behaviour)component );
        }

        private static IPauseProtocolInterpreter CreateStandardRigidbody(UnityEngine.Component component)
        {
            return new RigidBodyPauseInterpreter( (Rigidbody)component );
        }

        private static IPauseProtocolInterpreter CreateStandardTrailRenderer(UnityEngine.Component component)
        {
            return new TrailRendererPauseInterpreter( (TrailRenderer)component );
        }

        private static IPauseProtocolInterpreter CreateStandardParticleSystem(UnityEngine.Component component)
        {
            return new ParticleSystemPauseInterpreter( (ParticleSystem)component );
        }

        private static IPauseProtocolInterpreter CreateStandardParticleEmitter(UnityEngine.Component component)
        {
            return new ParticleEmitterPauseInterpreter( (ParticleEmitter)component );
        }

        private static IPauseProtocolInterpreter CreateStandardAnimation(UnityEngine.Component component)
        {
            return new AnimationPauseInterpreter( (Animation)component );
        }

        #endregion



        #region ADD_REMOVE_COMPONENTS

        /**
            Allows a type and create function to be added to the pausing interpreters
            This is for future oreinted approches
        */
        public bool InsertPauseInterpreterSuccessful(Type type, InterpreterCreationFunction create_funct, bool allow_replacing)
        {
            // Replacing lets a caller override a built-in interpreter, such as the Behaviour
            // fallback.
            if(allow_replacing)
            {
                myPauseCreation[type] = create_funct;
            }
            else
            {
                if(myPauseCreation.ContainsKey(type))
                {
                    return false;
                }

                myPauseCreation[type] = create_funct;
            }
        
            return true;
        }

        /**
            Allows a type and create function to be added to the pausing interpreters
        */
        public bool InsertPauseInterpreterSuccessful(Type type, InterpreterCreationFunction create_funct)
        {
            return InsertPauseInterpreterSuccessful(type, create_funct, false);
        }

        /**
            Allows a type to be added to the pausing interpreters blocker
        */
        public bool InsertTypePauseBlockerSuccessful(Type type)
        {
            if(myPauseTypeBlocker.ContainsKey(type) == false)
            {
                myPauseTypeBlocker[type] = type;

                return true;
            }

            return false;
        }

        /**
            Allows a type to be removed to the pausing interpreters blocker
        */
        public bool RemoveTypePauseBlockerSuccessful(Type type)
        {
            if(myPauseTypeBlocker.ContainsKey(type))
            {
                myPauseTypeBlocker.Remove(type);

                return true;
            }

            return false;
        }
        #endregion



        #region DELESTE_ON_LOAD_METHODS

        /**
            Perform delete on level load when the scene is loaded
        */
        protected void OnLevelWasLoaded()
        {
            if(levelDestroySettings == LevelDestroySettings.DestroyObjectOnNextScene)
            {
                DestroyObject(gameObject);
            }
            else if(levelDestroySettings == LevelDestroySettings.DestroyComponentOnNextScene)
            {
                DestroyObject(this);
            }
        }

        #endregion



        /**
            Get a list of all the children of a transform in the hieracrhy
        */
        protected List<GameObject> GetAllChildren(GameObject game_object)
        {
            var list = new List<GameObject>();

            // A null or destroyed object gives an empty list, not an exception.
            if(game_object)
            {
                Traverse(ref list, game_object);
            }

            return list;
        }

        /**
            Peforms a traversal to gettAllChildren
        */
        protected void Traverse(ref List<GameObject> list, GameObject game_obj)
        {
            // The start object is added first, so the result always includes the object itself as
            // well as all its descendants, depth first.
            list.Add(game_obj);

            foreach( Transform child in game_obj.transform)
            {
                Traverse(ref list, child.gameObject);
            }
        }

        /**
            Activates or deactivates the pause protocol when the pause request changes
        */
        protected void LateUpdate () 
        {
            // The public flag is the request and myPauseState is the applied state; comparing the
            // two once per frame means each change is acted on exactly once.
            if(activatePause == true && myPauseState == false){
                ActivatePauseProtocol();
            }
            
            if(myPauseState == true && activatePause == false){
                DeactivatePauseProtocol();
            }
        }

        public void ActivatePauseProtocol()
        {
            // Setting both flags here keeps LateUpdate from reversing a direct call in the same
            // frame.
            myPauseState = true;

            if(activatePause == false)
            {
                activatePause = true;
            }

            // Earlier listings are dropped without being unpaused, so calling this twice in a row
            // loses track of anything paused by the first call.
            myCurrentPauseListing.Clear();

            // Only active objects are returned, so objects that are inactive at pause time are
            // never listed or resumed.
            GameObject[] game_objects = (GameObject[])(UnityEngine.Object.FindObjectsOfType(typeof(GameObject)));

            foreach(var game_object in game_objects) 
            {
                // Objects whose names contain these fragments are always skipped, even if a filter
                // would select them.
                if(game_object.name.Contains("UI_Overhead") || game_object.name.Contains("GUI")
                    || game_object.name.Contains("healthUICamera")
                    || game_object.name.Contains("GameNetManager")
                    || game_object.name.Contains("NetTcpProtocol"))
                {
                    continue;
                }

                var pausing_listing = GetFilteredPauseProtocols(game_object);
                pausing_listing.Pause();

                myCurrentPauseListing.Add(pausing_listing);
            }
        }

        public void DeactivatePauseProtocol()
        {
            myPauseState = false;

            if(activatePause == true)
            {
                activatePause = false;
            }

            // The listing is kept after resume and cleared only when the next activation starts.
            foreach(var pausing_listing in myCurrentPauseListing)
            {
                pausing_listing.Unpause();
            }
        }

        private struct FlagTest
        {
            public int mask_value;

            public bool Has(int flags)
            {
                // This is true when any of the bits in flags is set, not only when all of them
                // are.
                return (mask_value & flags) > 0;
            }
        }
    }
}
