using System;
using UnityEngine;

namespace GameEngine
{
    /// <summary>
    /// The voice lines of the heroes.
    /// </summary>
    public static class HeroVoiceManager
    {
        public enum HeroVoiceType
        {
            Idle,
            Skill1,
            Skill2,
            Skill3,
            Skill4,
        }

        public static void ResetHeroGroupsCD(int heroID)
        {
            throw new NotImplementedException();
        }

        public static void PlayHeroVoice(int heroID, HeroVoiceType type, ActorController actor, AudioSource source)
        {
            throw new NotImplementedException();
        }
    }
}
