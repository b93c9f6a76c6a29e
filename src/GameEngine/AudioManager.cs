using System.Collections.Generic;
using UnityEngine;

namespace GameEngine
{
    /// <summary>
    /// The game's sounds: the audio players of the actors and the sound effects.
    /// </summary>
    public static class AudioManager
    {
        // Template of an actor's voice player: a GameObject with an AudioSource.
        public static GameObject AudioPrefab;
        public static List<AudioSource> AudioPlayers = new List<AudioSource>();
        // No sound exists: the sound effects played since the last StopAllAudio, by ID.
        public static List<int> PlayingSE = new List<int>();

        public static void AddAudioPlayers(AudioSource source)
        {
            AudioPlayers.Add(source);
        }

        public static void StopAllAudio()
        {
            PlayingSE.Clear();
            Debug.Log("StopAllAudio");
        }

        // Plays a sound effect from an object.
        public static void PlaySE(bool isMainActor, int seID, GameObject owner)
        {
            PlayingSE.Add(seID);
            Debug.Log("PlaySE " + seID + " from " + owner.name);
        }

        // Plays a sound effect at a place.
        public static void PlaySE(bool isMainActor, int seID, Vector3 position)
        {
            PlayingSE.Add(seID);
            Debug.Log("PlaySE " + seID + " at " + position);
        }
    }
}
