/*
 * Numeric helpers: a Unix time stamp, linear attribute growth formulas, and conversions of
 * attribute changes under three flag-selected modes. It also has 2D geometry that tests whether a
 * point lies inside a four-cornered shape and whether a circle touches that shape. rectInsCycle
 * combines isContain, GetMinDistance and squared lengths to answer the circle test.
 */
using UnityEngine;

public static class mathFunc
{
    public static long getTimeStamp()
    {
        // Subtracts the .NET tick count of the Unix epoch from the current UTC ticks and divides
        // by 10,000,000 ticks per second, giving whole seconds.
        return (System.DateTime.Now.ToUniversalTime().Ticks - 621355968000000000) / 10000000;
    }

    //参数：d[0]:白值，d[1]:绿值，level:当前等级，starModify：当前品质倍率
    public static float propBaseAdd(float[] d,
                                    float level,
                                    float starModify,
                                    float evolveK,
                                    float evolvePercent = 0f,
                                    float evolvePercent1 = 0f,
                                    float evolveNumber = 0)
    {
        // Example: d = [10, 2], level 5, starModify 0.5, evolvePercent 0.1, evolveNumber 3 and
        // evolvePercent1 50 give (10 + 10) × 1.5 × 1.1 + 3 + 0.5 = 36.5. d needs at least two
        // entries.
        return (d[0] + d[1] * level) * (starModify + 1) * (1.0f + evolvePercent) + evolveNumber + evolvePercent1 * 0.01f;
    }

    public static float levelAdd(float[] d, float level)
    {
        // Reads d[2] and d[3], so d needs at least four entries; level 1 returns d[2], and each
        // further level adds d[3].
        return d[2] + d[3] * (level - 1);
    }

    public static float levelAdd2(float[] d, float level)
    {
        return d[0] + d[1] * (level - 1);
    }

    #region 技能数出计算
    public static float math_skill_coldtime(float b, float q, float dModify)
    {
        float x = 0.9f;
        return x;
    }

    public static float math_skill_spellLength(float b, float q, float dModify)
    {
        float x = 0.9f;
        return x;
    }

    public static float math_magic_modify(float b, float q, float qModify)
    {
        float x = 0.9f;
        return x;
    }

    public static float math_lvl_modify(float b, float q, float qModify)
    {
        float x = 0.9f;
        return x;
    }

    public static float math_effect_clac_value(float roleSpell,
                                               float spellModify,
                                               float skillLvl,
                                               float lvlModify)
    {
        float x = 0.9f;
        return x;
    }

    public static float math_sustain_time(float b, float q, float qModify)
    {
        float x = 0.9f;
        return x;
    }
    #endregion
    #region 属性数值计算
    public static float math_prop_change_value(float b,
                                               float q,
                                               float qModify,
                                               float skillLvl,
                                               float lvlModify)
    {
        float x = 0.9f;
        return x;
    }

    /// <summary>
    /// Flags are checked in the order isTransCehua3, isTransCehua2, isTransCehua, so the first true
    /// one wins and the rest are ignored. The modes give changeValue × 0.0004, a value worked out
    /// in 100/value space, changeValue × 0.01, or changeValue unchanged. In the isTransCehua2 mode,
    /// baseProp 50 and changeValue 2 give 100 / (2 + 2) − 50 = −25.
    /// </summary>
    public static float math_prop_type_add(float baseProp,
                                           float changeValue,
                                           bool isTransCehua,
                                           bool isTransCehua2,
                                           bool isTransCehua3)
    {
        if (isTransCehua3)
        {
            float x3 = changeValue * 0.0004f;
            return x3;
        }
        else if (isTransCehua2)
        {
            float x2 = 100f / (100 / baseProp + changeValue);
            x2 -= baseProp;
            return x2;
        }
        else if (isTransCehua)
        {
            float x1 = changeValue * 0.01f;
            return x1;
        }
        float x = changeValue;
        return x;
    }

    /// <summary>
    /// Mirror of math_prop_type_add with the sign flipped in every mode; in the isTransCehua2 mode,
    /// baseProp 50 and changeValue 2 give 50 − 25 = 25.
    /// </summary>
    public static float math_prop_type_reduce(float baseProp,
                                              float changeValue,
                                              bool isTransCehua,
                                              bool isTransCehua2,
                                              bool isTransCehua3)
    {
        if (isTransCehua3)
        {
            float x3 = -changeValue * 0.0004f;
            return x3;
        }
        else if (isTransCehua2)
        {
            float x2 = 100f / (100 / baseProp + changeValue);
            x2 = baseProp - x2;
            return x2;
        }
        else if (isTransCehua)
        {
            float x1 = -changeValue * 0.01f;
            return x1;
        }
        float x = -changeValue;
        return x;
    }

