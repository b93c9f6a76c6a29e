/*
 * Plain data for one role: RoleList.LoadFromString fills every field from one CSV row in
 * declaration order, and its table keeps that instance. TyRole is a class with public fields, so
 * the object returned by FindRole or FindRoleByModel is the stored one, and writing to it changes
 * what later lookups see.
 */
using System.Collections.Generic;

namespace Game
{
    /// <summary>
    /// A role: the model, size, animations, sounds and effects of an actor.
    /// </summary>
    public class TyRole
    {
        public ushort ID;
        public int HeroID;
        public byte Type;
        /// <summary>
        /// FindRoleByModel matches this exactly, case included.
        /// </summary>
        public string Model;
        public ushort SkinID;
        public float Scale;
        public float Height;
        public float Radius;
        public float DefaultRotationY;
        public int VisibleRange;
        public float CollideCenterY;
        public float CollideRadius;
        public float CollideHeight;
        public float BaseMoveSpeed;
        public float ChangeMoveAniSpeed;

        // Attack
        public byte AttackType;
        public byte AttackAnimationType;
        public string Attack;
        public string Attack2;
        public string AttackAction;
        public string AttackAction2;
        public int AttackEffect;
        public int AttackEffect2;
        public int AttackSE;
        public int AttackSE2;
        public int Attack2SE;
        public int Attack2SE2;
        public int HitSE;
        public string WeaponModel;

        // Death
        public float DieActionLength;
        public string DieEffect;
        public int DieSE;

        public bool StandWhenFly;
        public string SleepingAction;
        public string BeginSleepAction;
        public string EndSleepAction;
        public string ThreatAction;

        // Bone names in ActorController.BoneType order
        public List<string> BoneList = new List<string>();
    }
}
