using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
/// <summary>
/// Mediation IOC
/// 当View关联Object时(通过IL抓取下layer，使用SetField做了外部注入和事件注入)作为Object被创建MediationBinder会找到View的中介（Mediator）
/// 程序猿需要在Mediator中执行需要的操作,同时需要注册View需要侦听的事件，当事件触发时执行需要的操作
/// 4 Manual Registration and Removal
/// One draw-back to IL post-process auto-wiring is that it produces a virtual method that Unity must find and fire. 
/// Since the intended MonoBehaviour is now a generic MonoBehaviour view, there's no guarantee Unity will find it 
/// or fire it. If you produce Views outside of a Strange context, you need to make your own registration call. 
/// If you want to remove the Mediator as well, you need to make a teardown call.To do this, simply extend 
/// MonoBehaviour View and call the mediationBinder directly from a custom MonoBehaviour:
/// 5 If you don't even want to use IL auto-wiring, you can manually add Mediators by calling injectionBinder.Bind(IView).To(MyView)
/// </summary>

public class GameMediator : EventMediator
{
    [Inject]
    public GameView view { get; set; }

    /// <summary>
    /// Listens for clicks from the view and data changes from the context. Both go through the
    /// event chain, so the label updates only after the command has run.
    /// </summary>
    public override void OnRegister()
    {
        view.dispatcher.AddListener(GameView.CLICK_BUTTON, OnButtonClick);
        dispatcher.AddListener(GlobalEvent.DATACHANGED, OnDataChange);
    }

    private void OnButtonClick()
    {
        // The mediator does not change the model itself; GameComand does that and answers with
        // DATACHANGED.
        dispatcher.Dispatch(GlobalEvent.CHANGEDATA);
    }

    private void OnDataChange(IEvent evt)
    {
        // evt.data is the number sent by GameComand.
        view.Label.text = evt.data.ToString();
    }
}
