/*
 * Boss stage config row. dbToGDB parses the comma-separated str_anchor_pos into the anchor_pos
 * float list.
 */
using System.Collections.Generic;

public class bsBossFeatureData
{
    public int chapter_id = 0;
    public string boss_prefab;
    public string camera_track;
    public float sum_time = 0f;
    public string bgm;
    public string str_anchor_pos;
    public List<float> anchor_pos = null;
    public void dbToGDB()
    {
        float[] result = bsStrAnsy.strTrans_Dot_Float(str_anchor_pos, ',');
        anchor_pos = new List<float>(result);
    }
}
