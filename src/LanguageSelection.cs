using UnityEngine;

/// <summary>
/// This script should be placed on the same object as the corresponding UIPopupList.
/// It's purpose is to switch UIPopupList's current set command to flip languages
/// instead of setting the value to whatever string this selection has.
/// </summary>

[RequireComponent(typeof(UIPopupList))]
[AddComponentMenu("NGUI/Interaction/Language Selection")]
public class LanguageSelection : MonoBehaviour
{
    UIPopupList mList;

    void Awake ()
    {
        mList = GetComponent<UIPopupList>();
        Refresh();
    }

    void Start ()
    {
        // Subscribed in Start, after Awake has filled the list, so the initial value set there
        // does not change the language.
        EventDelegate.Add(mList.onChange, delegate ()
        {
            Localization.language = UIPopupList.current.value;
        });
    }

    /// <summary>
    /// Refresh the UIPopupList to show all known languages.
    /// </summary>

    public void Refresh ()
    {
        if (mList != null && Localization.knownLanguages != null)
        {
            mList.items.Clear();

            for (int i = 0, imax = Localization.knownLanguages.Length; i < imax; ++i)
                mList.items.Add(Localization.knownLanguages[i]);

            // Shows the active language as selected.
            mList.value = Localization.language;
        }
    }
}
