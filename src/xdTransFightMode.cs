/// <summary>
/// Holds a fight mode value and fight distance, defaulting to 1 and 2.
/// </summary>
public class xdTransFightMode
{
		public float fightMode = 1;
		public float fightDist = 2;
}
