/*
 * Defines plot and plot-content records that are found by id through a linear search of the
 * template pool lists.
 */
using UnityEngine;


public class bsPlotData
{
    public int id;
    public string plot_id;
    public int[] plot_id_o;
    /// <summary>
    /// Fills plot_id_o from the text in plot_id, using ',' as the separator.
    /// </summary>
    public void dbToGDB()
    {
        plot_id_o = bsStrAnsy.strTrans_Dot_Int(plot_id, ',');
    }
    /// <summary>
    /// Returns the first plot with a matching id, or null when none matches.
    /// </summary>
    static public bsPlotData GetPlot(int id)
    {
        foreach (bsPlotData plot in bsDataTempletPool.Inst.plotDataTplList)
        {
            if (plot.id == id) return plot;
        }
        return null;
    }
}
public class bsPlotContentData
{
    public int id;
    public string name;
    public string role;
    public int position;
    public string detail;
    public string music;
    public int role_id;
    public bool awake;

    /// <summary>
    /// Returns the first content record with a matching id, or null.
    /// </summary>
    static public bsPlotContentData GetPlotContent(int id)
    {
        foreach (bsPlotContentData content in bsDataTempletPool.Inst.plotContentDataTplList)
        {
            if (content.id == id) return content;
        }
        return null;
    }
}
