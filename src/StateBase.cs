/// <summary>
/// Base for the states in FSMBase. It holds a fixed ID, the owning machine and that machine's
/// agent, and an active flag that OnActive sets and OnExit clears. It also keeps the parameters
/// from the latest activation. Virtual hooks do nothing by default and CanChange allows every
/// transition, so subclasses override only what they need.
/// </summary>
public class StateBase<T>
{
    #region variables
    private bool _bActive;
    private int _iStateID;
    private FSMBase<T> _fsm;
    #endregion

    #region data members
    /// <summary>
    /// 状态附带携带的参数
    /// </summary>
	public object[] mParams = new object[] { };
    /// <summary>
    /// Holds the default value until SetFSM copies the machine's agent during AddState, so
    /// overrides that use it need the state to be registered first.
    /// </summary>
    public T mAgent = default(T) ;
    #endregion data members

    #region methods
    /// <summary>
    /// 该状态的ID
    /// </summary>
    public int StateID
    {
        get
        {
            return _iStateID;
        }
    }

    /// <summary>
    /// 该状态属于哪个状态机
    /// </summary>
    public FSMBase<T> FSM
    {
        get
        {
            return _fsm;
        }
    }

    /// <summary>
    /// 该状态是否是活跃状态
    /// </summary>
    /// <returns></returns>
    public bool IsActive()
    {
        return _bActive;
    }

    public void SetFSM(FSMBase<T> fsm)
    {
        _fsm = fsm;
        mAgent = fsm.mAgent;
    }

    #endregion methods

    #region virtual methods
    public StateBase(int iStateID)
    {
        _iStateID = iStateID;
        _bActive = false;
    }

    /// <summary>
    /// 增加状态时执行。
    /// 或者从其他状态切到该状态时执行
    /// </summary>
    /// <param name="iFromStateID"></param>
    public virtual void OnActive(int iFromStateID , params System.Object [] param)
    {
        _bActive = true;
        // Keeps a reference to the caller's array, not a copy, and replaces the previous
        // parameters.
        this.mParams = param;
    }

    /// <summary>
    /// 从该状态切换到另外一个状态执行
    /// </summary>
    /// <param name="iToStateID"></param>
    public virtual void OnExit(int iToStateID)
    {
        _bActive = false;
    }

    public virtual void Update()
    {

    }


    public virtual void CloseUpdate()
    {

    }

    public virtual void init()
    {

    }

    /// <summary>
    /// 状态能否切换，默认可切换
    /// </summary>
    /// <param name="iToStateID"></param>
    /// <returns></returns>
    public virtual bool CanChange(int iToStateID)
    {
        return true ; 
    }

    /// <summary>
    /// 处理状态机发来的事件
    /// </summary>
    public virtual void OnFSMEvent(FSMEvent aEvent)
    {
    }

    /// <summary>
    /// 清除内存
    /// </summary>
    public void ClearParams()
    {
        // Clears the elements of that shared array, then drops the reference; mParams stays null
        // until the next OnActive.
        if (mParams != null)
        {
            System.Array.Clear(mParams, 0, mParams.Length);
            mParams = null;
        }
    }
    #endregion virtual methods
}
