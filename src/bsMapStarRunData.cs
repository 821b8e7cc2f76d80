/*
 * Holds three separate int lists named for normal, difficulty and haven stars; each list starts
 * empty rather than null.
 */
using System.Collections.Generic;

public class bsMapStarRunData
{
	public List<int> normalStarList = new List<int>(0);
	public List<int> difficultyStarList = new List<int>(0);
	public List<int> havenStarList = new List<int>(0);
	public bsMapStarRunData ()
	{
	}
}
