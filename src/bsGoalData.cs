/// <summary>
/// A quest's goal (QuestData.questTarget_d); it carries nothing yet.
/// </summary>
public class bsGoalData
{
}