    public static float math_prop_type_add_per(float b,
                                               float cv,
                                               bool isTransCehua,
                                               bool isTransCehua2,
                                               bool isTransCehua3)
    {
        // cv is a percentage and is scaled by 0.01 first. The isTransCehua3 and isTransCehua modes
        // both multiply out to b × cv, the same as the default, because 2500 × 0.0004 and 100 ×
        // 0.01 are both 1. The isTransCehua2 mode gives b / (1 + cv) − b: b 50 and cv 25 give 100
        // / (2 + 0.5) − 50 = −10.
        cv *= 0.01f;
        if (isTransCehua3)
        {
            float x3 = b * 2500f * cv * 0.0004f;
            return x3;
        }
        else if (isTransCehua2)
        {
            float mdf = 100f / b;
            float x2 = 100f / (mdf + mdf * cv);
            x2 -= b;
            return x2;
        }
        else if (isTransCehua)
        {
            float x1 = b * 100 * cv * 0.01f;
            return x1;
        }
        float x = b * cv;
        return x;
    }

    public static float math_prop_type_reduce_per(float b,
                                                  float cv,
                                                  bool isTransCehua,
                                                  bool isTransCehua2,
                                                  bool isTransCehua3)
    {
        // Negated counterpart of math_prop_type_add_per. In the isTransCehua2 mode, b 50 and cv 25
        // give 50 − 40 = 10, and every other mode returns −b × cv.
        cv *= 0.01f;
        if (isTransCehua3)
        {
            float x3 = b * 2500f * cv * -0.0004f;
            return x3;
        }
        else if (isTransCehua2)
        {
            float mdf = 100f / b;
            float x2 = 100f / (mdf + mdf * cv);
            x2 = b - x2;
            return x2;
        }
        else if (isTransCehua)
        {
            float x1 = b * 100 * cv * -0.01f;
            return x1;
        }
        float x = -(b * cv);
        return x;
    }

    #endregion

    #region 判断两个线段是否相交的算法
    // 叉乘
    public static float Multiply(Vector2 p1, Vector2 p2, Vector2 p0)
    {
        // Cross product of (p1 − p0) and (p2 − p0). It is positive when p2 lies counterclockwise
        // of p1 around p0, negative when clockwise, and zero when the three points are collinear.
        return ((p1.x - p0.x) * (p2.y - p0.y) - (p2.x - p0.x) * (p1.y - p0.y));
    }

    /// <summary>
    /// Tests whether mp lies inside the quadrilateral mp1, mp2, mp3, mp4, given in order around its
    /// edge. The first product is non-positive when mp sits between the lines of edges mp1–mp2 and
    /// mp3–mp4, and the second when it sits between edges mp4–mp1 and mp2–mp3. Points on an edge
    /// count as inside. Example: square (0,0), (1,0), (1,1), (0,1) with mp (0.5, 0.5) gives 0.5 ×
    /// −0.5 for both pairs, so the result is true.
    /// </summary>
    public static bool isContain(Vector2 mp1, Vector2 mp2, Vector2 mp3,
        Vector2 mp4, Vector2 mp)
    {
        if ((Multiply(mp, mp1, mp2) * Multiply(mp, mp4, mp3) <= 0) && (Multiply(mp, mp4, mp1) * Multiply(mp, mp3, mp2) <= 0))
            return true;
        else return false;
    }
    #endregion

