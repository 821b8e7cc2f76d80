using System;
using strange.extensions.command.impl;
using strange.extensions.context.impl;
using UnityEngine;

/// <summary>
/// Handles CHANGEDATA: stores a random 0–9 in the model and broadcasts it as DATACHANGED.
/// </summary>
public class GameComand : EventCommand
{
    [Inject]
    public IGameModel model { get; set; }

    public override void Execute()
    {
        (model as GameModel).number = UnityEngine.Random.Range(0, 10);
        // The payload is the new number, which GameMediator shows as text.
        dispatcher.Dispatch(GlobalEvent.DATACHANGED, (model as GameModel).number);
    }

}

public class GlobalEvent
{

    public const string CHANGEDATA = "changedata";
    public const string DATACHANGED = "datachanged";
}

/// <summary>
/// Strange提供了以下我们需要的东西 1命令处理 2事件的分发和处理 3布局管理 4依赖注入
/// 继承该类以创建上下文
/// 上下文是Strange中用于实现MVCS“组合根”的类
/// 其中基本配置包括<list type="bullet">
///     <item>
///         Mapping the core framework bindings.
///     </item>
///     <item>
///         Mapping the project's bindings. To do this you must override mapBindings().
///     </item>
///     <item>
///         Creating any Views already listed in the context view.
///     </item>
///     <item>
///         Launching any code that must be fired during the start-up sequence.
///         To do this you must override postBindings().
///     </item>
/// </list>
/// </summary>

/// <summary>
/// Strange中di的实现主要是SetInject修饰Model实体的属性
/// 1绑定如下 
/// injectionBinder.Bind((IModel));
/// 2注入如下
/// [Inject]
/// public IModel model 
/// {
///    get;
///    set;
/// }
/// </summary>

/// <summary>
/// Strange中事件的分发和处理
/// 1绑定如下 
/// commandBinder.Bind(GlobalEvent.CLICK).To<OnClickComand>();
/// 2注入如下
/// [Inject]
/// public IDispatcher dispatcher { get; set; }
/// dispatcher.Dispatch(GlobalEvent.CLICK,(model as GameModel).Data);
/// public void Execute()
/// {
///     (model as GameModel).Data = "1+2=" + (1 + 2);
///     Debug.Log("det================10" + (model as GameModel).Data);
/// }
/// </summary>


public class GameMainLogic : MVCSContext
{
	public GameMainLogic(MonoBehaviour view):base(view)
	{
        
	}
	// 注意：默认依赖mapBindings()绑定编译器绑定基本绑定，如果重写该方法，必须mapBindings()。
	protected override void mapBindings()
	{
        // Singleton binding, so the command and any other injection share one model.
        injectionBinder.Bind<IGameModel>().To<GameModel>().ToSingleton();

		mediationBinder.Bind<GameView>().To<GameMediator>();
		// Each CHANGEDATA dispatch builds and runs a new GameComand.
		commandBinder.Bind(GlobalEvent.CHANGEDATA).To<GameComand>();
	}

    public override void Launch()
    {
    }
}
