/*
 * Fills the attached popup list with the known localization languages, selects the current one,
 * and sets the active language whenever a new entry is picked.
 */
using UnityEngine;

/// <summary>
/// Language selection screen, turning localization into drop-down menu options.
/// </summary>

[RequireComponent(typeof(UIPopupList))]
[AddComponentMenu("NGUI/Interaction/Language Selection")]
public class LanguageSelection : MonoBehaviour
{
	UIPopupList mList;

	void Start ()
	{
		mList = GetComponent<UIPopupList>();
		
		if (Localization.knownLanguages != null)
		{
			mList.items.Clear();
			
			for (int i = 0, imax = Localization.knownLanguages.Length; i < imax; ++i)
			mList.items.Add(Localization.knownLanguages[i]);
			
			mList.value = Localization.language;
		}
		// Registered even when no languages are known, so existing list items still switch
		// language.
		EventDelegate.Add(mList.onChange, OnChange);
	}

	void OnChange ()
	{
		Localization.language = UIPopupList.current.value;
	}
}
