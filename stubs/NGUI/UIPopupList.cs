// Stand-in for NGUI: UIPopupList, a list of items with one selected value; no drawing.
using System.Collections.Generic;
using UnityEngine;

public class UIPopupList : MonoBehaviour
{
    // The popup whose onChange callbacks are running.
    public static UIPopupList current;

    public List<string> items = new List<string>();
    public List<EventDelegate> onChange = new List<EventDelegate>();

    private string mSelectedItem;

    public string value
    {
        get
        {
            return mSelectedItem;
        }
        set
        {
            if (mSelectedItem != value)
            {
                mSelectedItem = value;

                UIPopupList old = current;
                current = this;
                EventDelegate.Execute(onChange);
                current = old;
            }
        }
    }
}
