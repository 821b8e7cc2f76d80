/*
 * Shows a prop's remaining count on a label. It locks or unlocks the SkillButton on the same
 * object to match that count.
 */
using UnityEngine;

public class PropNumber : BaseItem
{
    public UILabel Lab_PropNumber;
	// Use this for initialization
	protected override void Awake () 
    {
        base.Awake();
        
        Lab_PropNumber.gameObject.SetActive(false);
	}

    #region RPC
    [RFC]
    public void ShowPropNumber(int number)
    {
        Lab_PropNumber.text = number.ToString();
        Lab_PropNumber.gameObject.SetActive(true);

        SkillButton skill = gameObject.GetComponent<SkillButton>();

        // A count of zero or less locks the button with forbid type 2 and freezes its cooldown
        // fill. Any positive count re-enables the button and lets the fill resume.
        if (number <= 0)
        {
            skill.SetEnable(false, 2);
            skill.setCDUpdateClose(true);
        }
        else
        {
            skill.SetEnable(true);
            skill.setCDUpdateClose(false);
        }
    }
    #endregion
}
