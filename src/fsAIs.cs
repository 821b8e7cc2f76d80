/*
 * Sets up one fsAI per role in dicData and hosts the run points those AIs share. Every run AI gets
 * the same _lstFSRunPos instances, so bPossessed changes made by one role's legs are seen by the
 * others. Each run role starts on a distinct random run point, which is marked as claimed before
 * its AI starts. ShutDown stops every created AI's coroutines and forgets them.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

# region fsPos
/// <summary>
/// A location plus a flag marking it as held by a role. Instances are shared by reference, so the
/// flag acts as a claim visible to every holder.
/// </summary>
public class fsPos
{
    public fsPos(Vector3 _pos,bool _bPossessed = false)
    {
        pos = _pos;
        bPossessed = _bPossessed;
    }

    public Vector3 pos;
    public bool bPossessed;
}
#endregion

public class fsAIs
{
    #region variety max
    const int MAX_FIXED_STANDBY_COUNT = 4;
    const int MAX_PREADD_FIXED_STANDBY_COUNT = 0;
    #endregion
    
    #region variety list
    List<GameObject> _lstFixedStandbyRole;
    List<GameObject> _lstUnFixedRole;
    List<Vector3> _lstFixedStandbyPos;
    /// <summary>
    /// One fsPos per entry of lstPoints passed to Initialize. fsAI legs read it through lstFSRunPos
    /// to test for blocking roles.
    /// </summary>
    List<fsPos> _lstFSRunPos = new List<fsPos>();
	#endregion

    public List<fsPos> lstFSRunPos
    {
        get { return this._lstFSRunPos; }
    }

    List<fsAI> _lstAI = new List<fsAI>();
    
    #region Public method
    public fsAIs()
    {
        
    }

    /// <summary>
    /// Template speeds are divided by 100 before they reach each fsAI. Every role key must exist in
    /// dicData, because its data is looked up by indexer.
    /// </summary>
    public void Initialize(Dictionary<GameObject, bsRoleRunData> dicData, List<Vector3> lstStandby, List<Vector3> lstPoints)
    {
        List<GameObject> lstKey = dicData.Keys.ToList();
        _lstAI.Clear();

        _lstFixedStandbyPos = lstStandby;
        foreach (Vector3 pos in lstPoints)
        {
            _lstFSRunPos.Add(new fsPos(pos));
        }

        _lstFixedStandbyRole = uiUtils.ListRandomPicker<GameObject>(lstKey, 0);
        _lstUnFixedRole = lstKey.Exclude<GameObject>(_lstFixedStandbyRole);

        List<Vector3> lstFixed = uiUtils.ListRandomPicker<Vector3>(_lstFixedStandbyPos, 0);
        List<Vector3> lstUnfixed = _lstFixedStandbyPos.Exclude<Vector3>(lstFixed);
        for (int curCount = 0; curCount < 0; curCount++)
        {
            if (_lstFixedStandbyRole.Count <= curCount )
            {
                return;
            }

            GameObject role = _lstFixedStandbyRole[curCount];
            
            bsRoleRunData target = dicData[role];
            fsAI ai = new fsAI(_lstFixedStandbyRole[curCount], target.tplData.walk_speed / 100f, target.tplData.run_speed / 100f);
            ai.Initialize(this, fsAI.GOMethod.Standby, new fsPos(lstFixed[curCount]));
            ai.GO();
            _lstAI.Add(ai);
        }

        if (_lstUnFixedRole.Count == 0)
        {
            return;
        }
        int curPreAddStandbyCount = 0;
        for (int i = 0; curPreAddStandbyCount < MAX_PREADD_FIXED_STANDBY_COUNT; i++)
        {
            if (_lstUnFixedRole.Count == 0)
            {
                return;
            }

            int god = UnityEngine.Random.Range(0, MAX_PREADD_FIXED_STANDBY_COUNT + _lstFSRunPos.Count);
            if (god < MAX_PREADD_FIXED_STANDBY_COUNT)
            {
                GameObject role = uiUtils.ListRandomPicker<GameObject>(_lstUnFixedRole, 1)[0];
                _lstFixedStandbyRole.Add(role);
                _lstUnFixedRole.Remove(role);
                bsRoleRunData target = dicData[role];
                fsAI ai = new fsAI(role, target.tplData.walk_speed / 100f, target.tplData.run_speed / 100f);
                ai.Initialize(this, fsAI.GOMethod.Standby, new fsPos(lstUnfixed[curPreAddStandbyCount]));
                ai.GO();
                _lstAI.Add(ai);
                curPreAddStandbyCount++;
            }
        }

        if (_lstUnFixedRole.Count == 0)
        {
            return;
        }

        // Collects the starting points chosen so far, so that no two run roles begin on the same
        // point.
        List<fsPos> lstOriginPos = new List<fsPos>();
        foreach (GameObject role in _lstUnFixedRole)
        {
			bsRoleRunData target = dicData[role];
            fsAI ai = new fsAI(role, target.tplData.walk_speed / 100f, target.tplData.run_speed/100f);
          
			fsPos standbyPos = _getRoleOriginPosition(lstOriginPos);
			// Claimed before the AI starts, so other roles' legs treat the starting point as
			// occupied.
			standbyPos.bPossessed = true;
			lstOriginPos.Add(standbyPos);
			ai.Initialize(this, fsAI.GOMethod.Run, standbyPos, _lstFSRunPos);
			ai.GO();
			_lstAI.Add(ai);
        }
    }

    /// <summary>
    /// Returns a random run point that is not within 0.01 of any point in lstExclude. The result is
    /// the shared instance itself, not a copy.
    /// </summary>
    fsPos _getRoleOriginPosition(List<fsPos> lstExclude)
    {
        List<fsPos> tmp = new List<fsPos>();
        foreach (fsPos pos in _lstFSRunPos)
        {
            tmp.Add(pos);
        }

        foreach (fsPos pos in lstExclude)
        {
            foreach (fsPos tmpPos in tmp)
            {
                if (Vector3.Distance(pos.pos, tmpPos.pos) <= 0.01f)
                {
                    tmp.Remove(tmpPos);
					// Leaving the inner loop right after Remove is required, because continuing a
					// foreach over a List after changing it throws.
					break;
                }
            }
        }

        // When every point is taken, the error is logged and a new point at the origin is
        // returned; that point is not part of the shared list.
        if (tmp.Count == 0)
        {
            Debuger.LogError("_getRoleOriginPosition,tmp.Count == 0");
            return new fsPos(Vector3.zero);
        }

        int god = UnityEngine.Random.Range(0, tmp.Count);
        return tmp[god];
    }


	/// <summary>
	/// Only coroutines are stopped. The bPossessed flags on the shared points are left as they
	/// were.
	/// </summary>
	public void ShutDown()
	{
		foreach(fsAI ai in _lstAI)
		{
			ai.StopAllMoveRudely();
		}
		_lstAI.Clear();
	}
    #endregion
}
