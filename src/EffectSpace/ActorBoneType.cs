using UnityEngine;
using EffectSpace;

namespace EffectSpace
{
    //特效骨骼位置类型
    public enum ActorBoneType : int
    {   
        /// <summary>
        /// The first three values are positions on the actor's body, and 3 to 10 are specific
        /// bones.
        /// </summary>
        Center = 0,     // 身体中心点
        Top = 1,        // 头顶
        Position = 2,   // 脚下

        Weapon = 3,     //魔杖1
        Head = 4,       //头部
        Body = 5,       //身体
        RightHand = 6,  //右手
        LeftHand = 7,   //左手
        RightFoot = 8,  //右脚
        LeftFoot = 9,   //左脚
        /// <summary>
        /// The second weapon takes the last value, 10, rather than sitting next to Weapon at 3.
        /// </summary>
        Weapon2 = 10,   //魔杖2
    }
}
