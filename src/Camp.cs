/*
 * Plain data holders: a camp's id with its list of relations to other camps, and a static explorer
 * counter.
 */
using System.Collections.Generic;

public class CampRelation
{
    public int campId;
    public CampState state;

    public CampRelation(int _campId, CampState _state)
    {
        campId = _campId;
        state = _state;
    }
}

public class Camp
{
    public int m_iCampID;
    public List<CampRelation> mRelationList = new List<CampRelation>(0);
}

public class xdRoleExplorer
{
    public static int g_Explorer = 0;
}
