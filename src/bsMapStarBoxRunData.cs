/*
 * Holds three separate int lists named for normal, difficulty and haven star boxes; each list is
 * created empty rather than null.
 */
using System.Collections.Generic;

public class bsMapStarBoxRunData
{

	public List<int> normalStarBoxList = new List<int>(0);
	public List<int> difficultyStarBoxList = new List<int>(0);
	public List<int> havenStarBoxList = new List<int>(0);

	public bsMapStarBoxRunData ()
	{
	}
}
