using UnityEngine;

/// <summary>
/// 警觉状态
/// </summary>
public class StateRoleAlert : StateBase<RoleLogic>
{
    /// <summary>
    /// Alert state: takes params on entry and does nothing each frame.
    /// </summary>
    public StateRoleAlert(int iStateID)
        : base(iStateID)
        {   }
        /// <summary>
        /// 增加状态时执行。
        /// 或者从其他状态切到该状态时执行
        /// </summary>
        /// <param name="iFromStateID"></param>
        public override void OnActive(int iFromStateID, object[] param)
        {
            base.OnActive(iFromStateID, param);
        }

        /// <summary>
        /// 每帧更新
        /// </summary>
        public override void Update()
        {
           
        }
}
