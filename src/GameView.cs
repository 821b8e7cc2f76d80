/*
 * Panel that turns a click on its Button into a CLICK_BUTTON event on its own dispatcher and
 * ignores other clicks.
 */
using BaseUI;
using UnityEngine;
using strange.extensions.dispatcher.eventdispatcher.api;

public class GameView : BasePanel
{
    public GameObject Button;
    public UILabel Label;

    internal const string CLICK_BUTTON = "ClickButton";

    public override void OnItemClick(GameObject go, string pathInHierarchy)
    {
        if (go == Button)
        {
            dispatcher.Dispatch(CLICK_BUTTON);
        }

    }
}
