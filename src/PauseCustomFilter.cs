using UnityEngine;

public class PauseCustomFilter : MonoBehaviour
{
    /**
        Should a the following filter be applied to the game object
    */
    public virtual bool ShouldFilterThisObject (GameObject gameObj, WelnoVan.PauseController pause_controller, object object_data)
    {
        // By default every object is accepted; subclasses override this to narrow the selection.
        return true;
    }

    /**
        Should the specific behaviour be included in the pausing mask
    */
    public virtual bool FilterBehaviour (Component component, WelnoVan.PauseController pause_controller, object object_data)
    {
        // By default every component of an accepted object is included.
        return true;
    }
}
