/*
 * Maps short suffix names to powers of one thousand for writing large numbers. K, M, B and T are
 * followed by aa through zz, each one a thousand times the one before it. Init fills the shared
 * Units dictionary, which stays empty until Init is called. Calling Init again writes the same
 * keys and values.
 */
using UnityEngine;
using System.Collections.Generic;
public class Unit
{
	public const double K = 1000.0;
	public const double M = 1000000.0;
	public const double B = 1000000000.0;
	public const double T = 1000000000000.0;
	/// <summary>
	/// aa is 10^15 and bb is 10^18. Above 2^53 a double cannot hold every integer, so from dd
	/// (10^24) onward each constant is the nearest double rather than the exact power. All of them
	/// stay far below the double limit of about 1.8e308.
	/// </summary>
	public const double aa = 1000000000000000.0;
	public const double bb = 1000000000000000000.0;
	public const double cc = 1000000000000000000000.0;
	public const double dd = 1000000000000000000000000.0;
	public const double ee = 1000000000000000000000000000.0;
	public const double ff = 1000000000000000000000000000000.0;
	public const double gg = 1000000000000000000000000000000000.0;
	public const double hh = 1000000000000000000000000000000000000.0;
	public const double ii = 1000000000000000000000000000000000000000.0;
	public const double jj = 1000000000000000000000000000000000000000000.0;
	public const double kk = 1000000000000000000000000000000000000000000000.0;
	public const double ll = 1000000000000000000000000000000000000000000000000.0;
	public const double mm = 1000000000000000000000000000000000000000000000000000.0;
	public const double nn = 1000000000000000000000000000000000000000000000000000000.0;
	public const double oo = 1000000000000000000000000000000000000000000000000000000000.0;
	public const double pp = 1000000000000000000000000000000000000000000000000000000000000.0;
	public const double qq = 1000000000000000000000000000000000000000000000000000000000000000.0;
	public const double rr = 1000000000000000000000000000000000000000000000000000000000000000000.0;
	public const double ss = 1000000000000000000000000000000000000000000000000000000000000000000000.0;
	public const double tt = 1000000000000000000000000000000000000000000000000000000000000000000000000.0;
	public const double uu = 1000000000000000000000000000000000000000000000000000000000000000000000000000.0;
	public const double vv = 1000000000000000000000000000000000000000000000000000000000000000000000000000000.0;
	public const double ww = 1000000000000000000000000000000000000000000000000000000000000000000000000000000000.0;
	public const double xx = 1000000000000000000000000000000000000000000000000000000000000000000000000000000000000.0;
	public const double yy = 1000000000000000000000000000000000000000000000000000000000000000000000000000000000000000.0;
	public const double zz = 1000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000.0;
	
	/// <summary>
	/// One static dictionary for the whole program; its keys use the default case-sensitive string
	/// comparison, so "K" and "k" are different keys.
	/// </summary>
	public static Dictionary<string,double> Units = new Dictionary<string, double>();
	
	public static void Init()
	{
		Units ["K"] = K;
		Units ["M"] = M;
		Units ["B"] = B;
		Units ["T"] = T;
		Units ["aa"] = aa;
		Units ["bb"] = bb;
		Units ["cc"] = cc;
		Units ["dd"] = dd;
		Units ["ee"] = ee;
		Units ["ff"] = ff;
		Units ["gg"] = gg;
		Units ["hh"] = hh;
		Units ["ii"] = ii;
		Units ["jj"] = jj;
		Units ["kk"] = kk;
		Units ["ll"] = ll;
		Units ["mm"] = mm;
		Units ["nn"] = nn;
		Units ["oo"] = oo;
		Units ["pp"] = pp;
		Units ["qq"] = qq;
		Units ["rr"] = rr;
		Units ["ss"] = ss;
		Units ["tt"] = tt;
		Units ["uu"] = uu;
		Units ["vv"] = vv;
		Units ["ww"] = ww;
		Units ["xx"] = xx;
		Units ["yy"] = yy;
		Units ["zz"] = zz;

	}

}
