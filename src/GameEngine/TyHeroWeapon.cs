using System;
using UnityEngine;

namespace GameEngine
{
    /// <summary>
    /// A hero weapon that attaches its parts to the actor named RootName.
    /// </summary>
    public class TyHeroWeapon : MonoBehaviour
    {
        public string RootName;

        public void Initialize()
        {
            throw new NotImplementedException();
        }
    }
}
