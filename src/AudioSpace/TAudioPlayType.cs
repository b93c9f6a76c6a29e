using UnityEngine;

namespace AudioSpace
{
    /// <summary>
    /// Decides how the audio source is positioned and how long it lives.
    /// </summary>
    public enum TAudioPlayType
    {
        Globle,    //本功能播放音频等于 UnityEngine.Play()方法，我们会自动对场景中的AudioListener.enable = true进行修改
        /// <summary>
        /// Playback stops when the bound GameObject is destroyed.
        /// </summary>
        ByObject,  //观众将距离依赖于GameObject，如果gameObject清除，则会停止播放。 该功能将会在SourceID绑定一个gameObject以此来达到以上效果
        Point,     //观众将距离依赖于固定的世界坐标， 同UnityEngine.Play(AudioClip clip, Vector3 position, float volume)方法
    }
}
