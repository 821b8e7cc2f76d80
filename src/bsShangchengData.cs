/*
 * Holds one mall entry's template values and its live price and purchase counts.
 */
using UnityEngine;

public class bsShangchengData
{
	public int id;
    public int type;
    public int zhekou;
    public int goodType;
    public int goodNum;
    public int price;
    public int buyTimes;
    public int buyTimesMax;
    public string icon=string.Empty;
    public string desc = string.Empty;
}
