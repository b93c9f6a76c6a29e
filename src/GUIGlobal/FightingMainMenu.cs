using UnityEngine;

namespace GUIGlobal
{
    // The main menu of the fight screen.
    public class FightingMainMenu : MonoBehaviour
    {
    }
}
