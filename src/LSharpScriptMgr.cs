/*
 * Hosts an L# (CLRSharp) environment that loads a script assembly and its debug symbols from game
 * assets, and lets host code create script objects and call their methods by name. Setup runs once
 * through initMy, which the lazy Instance getter triggers. It pre-resolves generic collection
 * types, registers a bind tool for each host delegate type, loads the module and then creates the
 * single ThreadContext. The call helpers all share that env and context, so they work only after
 * initMy has finished. Each helper picks an overload from the runtime types of the supplied
 * arguments and then invokes it through the context.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using CLRSharp;
using Mono.Cecil;
using Mono.Cecil.Cil;
using Mono.Cecil.Pdb;

/// <summary>
/// 负责L#脚本的管理
/// </summary>
public class LSharpScriptMgr
{
    /// <summary>
    /// Holds the one shared manager; it stays null until Instance is first read.
    /// </summary>
    private static LSharpScriptMgr g_this = null;
    /// <summary>
    /// A manager made with this constructor has no environment until initMy is called on it;
    /// Instance does both steps.
    /// </summary>
    public LSharpScriptMgr() { }
    public static LSharpScriptMgr Instance
    {
        get
        {
            // The first read creates the manager and runs initMy on it; later reads return the
            // same object.
            if (g_this == null)
            {
                g_this = new LSharpScriptMgr();
                g_this.initMy();
            }
            return g_this;
        }
    }
    /// <summary>
    /// Set once by initMy, whose early return checks it; every type lookup and method call below
    /// goes through it.
    /// </summary>
    private CLRSharp.CLRSharp_Environment env = null;
    /// <summary>
    /// Execution context for script calls, created only after the module is loaded; every Invoke
    /// below passes it.
    /// </summary>
    private ThreadContext context = null;
    /// <summary>
    /// Routes the environment's log output to Debuger at the matching severity.
    /// </summary>
    public class Logger : ICLRSharp_Logger
    {
        public void Log(string str)
        {
            Debuger.Log(str);
        }

        public void Log_Error(string str)
        {
            Debuger.LogError(str);
        }

        public void Log_Warning(string str)
        {
            Debuger.LogWarning(str);
        }
    }

    /// <summary>
    /// Host delegate signatures that script code can target; initMy gives each one a bind tool
    /// whose type arguments match its parameters.
    /// </summary>
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void FloatDelegate(GameObject go, float delta);
    public delegate void GameObjectDelegate(GameObject obj);
    public delegate void GuildTabardDelegate(bsGuildTabardData data);
    public delegate void IntCLRSharpDelegate(int @int, CLRSharp_Instance obj);
    public delegate void IntGameObjectDelegate(int @int, GameObject obj);
    public delegate void IntStringIntDelegate(int a, string b, int c);
    public delegate void KeyCodeDelegate(GameObject go, KeyCode key);
    public delegate void LabelColorDelegate(UILabel label, Color color);
    public delegate void ObjectDelegate(GameObject go, GameObject obj);
    public delegate void StringDelegate(string str);
    public delegate void StringIntStringDelegate(string a, int b, string c);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);
    public delegate void VoidDelegate(GameObject obj);
    public delegate int fsIntDel();
    public delegate void intIDicPackDelegate(int returnCode, System.Collections.IDictionary netMsg, packItem pack);
    public delegate void modifyItemCallback(int returnCode, string uuid);
    public delegate int sortDelegate(CLRSharp_Instance a, CLRSharp_Instance b);
    public delegate int sort2Delegate(bsRoleRunData a, bsRoleRunData b);
    public delegate int sort3Delegate(bsItemData a, bsItemData b);
    public delegate int sort4Delegate(bsInvadeHistoryData a, bsInvadeHistoryData b);
    public delegate int sort5Delegate(bsFriendData a, bsFriendData b);
    public delegate int sort6Delegate(bsMailData a, bsMailData b);
    public delegate int sort7Delegate(bsShopGoods a, bsShopGoods b);
    public delegate int sort8Delegate(bsQuestRunData a, bsQuestRunData b);
    public delegate int sort9Delegate(bsForgeRunData a, bsForgeRunData b);
    public delegate int sort10Delegate(bsRoleEquitmentRunData a, bsRoleEquitmentRunData b);

    public void Init()
    {

    }

    public void initMy()
    {
        // This guard makes repeated calls do nothing once the environment exists.
        if (env != null)
        {
            return;
        }

        env = new CLRSharp.CLRSharp_Environment(new Logger());
        // Each call resolves a closed generic host type through the environment before any script
        // code uses it; the returned type is not kept, so only the call's effect on env matters.
        env.GetType(typeof(List<int>));
        env.GetType(typeof(List<string>));
		env.GetType(typeof(List<Vector2>));
		env.GetType(typeof(List<Vector3>));
		env.GetType(typeof(List<GameObject>));
		env.GetType(typeof(List<bsItemData>));
		env.GetType(typeof(List<KeyValuePair<bsRoleRunData, int>>));
		env.GetType(typeof(List<CLRSharp_Instance>));
		env.GetType(typeof(BetterList<Byte>));

		env.GetType(typeof(Dictionary<string, string>));
        env.GetType(typeof(Dictionary<string, GameObject>));
        env.GetType(typeof(Dictionary<int, GameObject>));
		env.GetType(typeof(Dictionary<UILabel, Color>));
		env.GetType(typeof(Dictionary<int, CLRSharp_Instance>));
		env.GetType(typeof(Dictionary<int, float>));
		env.GetType(typeof(Dictionary<int, string>));
		env.GetType(typeof(Dictionary<int, List<Vector3>>));
		env.GetType(typeof(Dictionary<int, List<GameObject>>));
		env.GetType(typeof(Dictionary<int, List<CLRSharp_Instance>>));
		env.GetType(typeof(Dictionary<CLRSharp_Instance, CLRSharp_Instance>));
		env.GetType(typeof(Dictionary<CLRSharp_Instance, GameObject>));
		env.GetType(typeof(Dictionary<CLRSharp_Instance, int>));
		env.GetType(typeof(Dictionary<CLRSharp_Instance, List<Vector3>>));
		env.GetType(typeof(Dictionary<CLRSharp_Instance, float>));
		env.GetType(typeof(Dictionary<CLRSharp_Instance, string>));
        env.GetType(typeof(Dictionary<GameObject, CLRSharp_Instance>));
        env.GetType(typeof(Dictionary<GameObject, GameObject>));
		env.GetType(typeof(Dictionary<GameObject, bsRoleRunData>));
		env.GetType(typeof(Dictionary<bsItemData, int>));
		env.GetType(typeof(Dictionary<bsFuWenTaoZhuangData, int>));
		env.GetType(typeof(Dictionary<bsFuWenTaoZhuangData, List<bsFuWenRunData>>));
        env.GetType(typeof(Dictionary<int, bsRoleLevelExpData>));
        env.GetType(typeof(Dictionary<int, int>));
        env.GetType(typeof(Dictionary<int, int>));
		env.GetType(typeof(List<bsFriendData>));
		env.GetType(typeof(Dictionary<CLRSharp_Instance, List<CLRSharp_Instance>>));


		// Binds each delegate type to a tool whose generic arguments list the delegate's
		// parameters in order. For example, IntStringIntDelegate(int, string, int) gets
		// Delegate_BindTool<int, string, int>. Several GameObject-only delegates, including
		// UIEventListener.VoidDelegate, share the single-argument GameObject form.
		Delegate_Binder.RegBind(typeof(UIEventListener.VoidDelegate), new Delegate_BindTool<GameObject>());
		Delegate_Binder.RegBind(typeof(GameObjectDelegate), new Delegate_BindTool<GameObject>());
		Delegate_Binder.RegBind(typeof(VoidDelegate), new Delegate_BindTool<GameObject>());
		Delegate_Binder.RegBind(typeof(StringDelegate), new Delegate_BindTool<string>());
		Delegate_Binder.RegBind(typeof(GuildTabardDelegate), new Delegate_BindTool<bsGuildTabardData>());
		Delegate_Binder.RegBind(typeof(IntGameObjectDelegate), new Delegate_BindTool<int, GameObject>());
		Delegate_Binder.RegBind(typeof(LabelColorDelegate), new Delegate_BindTool<UILabel, Color>());
		Delegate_Binder.RegBind(typeof(IntStringIntDelegate), new Delegate_BindTool<int, string, int>());
		Delegate_Binder.RegBind(typeof(StringIntStringDelegate), new Delegate_BindTool<string, int, string>());
		Delegate_Binder.RegBind(typeof(BoolDelegate), new Delegate_BindTool<GameObject, bool>());
		Delegate_Binder.RegBind(typeof(FloatDelegate), new Delegate_BindTool<GameObject, float>());

		Delegate_Binder.RegBind(typeof(KeyCodeDelegate), new Delegate_BindTool<GameObject, KeyCode>());

		Delegate_Binder.RegBind(typeof(ObjectDelegate), new Delegate_BindTool<GameObject, GameObject>());
		Delegate_Binder.RegBind(typeof(VectorDelegate), new Delegate_BindTool<GameObject, Vector2>());

		Delegate_Binder.RegBind(typeof(intIDicPackDelegate), new Delegate_BindTool<int, System.Collections.IDictionary, packItem>());
		Delegate_Binder.RegBind(typeof(modifyItemCallback), new Delegate_BindTool<int, string>());

		// Delegates with a return value use the _Ret tool, which puts the return type first.
		// sort2Delegate returns int and takes two bsRoleRunData, so it is bound as
		// Delegate_BindTool_Ret<int, bsRoleRunData, bsRoleRunData>.
		Delegate_Binder.RegBind(typeof(sortDelegate), new Delegate_BindTool_Ret<int, CLRSharp_Instance, CLRSharp_Instance>());
		Delegate_Binder.RegBind(typeof(sort2Delegate), new Delegate_BindTool_Ret<int, bsRoleRunData, bsRoleRunData>());
		Delegate_Binder.RegBind(typeof(sort3Delegate), new Delegate_BindTool_Ret<int, bsItemData, bsItemData>());
		Delegate_Binder.RegBind(typeof(sort4Delegate), new Delegate_BindTool_Ret<int, bsInvadeHistoryData, bsInvadeHistoryData>());
		Delegate_Binder.RegBind(typeof(sort5Delegate), new Delegate_BindTool_Ret<int, bsFriendData, bsFriendData>());
		Delegate_Binder.RegBind(typeof(sort6Delegate), new Delegate_BindTool_Ret<int, bsMailData, bsMailData>());
    	Delegate_Binder.RegBind(typeof(sort7Delegate), new Delegate_BindTool_Ret<int,bsShopGoods,bsShopGoods>());
        Delegate_Binder.RegBind(typeof(sort8Delegate), new Delegate_BindTool_Ret<int, bsQuestRunData, bsQuestRunData>());
        Delegate_Binder.RegBind(typeof(sort9Delegate), new Delegate_BindTool_Ret<int, bsForgeRunData, bsForgeRunData>());
        Delegate_Binder.RegBind(typeof(sort10Delegate), new Delegate_BindTool_Ret<int, bsRoleEquitmentRunData,bsRoleEquitmentRunData>());


        //初始化FSharp环境
        fslSharpType.RegType();		

        {
            MemoryStream msdll = null;
            MemoryStream mspdb = null;
            TextAsset tdll = null;
            TextAsset tpdb = null;

            // Debug builds read the script and symbol bytes through resourceBundleMgr; other
            // builds read them from an asset bundle in the temporary cache folder.
            if (AppInst.bDebug)
            {
                tdll = resourceBundleMgr.myInst.GetDll("lspScript.dll");
                tpdb = resourceBundleMgr.myInst.GetDll("lspScript.pdb");
                msdll = new MemoryStream(tdll.bytes);
                mspdb = new MemoryStream(tpdb.bytes);
            }
            else {
                // Assets are told apart only by whether their lower-cased name contains .dll or
                // .pdb. If several match, the last one seen is kept; if none matches, that stream
                // is still null when passed to LoadModule.
                AssetBundle ab = AssetBundle.LoadFromFile(Application.temporaryCachePath + "/ssm/CSScript/lspScript.assetbundle");
                foreach (UnityEngine.Object o in ab.LoadAllAssets())
                {
                    if (o.name.ToLower().Contains(".dll"))
                    {
                        tdll = o as TextAsset;
                        msdll = new MemoryStream(tdll.bytes);
                    }
                    else if (o.name.ToLower().Contains(".pdb"))
                    {
                        tpdb = o as TextAsset;
                        mspdb = new MemoryStream(tpdb.bytes);
                    }
                }
            }
            // Symbols are read with the Cecil PDB reader, so the second stream is parsed as PDB
            // data alongside the assembly.
            env.LoadModule(msdll, mspdb, new Mono.Cecil.Pdb.PdbReaderProvider());
            Debuger.Log("LoadModule sm.dll done.");
            // The context is built only after the module is in the environment, and every call
            // helper below uses this context.
            context = new ThreadContext(env);
            Debuger.Log("Create ThreadContext for L#.");
        }
    }//end function

    /// <summary>
    /// Calls a static script method: the method is chosen by name plus the runtime types of the
    /// arguments and invoked with a null instance.
    /// </summary>
    public void callStaticFunc(string moduleName, string funcName, object[] param)
	{
        ICLRType type = env.GetType(moduleName);
		Debuger.Log("GetType:" + type.Name);

        // Both null and empty argument arrays take the parameterless lookup below. Every element
        // must be non-null, because its GetType() supplies the signature; passing {5, "a"} looks
        // up funcName(Int32, String).
        if (param != null && param.Length>0) {//有参数
            MethodParamList mps = MethodParamList.Make();
            for(int i=0; i<param.Length; i++) {
                mps.Add(env.GetType(param[i].GetType()));
            }
            IMethod func = type.GetMethod(funcName, mps);
            func.Invoke(context, null, param);
        }else{//无参数
            IMethod func = type.GetMethod(funcName, CLRSharp.MethodParamList.constEmpty());
            func.Invoke(context, null, null);
        }
    }


    /// <summary>
    /// Builds a script object by looking up the .ctor overload that matches the argument types and
    /// invoking it with a null instance. The value Invoke returns is the new object handed back to
    /// the caller.
    /// </summary>
    public object createInst(string moduleName, object[] param) {
        ICLRType type = env.GetType(moduleName);
        IMethod func=null;
        object ret = null;

        if (param != null && param.Length > 0) {//有参数
            MethodParamList mps = MethodParamList.Make();
            for (int i = 0; i < param.Length; i++) {
                mps.Add(env.GetType(param[i].GetType()));
            }
            func = type.GetMethod(".ctor", mps);
            ret = func.Invoke(context, null, param);
        } else {//无参数
            func = type.GetMethod(".ctor", CLRSharp.MethodParamList.constEmpty());
            ret = func.Invoke(context, null, null);
        }
        return ret;
    }

    /// <summary>
    /// Always constructs with the parameterless constructor, then calls funcName on the new object.
    /// That method's return value is dropped and the object itself is returned, ready to pass to
    /// callFunc.
    /// </summary>
    public object createAndCallFunc(string moduleName, string funcName, object[] param)
    {
        ICLRType type = env.GetType(moduleName);
        IMethod func0 = type.GetMethod(".ctor", CLRSharp.MethodParamList.constEmpty());

        object module = func0.Invoke(context, null, null);

        if (param != null && param.Length > 0)
        {//有参数
            MethodParamList mps = MethodParamList.Make();
            for (int i = 0; i < param.Length; i++)
            {
                mps.Add(env.GetType(param[i].GetType()));
            }
            IMethod func = type.GetMethod(funcName, mps);
            func.Invoke(context, module, param);
        }
        else
        {//无参数
            IMethod func = type.GetMethod(funcName, CLRSharp.MethodParamList.constEmpty());
            func.Invoke(context, module, null);
        }

        return module;
    }


    /// <summary>
    /// Calls an instance method on an object from createInst or createAndCallFunc. The object must
    /// be a CLRSharp_Instance or the cast throws. Its type is looked up again by name in env, and
    /// the overload is chosen from the argument runtime types as in callStaticFunc.
    /// </summary>
    public void callFunc(object module, string funcName, object[] param)
    {
        CLRSharp_Instance inst = (CLRSharp_Instance)module;
        ICLRType type = env.GetType((inst.type as ICLRType).Name);


        if (param != null && param.Length > 0)
        {//有参数
            MethodParamList mps = MethodParamList.Make();
            for (int i = 0; i < param.Length; i++)
            {
                mps.Add(env.GetType(param[i].GetType()));
            }
            IMethod func = type.GetMethod(funcName, mps);
            func.Invoke(context, module, param);
        }
        else
        {//无参数
            IMethod func = type.GetMethod(funcName, CLRSharp.MethodParamList.constEmpty());
            func.Invoke(context, module, null);
        }
    }

    private void Start()
    {
    }

    private void Update()
    {
    }
}
