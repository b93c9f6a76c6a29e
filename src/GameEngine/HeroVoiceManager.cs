using System.Collections.Generic;
using UnityEngine;

namespace GameEngine
{
    /// <summary>
    /// The voice lines of the heroes. No sound exists: a line spoken is logged and recorded.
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

        // A hero's lines share one cooldown of this many seconds.
        public static float VoiceCD = 2.0f;
        // The lines spoken, as "heroID:type".
        public static List<string> PlayedVoices = new List<string>();
        // When each hero may speak again, by hero ID.
        private static Dictionary<int, float> nextVoiceTime = new Dictionary<int, float>();

        // A dead hero may speak again at once.
        public static void ResetHeroGroupsCD(int heroID)
        {
            nextVoiceTime.Remove(heroID);
        }

        public static void PlayHeroVoice(int heroID, HeroVoiceType type, ActorController actor, AudioSource source)
        {
            float nextTime;
            if (nextVoiceTime.TryGetValue(heroID, out nextTime) && Time.time < nextTime)
            {
                return;
            }
            nextVoiceTime[heroID] = Time.time + VoiceCD;
            PlayedVoices.Add(heroID + ":" + type);
            Debug.Log("Hero " + heroID + " says " + type + " (" + actor.name + ")");
        }
    }
}
