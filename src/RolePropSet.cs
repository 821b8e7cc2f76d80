/*
 * Holds one named list of 81 double property values, indexed by property number.
 */
using System.Collections.Generic;

public class RolePropSet
{
    public string name = "defProp";
    public List<double> mPropList = new List<double>(0);

    public RolePropSet()
    {
        for (int propCount = 81, p = 0; p < propCount; p++)
        {
            mPropList.Add(0d);
        }
    }

    /// <summary>
    /// Fills entry p with p + addJiami, the shadow form of an all-zero set.
    /// </summary>
    public RolePropSet(float addJiami)
    {
        for (int propCount = 81, p = 0; p < propCount; p++)
        {
            mPropList.Add(p + addJiami);
        }
    }
}