    #region 判断点 直线的最小距离
    // 求点到直线的最小距离
    // 输入：点、线段。
    public static float GetMinDistance(Vector2 pt1, Vector2 pt2, Vector2 pt3)
    {
        // Measures the distance to the infinite line through pt1 and pt2, not to the segment,
        // using slope k and intercept b. A vertical line is handled first because its slope would
        // divide by zero. Example: pt1 (0,0), pt2 (2,2) and pt3 (0,2) give k 1, b 0 and |0 − 2| /
        // √2 ≈ 1.414.
        float distance = 0;
        // 垂直
        if (pt1.x == pt2.x)
        {
            distance = Mathf.Abs(pt3.x - pt1.x);
            return distance;
        }
        // k = (y1-y2)/(x1-x2);
        float k = (pt2.y - pt1.y) / (pt2.x - pt1.x);
        // b = (x1*y2-x2*y1)/(x1-x2);
        float b = (pt2.x * pt1.y - pt1.x * pt2.y) / (pt2.x - pt1.x);

        // d = |k*x3-y3+b|/sqrt(k^2+1);
        distance = Mathf.Abs(k * pt3.x - pt3.y + b) / Mathf.Sqrt(k * k + 1);
        return distance;
    }
    #endregion

    #region 判断矩形与圆是否相交
    /// <summary>
    /// Returns true when the circle centred at rc with radius p touches or overlaps the
    /// quadrilateral p0..p3. That happens when the centre is inside, when an edge lies within p and
    /// its closest point falls on the edge, or when a corner lies within p.
    /// </summary>
    public static bool rectInsCycle(Vector2 p0,
                                    Vector2 p1,
                                    Vector2 p2,
                                    Vector2 p3,
                                    Vector2 rc,
                                    float p)
    {
        if (isContain(p0, p1, p2, p3, rc))
        {
            return true;
        }
        //(1)
        float fDistance = 0;
        fDistance = GetMinDistance(p0, p1, rc);
        if (fDistance <= p)
        {
            // aa and bb are the squared distances from each end of the edge to the foot of the
            // perpendicular from rc. The larger one fits within the squared edge length only when
            // the foot lies on the edge itself. Example: edge (0,0)–(4,0) and rc (2,−1) give
            // distance 1 and aa = bb = 5 − 1 = 4 ≤ 16, so a radius of 1.5 hits.
            fDistance = fDistance * fDistance;
            Vector2 tmp = rc - p0;
            float aa = tmp.sqrMagnitude - fDistance;
            tmp = rc - p1;
            float bb = tmp.sqrMagnitude - fDistance;
            float aabb = (aa > bb ? aa : bb);
            tmp = p0 - p1;
            if (aabb <= tmp.sqrMagnitude)
            {
                return true;
            }
        }
        //(2)
        fDistance = GetMinDistance(p1, p2, rc);
        if (fDistance <= p)
        {
            fDistance = fDistance * fDistance;

            Vector2 tmp = rc - p1;
            float aa = tmp.sqrMagnitude - fDistance;
            tmp = rc - p2;
            float bb = tmp.sqrMagnitude - fDistance;
            float aabb = (aa > bb ? aa : bb);
            tmp = p1 - p2;
            if (aabb <= tmp.sqrMagnitude)
            {
                return true;
            }
        }
        //(3)
        fDistance = GetMinDistance(p2, p3, rc);
        if (fDistance <= p)
        {
            fDistance = fDistance * fDistance;

            Vector2 tmp = rc - p2;
            float aa = tmp.sqrMagnitude - fDistance;
            tmp = rc - p3;
            float bb = tmp.sqrMagnitude - fDistance;
            float aabb = (aa > bb ? aa : bb);
            tmp = p2 - p3;
            if (aabb <= tmp.sqrMagnitude)
            {
                return true;
            }
        }

        //(4)
        fDistance = GetMinDistance(p3, p0, rc);
        if (fDistance <= p)
        {
            fDistance = fDistance * fDistance;

            Vector2 tmp = rc - p3;
            float aa = tmp.sqrMagnitude - fDistance;
            tmp = rc - p0;
            float bb = tmp.sqrMagnitude - fDistance;
            float aabb = (aa > bb ? aa : bb);
            tmp = p3 - p0;
            if (aabb <= tmp.sqrMagnitude)
            {
                return true;
            }
        }


        // Corners are checked last to catch a circle near a corner whose perpendicular foot falls
        // outside every edge; squared lengths avoid square roots.
        Vector2 tri = p0 - rc;
        float value = p * p;
        if (tri.sqrMagnitude <= value)
        {
            return true;
        }
        tri = p1 - rc;
        if (tri.sqrMagnitude <= value)
        {
            return true;
        }
        tri = p2 - rc;
        if (tri.sqrMagnitude <= value)
        {
            return true;
        }
        tri = p3 - rc;
        if (tri.sqrMagnitude <= value)
        {
            return true;
        }
        return false;

    }
    #endregion

}
