/*
 * Drives one unit in a Unity scene: it holds the unit's combat stats, moves and turns it each
 * frame, picks and plays its animations, attaches weapon models, can swap its body for another
 * role's model, and changes material shaders while the unit is hidden or invisible. Outside code
 * gives orders such as MoveToTarget, ChaseTarget, CatchTarget, DoAttack, DoSkill, SprintToTarget
 * and Dead. Most of these set the current action and target, and Update then advances that action
 * every frame before it runs the speed-bonus, sprint, rotation, skill-move and knock-up steps in
 * that order. Much of the class reads the role, so the role should be assigned before Start, which
 * builds the bone cache, weapon and collider from it. Positions are kept on the terrain by a
 * downward raycast, and standing on grass turns the hidden state on.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GameEngine
{
	public class ActorController : TyGameObject
	{
        /// <summary>
        /// The HealthBar setter casts these values to a byte and passes them to the health bar, so
        /// the explicit numbers matter.
        /// </summary>
        public enum ActorType
        {
            soldier = 0,// 士兵
            Building = 1,// 建筑
            Hero = 2,
            Neutral = 3,
        }		
        /// <summary>
        /// GetPos uses these to offset from the root, which is at the feet, by a fraction of
        /// Height.
        /// </summary>
        public enum PosType {Center = 1, Top = 2, Foot = 3};   //骨头相对角色的位置：中心点 头顶 脚底       
        protected enum AnimationPlayType { Play, CrossFade };
		/// <summary>
		/// FindAllBone casts entry i of role.BoneList to BoneType i, so the leading values must
		/// stay in the same order as the role's bone names. Position and Top are added separately
		/// after that loop.
		/// </summary>
		public enum BoneType { Weapon, Weapon2, Head, Body, RightHand, LeftHand, RightFoot, LeftFoot,Position,Top };

        /// <summary>
        /// Size of the ring that the speed setter writes through. The setter wraps its index after
        /// 9, which matches this length.
        /// </summary>
        private const int SpeedArrayLenth = 10;

        /// <summary>
        /// The child named "role" found in Awake, or a model swapped in by TransformRole. It is
        /// null when the unit has no such child, and then the root's own Animation is used.
        /// </summary>
        private GameObject currRoleModel;
        /// <summary>
        /// The original model and role are kept here while a transform is active, so
        /// CancelTransform can restore them. isTransformers tells TransformRole whether the current
        /// model is the original, which is hidden, or a temporary one, which is destroyed.
        /// </summary>
        private GameObject backRoleModel;
        private Game.TyRole backRole;
        private bool isTransformers = false;

        //骨头
        protected Dictionary<BoneType, Transform> BoneList = new Dictionary<BoneType, Transform>();
        /// <summary>
        /// Animation of the current model. PlayAnimation and AnimationIsPlaying check both the
        /// component and the clip before use, while DoSkill and some Update branches index it
        /// directly.
        /// </summary>
        protected Animation currAnimation;

        /// <summary>
        /// Weapon clones that SetWeapon attaches from weapon info. Their names are compared with
        /// the configured model names, so a repeated SetWeapon does not attach the same model
        /// twice.
        /// </summary>
        protected GameObject Weapon1Obejct;
        protected GameObject Weapon2Obejct;

        /// <summary>
        /// A value of 0 or more overrides role.DefaultRotationY as the yaw given to non-hero units
        /// in Start and Reset. The default of -1 means the role's value is used.
        /// </summary>
        public float DefaultRotationY = -1.0f;

        //武器脚本
        protected AudioSource HeroVoiceAudioSource = null;
        /// <summary>
        /// SetWeapon adds this at most once. PlayAnimation forwards every animation change to it,
        /// and Reset asks it to reset its state for heroes.
        /// </summary>
        protected WeaponController weaponController = null;

//Mark1：武器控制相关
public bool AttackActionModifyFlag = false;
/// <summary>
/// Values of role.Attack and role.Attack2 saved by RaplaceAttackAction. ResetAttackAction writes
/// back only the non-empty ones and then clears both.
/// </summary>
public string mSaveAttackAction = string.Empty;
public string mSaveAttackAction2 = string.Empty;
		//动作
		protected ActionType mAction = ActionType.Action_None;
        /// <summary>
        /// Writing through this setter records the moment the unit drops from any action back to
        /// idle. The idle branch of Update waits 5 seconds from that moment before a hero's idle
        /// voice. DoAttack writes mAction directly instead of using this setter.
        /// </summary>
        public virtual ActionType Action
        {
            get 
            {
                return mAction;
            }
            protected set 
            {
                if ((mAction != ActionType.Action_None) && (value == ActionType.Action_None))
                {
                    this.LastPlayIdleVoiceTime = Time.time;
                }
                mAction = value;
            }
        }

        protected float LastPlayIdleVoiceTime = 0.0f;

		/// <summary>
		/// Seconds left on the current action. Update counts it down while any non-idle action
		/// runs, and a skill ends when it reaches 0. After death it holds the delay before the
		/// actor is removed.
		/// </summary>
		protected float mActionTime = 0.0f;

        //敌我类型
        private ActorType mType = ActorType.soldier;
        /// <summary>
        /// Setting Hero spawns a copy of AudioManager.AudioPrefab under this object for voice lines
        /// and registers its AudioSource. Without the prefab the setter only logs a warning, no
        /// voice source exists, and PlayVoice then does nothing. Other types only store the value.
        /// </summary>
        public ActorType Type
        {
            get { return mType; }
            set
            { 
				mType = value; 
				
				
				if (mType == ActorType.Hero)
				{
					GameObject InstantiatedAudioSource = null;
					if(AudioManager.AudioPrefab != null)
					{
						InstantiatedAudioSource = (GameObject)Object.Instantiate(AudioManager.AudioPrefab);
					}
					else
					{
						Debug.LogWarning("AudioManager.AudioPrefab is Null!");
						return;
					}
					if(InstantiatedAudioSource != null)
					{				
						InstantiatedAudioSource.name = "HeroAudio";
						InstantiatedAudioSource.transform.parent = this.gameObject.transform;
						
						HeroVoiceAudioSource = InstantiatedAudioSource.GetComponent<AudioSource>();
						AudioManager.AddAudioPlayers(HeroVoiceAudioSource);
					}
					else
					{
						Debug.LogWarning("InstantiatedAudioSource is Null!");
					}
				}				
			}          
        }

        //表现类型
        public byte ShowType
        {
            // Returns the role's Type byte, or 0 before a role is assigned.
            get
            {
                if (mRole != null)
                    return mRole.Type;
                return 0;
            }
        }

        //混淆速度
        private int[] mSpeedArray = new int[SpeedArrayLenth];
        private int NowSpeedArrayIndex = 0;
        private int SpeedKey = 0;
        /// <summary>
        /// Speed is stored as an integer in thousandths, XORed with a random key that changes on
        /// every write, in a new slot of mSpeedArray. The getter undoes the XOR on the current
        /// slot. Example: setting 3.5 with key 123 stores 3500 ^ 123, and the getter returns (3500
        /// ^ 123 ^ 123) / 1000 = 3.5. Precision is 0.001. Before any write, slot 0 and the key are
        /// both 0, so speed reads 0 and move, catch and chase orders are refused.
        /// </summary>
        public float speed
        {
            get
            {
                return (float)(mSpeedArray[NowSpeedArrayIndex] ^ SpeedKey) / 1000;
            }
            set
            {
                // Random.Range with int arguments excludes the upper bound, so the key is between
                // -500 and 499.
                SpeedKey = UnityEngine.Random.Range(-500, 500);
                // The slot advances before the write, so slots 1 to 9 are used in turn. After slot
                // 9 the index returns to 0 and the array is replaced, so only the new value is
                // left in it.
                NowSpeedArrayIndex++;
                if (NowSpeedArrayIndex > 9)
                {
                    NowSpeedArrayIndex = 0;
                    mSpeedArray = new int[SpeedArrayLenth];
                }
                mSpeedArray[NowSpeedArrayIndex] = Mathf.RoundToInt(value * 1000) ^ SpeedKey;
				// The run animation follows the new speed only for roles with a positive
				// ChangeMoveAniSpeed factor.
				if(role != null && role.ChangeMoveAniSpeed > 0)
				{
					ChangeRunAnimationSpeed(value);
				}
            }
        }

        //移动速度
        protected float mAddSpeed = 0f;
        /// <summary>
        /// Seconds left on the temporary bonus in mAddSpeed, with -1 meaning no bonus.
        /// ProcessAddSpeed counts it down and clears the bonus once it passes 0. A keep time of 0
        /// or less is never counted down, so that bonus lasts until something cancels it.
        /// </summary>
        protected float mAddSpeedTime = -1;
		/// <summary>
		/// The bonus is added to speed in the move, catch and chase branches of Update, but not in
		/// sprints or forced moves. A new call replaces any earlier bonus instead of stacking on
		/// it. Arriving at a move, catch, chase, sprint or forced-move destination also cancels it.
		/// </summary>
		public void AddSpeedSync(float addSpeed, float keepTime)
		{
			mAddSpeed = addSpeed;
            mAddSpeedTime = keepTime;
			
			if(role != null && role.ChangeMoveAniSpeed > 0)
			{
				ChangeRunAnimationSpeed(mAddSpeed + speed);
			}
		}
		/// <summary>
		/// Along with clearing the bonus, this sets the run clip speed back from the base speed
		/// alone.
		/// </summary>
		public void CancelAddSpeedSync()
		{
			mAddSpeed = 0;
            mAddSpeedTime = -1;
			
			if(role != null && role.ChangeMoveAniSpeed > 0)
			{
				ChangeRunAnimationSpeed(speed);
			}
		}

        /// <summary>
        /// Every movement and attack order, CancelAction and Dead set this to false, and nothing in
        /// this class sets it to true.
        /// </summary>
        public bool HasActionCatch = false;

        //移动
        protected Vector3 mTargetPos = Vector3.zero;
        public Vector3 TargetPos { get { return mTargetPos; } }

        /// <summary>
        /// Speed in units per second for Action_ForceChangePos. Update replaces a value of 0 or
        /// less with 100, so a forced move always makes progress.
        /// </summary>
        protected float ForceChangeSpeed = 100.0f;
        protected Vector3 ForceChangePosition = Vector3.zero;

        /// <summary>
        /// The actor being caught, chased or attacked. Update drops it when that actor dies, and
        /// the attack branch also drops it when that actor's object becomes inactive.
        /// </summary>
        protected ActorController mTarget = null;
        public ActorController Target { get { return mTarget; } }

        /// <summary>
        /// Squared stop distance read by the catch and chase branches of Update. CatchTarget,
        /// ChaseTarget and the three InAttackRange methods all write it.
        /// </summary>
        protected float keepDistance2;

        //冲刺
        protected bool Sprinting = false;
        /// <summary>
        /// SprintDelay is counted down before the sprint starts moving. SprintSpeed is in units per
        /// second, set from distance and duration by SprintToTarget.
        /// </summary>
        protected float SprintDelay = 0.0f;
        protected float SprintSpeed = 100;
        protected Vector3 SprintTargetPos;

        //技能移动类型
        public TSkillMoveType skillMoveType = TSkillMoveType.CantMove;

        /// <summary>
        /// skillMoveTime limits how long a free-move skill lets the unit move. When the skill
        /// animation ends, SkillKeepingTime and DoSkillTime decide whether skillMoveType is also
        /// reset at that point.
        /// </summary>
        protected float skillMoveTime = 0.0f;
        protected float SkillKeepingTime = 0.0f;
        protected float DoSkillTime = 0.0f;

        //旋转
        protected float RotationSpeed = 0.0f;
        /// <summary>
        /// Scales the turn rate that TurnToTarget sets; the worked numbers are there.
        /// </summary>
        public float Rotationfactor = 20f;
        protected bool mQuickRotation = false;
        /// <summary>
        /// Direction that ProcessRotation turns toward while Rotating is set. The flag clears once
        /// the flattened facing is within 0.01 of it.
        /// </summary>
        protected Vector3 TargetDirection = Vector3.zero;
        protected bool Rotating = false;

        //死亡
        public bool Deaded = false;
        /// <summary>
        /// Seconds since Dead. Update compares it with mActionTime to decide when to remove the
        /// actor.
        /// </summary>
        protected float DeadedTime = 0.0f;

        /// <summary>
        /// The child named "Shadow". Start sizes it to the role's diameter, Dead lowers it to 0.1,
        /// and Revival raises it back to 0.5.
        /// </summary>
        protected Transform shadow;

		protected UIHealthBar mHealthBar = null;		

        //服务端相关id
        public int ObjectID = -1;
        public string ActorName = string.Empty;
        protected byte mCamp = 0;

        /// <summary>
        /// When weapon info is present, SetWeapon and CancelTransform use it instead of the role
        /// for weapon models and attack effects.
        /// </summary>
        protected Game.TyRole mRole = null;
		protected Game.TyWeapon mWeaponInfo = null;

        protected byte mLevel = 0;
        public byte Level
        {
            get { return mLevel; }
            set
            {
                mLevel = value;
                if (mHealthBar != null)
                {
                    mHealthBar.SetLevel(mLevel);
                }
            }
        }

        protected int mMaxHP = 1;
        /// <summary>
        /// Each stat setter here stores its value and pushes it to the health bar when one is
        /// attached. A setter refreshes with the partner value as it stands, so SetHP and SetMP
        /// exist to change both in one refresh.
        /// </summary>
        public int MaxHP
        {
            get { return mMaxHP; }
            set
            {
                mMaxHP = value;
                if (mHealthBar != null)
                {
                    mHealthBar.SetHP(mHP, mMaxHP);
                }
            }
        }

        protected int mHP = 1;
        public int HP
        {
            get { return mHP; }
            set
            {
                mHP = value;
                if (mHealthBar != null)
                {
                    mHealthBar.SetHP(mHP, mMaxHP);
                }
            }
        }

        protected int mMaxMP = 0;
        public int MaxMP
        {
            get { return mMaxMP; }
            set
            {
                mMaxMP = value;
                if (mHealthBar != null)
                {
                    mHealthBar.SetMP(mMP, mMaxMP);
                }
            }
        }

        protected int mMP = 0;
        public int MP
        {
            get { return mMP; }
            set
            {
                mMP = value;
                if (mHealthBar != null)
                {
                    mHealthBar.SetMP(mMP, mMaxMP);
                }
            }
        }

        /// <summary>
        /// GetPos reads this, and the setter passes it to the health bar as the owner height. The
        /// role setter copies the role's Height here.
        /// </summary>
        protected float mHeight = 10;
        public float Height
        {
            get { return mHeight; }
            set
            {
                mHeight = value;
                if (mHealthBar != null)
                {
                    mHealthBar.OwnerHeight = mHeight;
                }
            }
        }

        /// <summary>
        /// Range checks add the target's Radius, not this unit's own, to AttackRange.
        /// </summary>
        public float Radius = 5.0f;
        public float AttackRange = 6.0f;

        protected float mAttackSpeed = 1.0f;
        protected float mAttackCD = 1.0f;
        /// <summary>
        /// Time.time of the last attack. The attack branch of Update waits until mAttackCD has
        /// passed since then.
        /// </summary>
        protected float mAttackTime = 0.0f;
        /// <summary>
        /// Effect group ids that DoAttack spawns for the first and second attack clip. A value of 0
        /// or less means no effect. SetWeapon, TransformRole and CancelTransform refill them from
        /// the weapon info or the role.
        /// </summary>
        public int AttackEffect = 0;
        public int AttackEffect2 = 0;

        protected int mVisibleRange = 10;
        /// <summary>
        /// Attacks per second. The cooldown is 1/value plus 0.01 seconds and is worked out before
        /// the clamp, while the stored speed is raised to at least 1. Example: 2 gives a 0.51 s
        /// cooldown and speed 2. A value of 0.5 gives a 2.01 s cooldown but a stored speed of 1, so
        /// animations still play at the clamped rate.
        /// </summary>
        public float AttackSpeed
        {
            get { return mAttackSpeed; }
            set
            {
                mAttackCD = 1.0f / value + 0.01f;
                mAttackSpeed = Mathf.Max(value, 1f);
            }
        }
        public float AttackCD { get { return mAttackCD; } }
        public float LastAttackTime { get { return mAttackTime; } }
        public int VisibleRange { get { return mVisibleRange; } }

		protected bool mSelectable = true;
		/// <summary>
		/// Making the unit unselectable also clears the global selection when that selection points
		/// at this actor.
		/// </summary>
		public bool Selectable {
			get   
			{ 
				return mSelectable;
			}
			set
			{
				mSelectable = value;
                if (Game.GameGloble.SelectedActor && (Game.GameGloble.SelectedActor == this) && (mSelectable == false))
                {
                    Game.GameGloble.SelectedActor = null;
                }
			}
		}

        /// <summary>
        /// Scratch vector that Update and ProcessHitFly reuse for the next position.
        /// </summary>
        protected Vector3 newPos = Vector3.zero;
        protected Vector3 dir = Vector3.zero;
        
        protected int terrainLayer;
        /// <summary>
        /// Awake sets the direction to straight down, and GetTerrainPosition changes only the
        /// origin.
        /// </summary>
        protected Ray ray = new Ray();
        protected RaycastHit hit = new RaycastHit();
		
		/// <summary>
		/// FindMat and FindMatIncludeChild append to these lists, and no method here removes
		/// entries, so each model swap adds more. Only materials with the "Unlit/Texture" shader go
		/// into the second list, which the hide and invisible states switch to the actor shader and
		/// back.
		/// </summary>
		protected List<Material> ActorMaterials = new List<Material>();
		protected List<Material> MaterialsNeedChangeWhenHide = new List<Material>();

        /// <summary>
        /// 0 for the first attack clip and 1 for the second. DoAttack uses it to pick the effect
        /// and sounds, and TransformRole and CancelTransform reset it to 0.
        /// </summary>
        protected int AttackAnimationIndex = 0;
        protected string AttackAnimation = null;
        /// <summary>
        /// Attack speed clamped for playback. DoAttack clamps it to 1.2–2.5, and DoSkill clamps it
        /// to 1.0–2.5 when the skill scales with attack speed. CreateAttackEffect and the weapon
        /// hide timers divide by it.
        /// </summary>
        protected float LimitAttackSpeed = 1.0f;

		/// <summary>
		/// Adds a capsule collider when the model has none, so the call also works before Start has
		/// sized one. Nothing happens when there is no role model child.
		/// </summary>
		public void SetColliderEnabled(bool enabled)
		{
			if (currRoleModel != null)
			{
				CapsuleCollider collider = currRoleModel.GetComponent<CapsuleCollider>();
				if(collider==null)
				{
					collider = currRoleModel.AddComponent<CapsuleCollider>();
				}
				collider.enabled = enabled;
			}
		}
		
        /// <summary>
        /// Both values are set before a single bar refresh.
        /// </summary>
        public void SetHP(int hp, int maxHP)
        {
            mHP = hp;
            mMaxHP = maxHP;

			if (mHealthBar != null)
			{
				mHealthBar.SetHP(mHP, mMaxHP);
			}
        }

        public void SetMP(int mp, int maxMP)
        {
            mMP = mp;
            mMaxMP = maxMP;

			if (mHealthBar != null)
			{
				mHealthBar.SetMP(mMP, mMaxMP);
			}
        }

        /// <summary>
        /// 得到相对坐标
        /// </summary>
        /// <returns></returns>
        public Vector3 GetPos(PosType ThisPosType)
        {
            // Offsets upward from the root position, which is at the feet. Example: Height 10 at y
            // 2 gives y 7 for Center and y 12 for Top. Foot returns the position unchanged.
            Vector3 Pos = Position;
            switch (ThisPosType)
            {
                case PosType.Center:
                    Pos.y += mHeight * 0.5f;
                    break;
                case PosType.Top:
                    Pos.y += mHeight;
                    break;
                case PosType.Foot:
                    break;
            }
            return Pos;
        }

        //获取骨头
		public Transform GetBone(BoneType ThisType)
        {
			// Rescans the hierarchy only when the cache has no bone for this type. AddBone keeps
			// keys already present, so a rescan fills only types not yet cached. A type stored as
			// null, such as Top, stays null and triggers a rescan on every call.
			Transform BoneTransform;
			
			BoneList.TryGetValue(ThisType, out BoneTransform);
			
			if(BoneTransform == null)
			{
				FindAllBone(this.transform);
				BoneList.TryGetValue(ThisType, out BoneTransform);
			}

            return BoneTransform;
        }
		/// <summary>
		/// Same lookup by name through GetBoneType. An unknown or empty name logs a warning and
		/// resolves to the Position bone, which is the unit's root.
		/// </summary>
		public Transform GetBone(string ThisTypeName)
		{
			Transform BoneTransform;
			
			BoneList.TryGetValue(GetBoneType(ThisTypeName), out BoneTransform);
			
			if(BoneTransform == null)
			{
				FindAllBone(this.transform);
				BoneList.TryGetValue(GetBoneType(ThisTypeName), out BoneTransform);
			}
			
            return BoneTransform;
		}

        /// <summary>
        /// 得到角色规格信息
        /// </summary>
        public Game.TyRole role
        {
            get { return mRole; }
            set
            {
                // Assigning a role scales the whole unit uniformly by role.Scale. It also copies
                // Height, which refreshes the health bar, and Radius, which range checks and the
                // shadow use.
                mRole = value;
                transform.localScale = new Vector3(mRole.Scale, mRole.Scale, mRole.Scale);
                this.Height = mRole.Height;
                this.Radius = mRole.Radius;
            }
        }

        public ushort SkinID
        {
            get
            {
                if (mRole != null)
                {
                    return mRole.SkinID;
                }
                return 0;
            }
        }


		public ushort WeaponID
		{
			get
			{
				if(mWeaponInfo != null)
				{
					return mWeaponInfo.ID;
				}
				return 0;
			}
		}

        /// <summary>
        /// Returns -1 when no weapon info is set.
        /// </summary>
        public int EffectIndex
        {
            get
            {
                if (mWeaponInfo != null)
                {
                    return mWeaponInfo.EffectIndex;
                }
                return -1;
            }
        }

		public Game.TyWeapon WeaponInfo
		{
			get
			{
				return mWeaponInfo;
			}
			set
			{
				mWeaponInfo = value;
			}
		}

        /// <summary>
        /// 阵营：用于区分敌我
        /// </summary>
        public byte Camp
        {
            get { return mCamp; }
            set
            {
                mCamp = value;
            }
        }

        public Vector3 Position
        {
            get { return transform.position; }
            set { transform.position = value; }
            
        }

        public Vector3 Scale
        {
            get { return transform.localScale; }
            set { transform.localScale = value; }
        }

        public UIHealthBar HealthBar
        {
            get { return mHealthBar; }
            set
            {
                mHealthBar = value;
                if (mHealthBar != null)
                {
                    // The bar receives the unit height, the numeric ActorType and whether this is
                    // the main actor. These are read only at assignment, so Type and the main
                    // actor should already be set.
                    mHealthBar.SetOwner(gameObject, mHeight, (byte)Type, this == Game.GameGloble.MainActor);                    
                }
            }
        }

        /// <summary>
        /// The body model is the child named "role" when it exists; otherwise the Animation on this
        /// object is used. The stand clip starts at once. mTargetPos starts at the spawn point, so
        /// a unit with no orders has no pending move.
        /// </summary>
        protected virtual void Awake()
        {
            Transform currRoleModelTransform = this.transform.FindChild("role");
            if (currRoleModelTransform != null)
            {
                currRoleModel = currRoleModelTransform.gameObject;
                currAnimation = currRoleModel.animation;
            }
            else
            {
                currAnimation = animation;
            }

            PlayAnimation("stand");
            // GetTerrainPosition shifts the layer index into a mask.
            terrainLayer = LayerMask.NameToLayer("Terrain");
            // Only the ray's origin changes later, so the downward direction is set once here.
            ray.direction = new Vector3(0, -1, 0);
            mTargetPos = Position;
        }
		
        /// <summary>
        /// Completes setup once the role is known: shadow size, material lists, bone cache, default
        /// facing, weapon, sight range and collider. It then snaps the unit onto the terrain.
        /// </summary>
        protected void Start()
        {
            shadow = this.transform.FindChild("Shadow");
            if (shadow != null)
            {
                // The shadow spans the role's diameter and sits 0.5 above the root. Example:
                // Radius 5 gives a 10 by 10 footprint.
                shadow.localPosition = new Vector3(0, 0.5f, 0);
                shadow.localScale = new Vector3((role.Radius * 2), 1, (role.Radius * 2));
            }

            // Materials come from the node itself if it has any; otherwise they come from its
            // first direct child that has some. The root is searched when there is no role model,
            // and the role model otherwise.
            if ((currRoleModel == null) && (!FindMat(this.transform)))
            {
                int childCount = this.transform.childCount;
                for (int i = 0; i < childCount; i++)
                {
                    if (FindMat(this.transform.GetChild(i)))
                        break;
                }
            }
            else if (currRoleModel != null)
            {
                if (!FindMat(currRoleModel.transform))
                {
                    int childCount = currRoleModel.transform.childCount;
                    for (int i = 0; i < childCount; i++)
                    {
                        if (FindMat(currRoleModel.transform.GetChild(i)))
                            break;
                    }
                }
            }
			
            if (role != null)
            {
                FindAllBone(this.transform);
                if (Type != ActorType.Hero)
                {
                    // A non-negative DefaultRotationY on this component overrides the role's
                    // facing. Heroes keep whatever rotation they already have.
                    if (DefaultRotationY >= 0)
                    {
                        this.transform.localRotation = Quaternion.Euler(0, DefaultRotationY, 0);
                    }
                    else
                    {
                        this.transform.localRotation = Quaternion.Euler(0, role.DefaultRotationY, 0);
                    }
                }
                SetWeapon();
                mVisibleRange = role.VisibleRange;
                if (currRoleModel != null)
                {
                    CapsuleCollider collider = currRoleModel.GetComponent<CapsuleCollider>();
                    if (collider == null)
                    {
                        collider = currRoleModel.AddComponent<CapsuleCollider>();
                    }
                    // Example: CollideHeight 20 on a role with Scale 2 gives a local height of 10,
                    // which the scaled root turns back into 20 in the world.
                    collider.center = new Vector3(0, mRole.CollideCenterY,0);
                    collider.radius = mRole.CollideRadius;
                    collider.height = mRole.CollideHeight;
                    // 按缩放调整碰撞体
                    collider.height /= role.Scale;
                    collider.radius /= role.Scale;
                    collider.center = new Vector3(collider.center.x, collider.center.y / role.Scale, collider.center.z);
                }
            }

            // Snapping to the ground also checks for grass, so a unit placed in grass starts
            // hidden.
            SelfGetTerrainPosition(this.Position);
        }

        /// <summary>
        /// Collects every non-null material of this node's renderer only, not of its children, and
        /// returns whether any was found. The first "Unlit/Texture" shader seen is kept as
        /// SavedShader, the shader restored when hiding or invisibility ends. Renderer.materials
        /// returns per-object material instances in Unity, so shader changes affect only this unit.
        /// </summary>
        protected bool FindMat(Transform ThisTrans)
        {
            if (!ThisTrans.renderer) return false;

			bool ret = false;
            foreach (Material mat in ThisTrans.renderer.materials)
            {
				if(mat == null)
				{
					continue;
				}
				ActorMaterials.Add(mat);
				ret = true;
				if(SavedShader == null && mat.shader.name == "Unlit/Texture")
				{
					SavedShader = mat.shader;
				}
				if (mat.shader.name == "Unlit/Texture")
				{
					MaterialsNeedChangeWhenHide.Add(mat);
				}
			}
			return ret;
        }
        //寻找拥有材质球的节点（主要是武器，是多个部件组成的）
        protected void FindMatIncludeChild(Transform RootTrans)
        {
            // Goes down depth-first until it reaches nodes that have a renderer and collects their
            // materials. Children below a node with a renderer are not searched.
            if (!RootTrans.renderer)
            {
                int childCount = RootTrans.childCount;
                for (int i = 0; i < childCount; i++)
                {
                    FindMatIncludeChild(RootTrans.GetChild(i));
                }
            }
            else
            {
                foreach (Material mat in RootTrans.renderer.materials )
                {
					if(mat == null)
					{
						continue;
					}
					ActorMaterials.Add(mat);
					if(SavedShader == null && mat.shader.name == "Unlit/Texture")
					{
						SavedShader = mat.shader;
					}
					if (mat.shader.name == "Unlit/Texture")
					{
						MaterialsNeedChangeWhenHide.Add(mat);
					}
                }
            }
        }

		//寻找节点
        protected bool FindChild(Transform Node, string name, out Transform child)
		{
			// Depth-first search over the subtree, not counting Node itself. It returns the first
			// match in child order, so among duplicate names the earliest branch wins. child is
			// null when nothing matches.
			int childCount = Node.childCount;
			for (int i = 0; i < childCount; i++ )
			{
				child = Node.GetChild(i);
				if (child.name == name)
				{
					return true;
				}
				else if (FindChild(child, name, out child))
				{
					return true;
				}
			}
			child = null;
			return false;
		}
		
        //寻找所有骨头
        protected void FindAllBone(Transform Node)
        {
            // Entry i of role.BoneList is the bone name for BoneType i, and an empty name stores
            // null for that type. Position is then mapped to the unit's root and Top to null,
            // unless those keys already exist.
            for (int i = 0; i < role.BoneList.Count; i++)
            {
                BoneType ThisType = (BoneType)i;
                Transform ThisTransform;
                if (role.BoneList[i].Length > 0)
                {
					FindChild(Node,role.BoneList[i],out ThisTransform);
                }
                else
                {
                    ThisTransform = null;
                }
                AddBone(ThisType, ThisTransform);
            }
            AddBone(BoneType.Position, this.gameObject.transform);
            AddBone(BoneType.Top, null);
        }

        //添加骨头
        protected bool AddBone(BoneType ThisType, Transform ThisTransform)
        {
            // The first write wins: an existing entry, even a null one, is kept, and the method
            // returns false.
            if (!BoneList.ContainsKey(ThisType))
            {
                BoneList.Add(ThisType, ThisTransform);
                return true;
            }
            return false;
        }

        protected BoneType GetBoneType(string TypeName)
        {
            BoneType Type = BoneType.Weapon;
            switch (TypeName)
            {
                case "Weapon":
                    Type = BoneType.Weapon;
                    break;
                case "Weapon2":
                    Type = BoneType.Weapon2;
                    break;
                case "Head":
                    Type = BoneType.Head;
                    break;
                case "Body":
                    Type = BoneType.Body;
                    break;
                case "RightHand":
                    Type = BoneType.RightHand;
                    break;
                case "LeftHand":
                    Type = BoneType.LeftHand;
                    break;
                case "RightFoot":
                    Type = BoneType.RightFoot;
                    break;
                case "LeftFoot":
                    Type = BoneType.LeftFoot;
                    break;
                case "Position":
                    Type = BoneType.Position;
                    break;
                case "Top":
                    Type = BoneType.Top;
                    break;
                default:
				// Matching is case-sensitive, so "weapon" counts as unknown. Unknown and empty
				// names fall back to Position after the warning.
				if(TypeName.Length <= 0)
				{	
					Debug.LogWarning("BoneType is empty!");
				}
				else
				{
                    Debug.LogWarning("BoneType:" + TypeName + " does not exists!");
                }
					Type = BoneType.Position;
                    break;
            }
            return Type;
        }

        /// <summary>
        /// A dead unit only finishes any knock-up arc, keeps the die clip playing and counts toward
        /// removal; nothing else runs for it. For a living unit, the action timer ticks, the
        /// current action advances, and then the shared per-frame steps run.
        /// </summary>
        protected virtual void Update()
        {
            if (Deaded)
            {
                ProcessHitFly();
                if ((currAnimation != null) && currAnimation.isPlaying && !currAnimation.IsPlaying("die"))
                {
                    PlayAnimation("die");
                }
                DeadedTime += Time.deltaTime;
				// Dead set mActionTime to the role's DieActionLength or to the die clip length
				// plus 0.5 s, so removal waits for the death to play out.
				if(DeadedTime >= mActionTime)//移除角色
				{
						Game.GameGloble.RemoveActor(this.ObjectID);
				}
                
                return;
            }

            if (mAction != ActionType.Action_None && mActionTime > 0)
            {
                mActionTime -= Time.deltaTime;
            }

            switch (mAction)
            {
                case ActionType.Action_Move:
                    
                    float deltaSpeed = Time.deltaTime * (speed+mAddSpeed);

                    // Example: speed 10, a bonus of 5 and a 0.02 s frame give a 0.3 step. When the
                    // target is within that step the unit lands on it exactly instead of
                    // overshooting. A free-move skill may still be running then, so the unit goes
                    // back to the skill action and the skill's clip is left alone.
                    if (MyGeometry.PosDistanceXZ(Position, mTargetPos) <= deltaSpeed)
                    {
                        SetPosition(mTargetPos);
						
						CancelAddSpeedSync();
						
                        if (IsSkillFreeMove())
                        {
                            //此时还在释放技能
                            Action = ActionType.Action_Skill;
                        }
                        else
                        {
                            Action = ActionType.Action_None;
                            PlayAnimation("stand");
                        }
                    }
                    else
                    {
                        newPos = Vector3.MoveTowards(Position, mTargetPos, deltaSpeed);
                        SetPosition(newPos);
                    }
                    break;
                case ActionType.Action_Catch_Target:
                    // Catching stops at the target's radius (keepDistance2 is squared), so the
                    // unit halts at the target's edge. A lost target ends it, as in a chase.
                    if (mTarget == null || mTarget.Deaded)
                    {
                        CancelAction(true);
                    }
                    else if (MyGeometry.PosDistance2XZ(Position, mTarget.Position) > keepDistance2)
                    {
                        TurnToTarget(mTarget.Position);
                        newPos = Vector3.MoveTowards(Position, mTarget.Position, Time.deltaTime * (speed+mAddSpeed));
                        SetPosition(newPos);

                        // Run starts only when it is not already playing, so the cross-fade does
                        // not restart every frame. A free-move skill keeps its own clip.
                        if ((!IsSkillFreeMove() && !currAnimation.IsPlaying("run")))
                        {
                            PlayAnimation("run");
                        }
                    }
                    else
                    {
						CancelAddSpeedSync();
						
                        if (!IsSkillFreeMove())
                        {
                            PlayAnimation("stand");
                        }
                    }
                    break;
                case ActionType.Action_Chase_Target:
                    if (mTarget == null || mTarget.Deaded)
                    {
                        CancelAction(true);
                    }
                    else
                    {
                        // The chase stops just inside the squared range. Example: with target
                        // Radius 5 and AttackRange 6, keepDistance2 is 121, and the unit halts
                        // once the squared distance is 120 or less, about 10.95 units.
                        if (MyGeometry.PosDistance2XZ(Position, mTarget.Position) > keepDistance2 - 1)
                        {
                            TurnToTarget(mTarget.Position);
                            newPos = Vector3.MoveTowards(Position, mTarget.Position, Time.deltaTime * (speed+mAddSpeed));
                            SetPosition(newPos);

                            if (!IsSkillFreeMove() && (currAnimation != null && !currAnimation.IsPlaying("run")))
                            {
                                PlayAnimation("run");
                            }
                        }
                        else
                        {
							CancelAddSpeedSync();
							
                            if (!IsSkillFreeMove())
                            {
                                PlayAnimation("stand");
                            }

                            // Only soldiers and neutral units attack on their own when they
                            // arrive; heroes and buildings just stop.
                            if ((Type == ActorType.soldier) || (Type == ActorType.Neutral))
                            {
                                //战斗模式时进行自动追击和普通攻击
                                if (!Game.GameGloble.IsPause)
                                    DoAttack(mTarget);
                            }
                        }
                    }
                    break;
                case ActionType.Action_Attack:
                    // A dead or deactivated target is dropped first, so the cooldown check below
                    // ends the attack instead of striking that target.
                    if (mTarget != null)
                    {
                        if (mTarget.Deaded || !mTarget.gameObject.activeSelf)
						{
							mTarget = null;
						}
                    }
                    if (Time.time - mAttackTime >= mAttackCD)
                    {
                        if (mTarget == null)
                        {
                            CancelAction(true);
                        }
                        else
                        {
                            // Heroes and buildings never strike from here. Only the main actor is
                            // sent after a target that has left AttackRange plus the target's
                            // radius; the others just wait.
                            if ((Type == ActorType.Building) || (Type == ActorType.Hero))
                            {
                                //战斗模式时进行自动追击和普通攻击
                                if ((ObjectID == Game.GameGloble.MainActorID) && !CheckNearToActorWithRadius(mTarget, this.AttackRange))
                                {
                                    ChaseTarget(mTarget);
                                }
                            }
                            else
                            {
                                if (!Game.GameGloble.IsPause)
                                    DoAttack(mTarget);
                            }
                        }
                    }
                    else if (currAnimation && !currAnimation.isPlaying)
                    {
                        PlayAnimation("stand");
                    }
                    break;
                case ActionType.Action_Skill:
                    // When the skill's action time runs out the unit goes idle. Free movement is
                    // cut here only if SkillKeepingTime has also passed since DoSkill; otherwise
                    // ProcessSkillMoveType ends it later.
                    if (mActionTime <= 0)
                    {
                        Action = ActionType.Action_None;
                        PlayAnimation("stand");

                        if (Time.time - DoSkillTime >= SkillKeepingTime)
                        {
                            this.skillMoveType = TSkillMoveType.CantMove;
                        }
                    }
                    break;
                case ActionType.Action_None:
                    // An idle hero says an idle line every 5 seconds, counted from when it last
                    // became idle or last spoke. Neutral units run their sleep and threat
                    // animations instead.
                    if (Type == ActorType.Hero)
                    {
						if(Time.time - LastPlayIdleVoiceTime >= 5.0f)
						{
                        	PlayVoice(HeroVoiceManager.HeroVoiceType.Idle);
							LastPlayIdleVoiceTime = Time.time;
						}
                    }
					else if (Type == ActorType.Neutral)
					{
					    ProcessNautralExtraAnimation();
					}
                    break;
				// Forced moves ignore the speed bonus. They end when PosNearedXZ reports the unit
				// close to the destination.
				case ActionType.Action_ForceChangePos:
                    if (ForceChangeSpeed <= 0)
                    {
                        ForceChangeSpeed = 100.0f;
                    }
				    
				    newPos = Vector3.MoveTowards(Position, ForceChangePosition , Time.deltaTime * ForceChangeSpeed);
				    SetPosition(newPos);

				    if (MyGeometry.PosNearedXZ(Position, ForceChangePosition))
				    {
						CancelAddSpeedSync();
				        Action = ActionType.Action_None;
				    }
					
					break;
                // Any other action value is cancelled and the target is cleared.
                default:
                    CancelAction(true);
                    break;
            }
            
			// These steps run for every living unit after its action, even one cancelled this
			// frame. A sprint step therefore starts from the position the action just set.
			ProcessAddSpeed();

            ProcessSprinting();

            ProcessRotation();
			
            ProcessSkillMoveType();
			
            ProcessHitFly();
        }

		protected void ProcessAddSpeed()
		{
            if (mAddSpeedTime > 0)
            {
                mAddSpeedTime -= Time.deltaTime;
                if (mAddSpeedTime <= 0)
                {
				    CancelAddSpeedSync();
                }
            }
		}
		
        /// <summary>
        /// After SprintDelay, the unit moves at SprintSpeed without terrain snapping until the
        /// final step, which goes through SetPosition and snaps to the ground. The arrival check
        /// here uses 3D distance, while SprintToTarget measured in XZ with the target at the unit's
        /// height. A speed of 0 or less, which a zero distance produces, is replaced with 100.
        /// </summary>
        protected void ProcessSprinting()
        {
            if (Sprinting)
            {
                SprintDelay -= Time.deltaTime;
                if (SprintDelay <= 0)
                {
                    if (SprintSpeed <= 0.0f)
                    {
                        SprintSpeed = 100.0f;
                    }
                    float deltaSpeed = Time.deltaTime * SprintSpeed;
                    if (Vector3.Distance(Position, SprintTargetPos) <= deltaSpeed)
                    {
                        CancelAddSpeedSync();
                        Sprinting = false;
                        SetPosition(SprintTargetPos);
                    }
                    else
                    {
                        Position = Vector3.MoveTowards(Position, SprintTargetPos, deltaSpeed);
                    }
                }
            }
        }

        /// <summary>
        /// Turns in the horizontal plane by at most RotationSpeed × deltaTime radians per frame,
        /// the limit passed to Vector3.RotateTowards. Once the flattened facing is within 0.01 of
        /// TargetDirection it snaps exactly onto it.
        /// </summary>
        protected void ProcessRotation()
        {
            if (Rotating)
            {
                Vector3 DirectionNow = this.transform.forward;
                DirectionNow.y = 0;
                TargetDirection.y = 0;
                if ((TargetDirection - DirectionNow).magnitude > 0.01f)
                {
                    DirectionNow = Vector3.RotateTowards(DirectionNow, TargetDirection, RotationSpeed * Time.deltaTime, RotationSpeed * Time.deltaTime);
                    // A zero vector would make LookRotation log an error and return identity, so
                    // that frame is skipped.
                    if (DirectionNow != Vector3.zero)
                    {
                        this.transform.rotation = Quaternion.LookRotation(DirectionNow, this.transform.up);
                    }
                }
                else
                {
                    mQuickRotation = false;
                    this.transform.rotation = Quaternion.LookRotation(TargetDirection, this.transform.up);
                    Rotating = false;
                }
            }
        }

        /// <summary>
        /// Ends a free-move skill window when skillMoveTime runs out. A unit still walking turns to
        /// its destination and resumes run, which the skill had held back; any other action becomes
        /// idle with stand.
        /// </summary>
        protected void ProcessSkillMoveType()
        {
            if (IsSkillFreeMove())
            {
                skillMoveTime -= Time.deltaTime;
                if (skillMoveTime <= 0)
                {
                    skillMoveType = TSkillMoveType.CantMove;

                    if (mAction == ActionType.Action_Move)
                    {
                        TurnToTarget(mTargetPos);
                        PlayAnimation("run");
                    }
                    else
                    {
                        Action = ActionType.Action_None;
                        PlayAnimation("stand");
                    }
                }
            }
        }


        /// <summary>
        /// State of a knock-up arc that HitFly starts and ProcessHitFly advances.
        /// </summary>
        protected float mHitFlyHeight = 15.0f;
        protected bool mIsHitFlying = false;
        protected float mHitFlyBeginTime = 0;
        protected float mHitFlyTime = 0;
        protected float mHitFlyBaseHeight = 0;

        /// <summary>
        /// Height follows half a sine wave over mHitFlyTime seconds, starting from the height at
        /// launch. Example: height 15 and time 1 s put the unit 15 above the start at 0.5 s and
        /// back near it at 1 s, after which it snaps to the terrain. A time of 0 gives infinite
        /// progress and an immediate landing. Only y changes, so horizontal moves during the arc
        /// still apply.
        /// </summary>
        protected void ProcessHitFly()
        {
            if (mIsHitFlying)
            {
                float progress = (Time.time - mHitFlyBeginTime) / mHitFlyTime;

                newPos = Position;
                if (progress < 1)
                {
                    newPos.y = mHitFlyBaseHeight + mHitFlyHeight * Mathf.Sin(progress * 3.14f);
                }
                else
                {
                    newPos.y = SelfGetTerrainPosition(newPos).y;
                    mIsHitFlying = false;
                }
                Position = newPos;
            }
        }

        //取得任何坐标地形高度下的坐标
        public Vector3 GetTerrainPosition(Vector3 Position)
        {
            // Casts down from 50 units above the point over 500 units against the terrain layer
            // only, so ground down to 450 below the point is found. With no hit the point is
            // returned unchanged.
            ray.origin = new Vector3(Position.x, Position.y + 50, Position.z);
            if (Physics.Raycast(ray, out hit, 500, 1 << terrainLayer))
            {
                return hit.point;
            }
            return Position;
        }

        //获取当前在地形高度下的坐标
        protected Vector3 SelfGetTerrainPosition(Vector3 Position)
        {
            // Besides finding the ground height, this keeps the hide state in step with grass:
            // entering grass starts hiding and leaving it ends hiding. For the main actor the
            // health bar type is set to 4 or 10 to match. Every SetPosition passes through here,
            // so each move checks grass again.
            if (Hiding)
            {
                if (!BlockManager.IsGrass(Position))
                {
                    EndHide();

                    if (this.ObjectID == Game.GameGloble.MainActorID)
                    {
                        mHealthBar.SetType(10);
                    }
                }
            }
            else
            {
                if (BlockManager.IsGrass(Position))
                {
                    StartHide();

                    if (this.ObjectID == Game.GameGloble.MainActorID)
                    {
                        mHealthBar.SetType(4);
                    }
                }
            }
            return GetTerrainPosition(Position);
        }

        /// <summary>
        /// 战斗开始前重置
        /// </summary>
        public void Reset()
        {
            // Returns the unit to idle and alive with its default facing before a fight. Unlike
            // Revival, it does not restore HP or MP and does not undo a transform.
            Action = ActionType.Action_None;
            mActionTime = 0;
            Deaded = false;
            DeadedTime = 0.0f;
			if(mHealthBar != null)
			{
            	mHealthBar.enabled = true;
			}
            if (Type != ActorType.Hero)
            {
                if (DefaultRotationY >= 0)
                {
                    this.transform.localRotation = Quaternion.Euler(0, DefaultRotationY, 0);
                }
                else
                {
                    this.transform.localRotation = Quaternion.Euler(0, role.DefaultRotationY, 0);
                }
            }
			else if(weaponController != null)
			{
				weaponController.ResetWeaponState();
			}
            PlayAnimation("stand");
        }

        /// <summary>
        /// 立即移动到指定坐标
        /// </summary>
        public void SetPosition(Vector3 ThisPosition)
        {
            Position = SelfGetTerrainPosition(ThisPosition);
        }

        /// <summary>
        /// 判断是否在攻击范围内
        /// </summary>
        public bool CheckNearToActorWithRadius(ActorController Actor, float Range)
        {
            // Example: Range 6 against a target of Radius 5 is true within 11 units in XZ,
            // compared in squared form as 121.
            Range += Actor.Radius;
            return (MyGeometry.PosDistance2XZ(Position, Actor.Position) <= Range * Range);
        }

        /// <summary>
        /// 判断是否在攻击范围内
        /// </summary>
        public bool CheckNearToActor(ActorController Actor, float Range)
        {
            // Same squared test without adding the target's radius.
            return (MyGeometry.PosDistance2XZ(Position, Actor.Position) <= Range * Range);
        }

        /// <summary>
        /// 移动到
        /// </summary>
        public void ReSetTargetPos()
        {
            // Clears any pending destination by pointing it at the current position; the action
            // itself does not change.
            mTargetPos = Position;
        }

        /// <summary>
        /// 移动到指定坐标
        /// </summary>
        /// <param name="Target">目标坐标</param>
        public virtual void MoveToTarget(Vector3 Target)
        {
            MoveToTarget(Target, false);
        }

        /// <summary>
        /// 移动到指定坐标
        /// </summary>
        /// <param name="Target">目标坐标</param>
        protected virtual bool MoveToTarget(Vector3 Target, bool QuickRotation)
        {
            //没有速度或正在死亡时不动作
            if (speed <= 0 || Deaded)
                return false;

            // The destination keeps the current height, and terrain height is applied as each step
            // goes through SetPosition. A new move stops a sprint, except while GameRecorder is
            // playing or in JudgMode. During a free-move skill the unit turns only if the skill
            // allows rotation, and the run clip is not started.
            Action = ActionType.Action_Move;
            Target.y = Position.y;
            mTargetPos = Target;
            if (!GameRecorder.Playing && !Game.GameGloble.JudgMode)
            {
                if (Sprinting == true) Sprinting = false;
            }
            HasActionCatch = false;
            if (IsSkillFreeMove())
            {
                if (skillMoveType == TSkillMoveType.FreeMoveAndRotaion)
                {
                    TurnToTarget(Target, QuickRotation);
                }
            }
            else
            {
                TurnToTarget(Target, QuickRotation);
                PlayAnimation("run");
            }

            return true;
        }

        /// <summary>
        /// 播放动作
        /// </summary>
        protected void PlayAnimation(string AnimationName)
        {
			// The weapon controller is told about every change with the clip's current speed, or 1
			// when the clip is missing, before the clip plays. Stand and run cross-fade, and
			// everything else, including attack and die, plays at once. Run is skipped during
			// free-move skills, but the controller is still notified.
			float NowAnimationSpeed = 1.0f;
			if(currAnimation && currAnimation[AnimationName])
			{
				NowAnimationSpeed = currAnimation[AnimationName].speed; 
			}
			
			if(weaponController!= null)
			{
				weaponController.ProcessStateChange(AnimationName, NowAnimationSpeed);
			}
			
            switch (AnimationName)
            {
                case "stand":
                    PlayAnimation(AnimationName, AnimationPlayType.CrossFade);
                    break;
                case "run":
                    if (!IsSkillFreeMove())
                    {
                        PlayAnimation(AnimationName, AnimationPlayType.CrossFade);
                    }
                    break;
                case "attack":
                case "attack2":
                    PlayAnimation(AnimationName, AnimationPlayType.Play);
                    break;
                case "die":
                    PlayAnimation(AnimationName, AnimationPlayType.Play);
                    break;
                default:
                    PlayAnimation(AnimationName, AnimationPlayType.Play);
                    break;
            }
        }
        protected void PlayAnimation(string AnimationName, AnimationPlayType PlayType)
        {
            switch (PlayType)
            {
                case AnimationPlayType.Play:
                    // A clip the model lacks is skipped without a message, so requesting it does
                    // nothing.
                    if (currAnimation && currAnimation[AnimationName])
                    {
                        currAnimation.Play(AnimationName);
                    }
                    break;
                case AnimationPlayType.CrossFade:
                    if (currAnimation && currAnimation[AnimationName])
                    {
                        currAnimation.CrossFade(AnimationName);
                    }
                    break;
            }
        }




		/// <summary>
		/// Returns false for a clip the model does not have.
		/// </summary>
		protected bool AnimationIsPlaying(string AnimationName)
		{
			if (currAnimation && currAnimation[AnimationName])
			{
                return currAnimation.IsPlaying(AnimationName);
			}
			
			return false;
		}
		
        /// <summary>
        /// Scales the run clip by how far the speed is from the role's base speed, damped by
        /// ChangeMoveAniSpeed. Example: base 10, speed 15 and factor 0.5 give 1 + (1.5 − 1) × 0.5 =
        /// 1.25. A base speed of 0 or less leaves the clip speed unchanged.
        /// </summary>
        protected void ChangeRunAnimationSpeed(float NowSpeed)
        {
			if (currAnimation && currAnimation["run"])
			{
				if(role.BaseMoveSpeed > 0)
				{
					currAnimation["run"].speed = 1.0f + (NowSpeed/role.BaseMoveSpeed - 1.0f) * role.ChangeMoveAniSpeed;
				}
			}
        }

        /// <summary>
        /// 冲刺
        /// </summary>
        /// <param name="Delay">延迟</param>
        /// <param name="Target">目标坐标</param>
        public void SprintToTarget(Vector3 Target, float Delay, float DoTime)
        {
            // Speed is chosen so the sprint lasts DoTime once the delay is over. Example: 20 units
            // over 0.5 s gives 40 units per second. The target is flattened to the unit's current
            // height.
            Sprinting = true;
            SprintDelay = Delay;
            Target.y = Position.y;
            SprintTargetPos = Target;
            //距离 / 时间 = 速度
            var Distance = MyGeometry.PosDistanceXZ(Position, SprintTargetPos);
            SprintSpeed = Distance / DoTime;
        }
        public void SprintToTarget(Vector3 Target)
        {
            Sprinting = true;
            SprintDelay = 0;
            Target.y = Position.y;
            SprintTargetPos = Target;
            //距离 / 时间 = 速度
            var Distance = MyGeometry.PosDistanceXZ(Position, SprintTargetPos);
            // Without a duration, the sprint takes 30% of the attack cooldown, capped at 0.25 s.
            // Example: a 0.51 s cooldown gives 0.153 s, so 10 units are covered at about 65 units
            // per second.
            SprintSpeed = Distance / Mathf.Min(mAttackCD * 0.3f, .25f);
        }

        public void ForcePositionChange(Vector3 Target, float ThisSpeed)
        {
            // Repeating the destination of a forced move already in progress is ignored, along
            // with the new speed. A new destination, or any other current action, starts the move
            // over. The current target is not cleared.
            if ((Action == ActionType.Action_ForceChangePos) && (Target == ForceChangePosition))
            {
                return;
            }
            ForceChangePosition = Target;
            Action = ActionType.Action_ForceChangePos;
            ForceChangeSpeed = ThisSpeed;
        }
        /// <summary>
        /// Sets the position directly, without the terrain snap and grass check that SetPosition
        /// applies.
        /// </summary>
        public void ChangePosition(Vector3 NewPosition)
        {
            this.Position = NewPosition;
        }

        /// <summary>
        /// 移动并攻击Actor
        /// </summary>
        /// <param name="Target">目标Actor</param>
        public void CatchTarget(ActorController Target)
        {
            //没有速度时不动作
            if (speed <= 0 || Deaded)
                return;

            // The squared stop distance is the target's radius alone, so catching closes to
            // contact, while ChaseTarget adds AttackRange. Example: target Radius 5 gives
            // keepDistance2 25.
            Action = ActionType.Action_Catch_Target;
            mTarget = Target;
            keepDistance2 = Target.GetComponent<ActorController>().Radius;
            keepDistance2 *= keepDistance2;
            PlayAnimation("run");
            HasActionCatch = false;
        }

        /// <summary>
        /// 移动并攻击Actor
        /// </summary>
        /// <param name="Target">敌人队伍的枢纽</param>
        public virtual void ChaseTarget(ActorController Target)
        {
            //没有速度时不动作
            if (speed <= 0 || Deaded)
                return;

            // The stop distance is the target's Radius plus AttackRange, squared. On arrival
            // Update makes soldiers and neutral units attack.
            Action = ActionType.Action_Chase_Target;
            mTarget = Target;
            keepDistance2 = Target.GetComponent<ActorController>().Radius + this.AttackRange;
            keepDistance2 *= keepDistance2;
            PlayAnimation("run");
            HasActionCatch = false;
        }

        /// <summary>
        /// During a free-move skill the unit goes back to the skill action and keeps any sprint.
        /// Otherwise it goes idle, plays stand and stops sprinting. Only a positive speed bonus is
        /// cancelled.
        /// </summary>
        public virtual void CancelAction(bool ClearTarget)
        {
            if (ClearTarget)
            {
                mTarget = null;
            }
			
			if (!IsSkillFreeMove())
            {
                Action = ActionType.Action_None;
                PlayAnimation("stand");
				Sprinting = false;
            }
            else
            {
                Action = ActionType.Action_Skill;
            }
			if(mAddSpeed > 0)
			{
				CancelAddSpeedSync();
			}
            HasActionCatch = false;
        }

        /// <summary>
        /// Without this, a unit disabled mid-sprint would carry on the sprint in ProcessSprinting
        /// once it is enabled again.
        /// </summary>
        private void OnDisable()
        {
            Sprinting = false;
        }

        /// <summary>
        /// 转到对着指定坐标
        /// </summary>
        /// <param name="Pos">坐标</param>
        public void LookAt(Vector3 Pos)
        {
            // Turns at once and includes any vertical tilt toward the point, unlike TurnToTarget,
            // which turns gradually in the horizontal plane.
            this.transform.rotation = Quaternion.LookRotation(Pos - Position, this.transform.up);
        }

        //玩家士兵进入基地时调用
        public void TurnToPlayerFace()
        {
            this.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
        }

        /// <summary>
        /// 转到对着指定坐标
        /// </summary>
        /// <param name="Pos">坐标</param>
        public void TurnToTarget(Vector3 Target)
        {
            TurnToTarget(Target, false);
        }

        /// <summary>
        /// 转到对着指定坐标
        /// </summary>
        /// <param name="Pos">坐标</param>
        public void TurnToTarget(Vector3 Target, bool QuickRotation)
        {
            // Buildings with zero speed never turn. The turn rate grows with how far the facing
            // must change. With Rotationfactor 20, a 90° turn gives a difference of about 1.41 and
            // 28.3 radians per second, a full reversal gives 2 and 40, and quick rotation doubles
            // both. The turn itself happens in ProcessRotation.
            if ((Type == ActorType.Building) && (speed == 0))
            {
                return;
            }
            TargetDirection = Vector3.Normalize(Target - Position);
            mQuickRotation = QuickRotation;
            if (mQuickRotation)
            {
                RotationSpeed = (TargetDirection - this.transform.forward).magnitude * Rotationfactor * 2;
            }
            else
            {
                RotationSpeed = (TargetDirection - this.transform.forward).magnitude * Rotationfactor;
            }
            Rotating = true;
        }

        /// <summary>
        /// 攻击Actor
        /// </summary>
        /// <param name="Target">目标Actor</param>
        public virtual void DoAttack(ActorController Target)
        {
            // Ignored while dead, during a free-move skill or during a forced move. Otherwise it
            // plays the attack clip at the clamped speed, spawns that clip's effect, turns toward
            // the target, hides the weapon for attack types 1 and 2, plays sounds, and records the
            // attack time that the cooldown is measured from.
            if (Deaded || IsSkillFreeMove())
                return;

            if (mAction == ActionType.Action_ForceChangePos)
            {
                return;
            }

            if (mAction != ActionType.Action_Attack)
            {
                mAction = ActionType.Action_Attack;
            }

            LimitAttackSpeed = Mathf.Clamp(mAttackSpeed, 1.2f, 2.5f);
            // Without a role only the target and time are recorded, so the cooldown still runs.
            if (role == null)
            {
                Debug.LogError("Actor's role is null,ObjectID: " + ObjectID);
                mTarget = Target;
                mAttackTime = Time.time;
                HasActionCatch = false;
                return;
            }
			
			// An attack clip is chosen only for roles whose first attack clip exists. When a
			// second clip also exists, debug mode and AttackAnimationType 0 alternate between the
			// two, and type 1 picks at random.
			if(role.AttackAction.Length > 0 && (currAnimation && currAnimation[role.AttackAction]))
			{
                AttackAnimation = role.AttackAction;

                if(role.AttackAction2.Length > 0  && currAnimation[role.AttackAction2])
                {
                    if (GameDebugger.DebugMode)
                    {
                        if (this.AttackAnimationIndex == 1)
                        {
                            this.AttackAnimationIndex = 0;
                            AttackAnimation = role.AttackAction;

                        }
                        else
                        {
                            this.AttackAnimationIndex = 1;
                            AttackAnimation = role.AttackAction2;
                        }
                    }
                    else
                    {
                        if (role.AttackAnimationType == 0)
                        {
                            if (this.AttackAnimationIndex == 1)
                            {
                                this.AttackAnimationIndex = 0;
                                AttackAnimation = role.AttackAction;
                            }
                            else
                            {
                                this.AttackAnimationIndex = 1;
                                AttackAnimation = role.AttackAction2;
                            }
                        }
                        else if (role.AttackAnimationType == 1)
                        {
                            // Random.Range(1, 100) returns 1 to 99, so the second clip is chosen
                            // for 40 of the 99 values, about 40% of attacks.
                            if (UnityEngine.Random.Range(1, 100) >= 60)
                            {
                                this.AttackAnimationIndex = 1;
                                AttackAnimation = role.AttackAction2;
                            }
                            else
                            {
                                this.AttackAnimationIndex = 0;
                                AttackAnimation = role.AttackAction;
                            }
                        }
                    }
                }

				// Animation.Play does not rewind a clip that is already playing, so stopping first
				// makes a repeated attack start from the beginning.
				if (currAnimation.isPlaying)
				{
					currAnimation.Stop();
				}
				currAnimation[AttackAnimation].speed = LimitAttackSpeed;
                PlayAnimation(AttackAnimation);
                // 小于0.3秒，摄像机抖动，动画不能正常播放
                mActionTime = Mathf.Min(mAttackCD, 0.3f);
            }
			
			if (Target != null)
			{
				if (AttackAnimationIndex == 0 && AttackEffect > 0)
                {
                    CreateAttackEffect(AttackEffect, Target);
                }
                else if (AttackAnimationIndex == 1 && AttackEffect2 > 0)
                {
                    CreateAttackEffect(AttackEffect2, Target);
                }

                TurnToTarget(Target.Position);
            }

            // Attack type 1 hides both weapons and type 2 only the second one for part of the
            // swing, then both are shown again. Example: LimitAttackSpeed 2 hides at 0.155 s and
            // shows at 0.35 s. Invoke calls these methods by name, so renaming them breaks the
            // timing.
            if (role.AttackType == 1)
            {
                Invoke("HideWeapon", 0.31f/LimitAttackSpeed);
                Invoke("ShowWeapon", 0.70f/LimitAttackSpeed);
            }
            if (role.AttackType == 2)
            {
                Invoke("HideWeapon2", 0.31f/LimitAttackSpeed);
                Invoke("ShowWeapon", 0.70f/LimitAttackSpeed);
            }

            // Sounds follow the chosen clip: index 0 plays AttackSE and AttackSE2, and index 1
            // plays Attack2SE and Attack2SE2, each only when positive.
            if (AttackAnimationIndex == 0)
            {
                if (role.AttackSE > 0)
                {
                    AudioManager.PlaySE(this == Game.GameGloble.MainActor, role.AttackSE, this.gameObject);
                }
                if (role.AttackSE2 > 0)
                {
                    AudioManager.PlaySE(this == Game.GameGloble.MainActor, role.AttackSE2, this.gameObject);
                }
            }
            else if (AttackAnimationIndex == 1)
            {
                if (role.Attack2SE > 0)
                {
                    AudioManager.PlaySE(this == Game.GameGloble.MainActor, role.Attack2SE, this.gameObject);
                }
                if (role.Attack2SE2 > 0)
                {
                    AudioManager.PlaySE(this == Game.GameGloble.MainActor, role.Attack2SE2, this.gameObject);
                }
            }
			
            mTarget = Target;
            mAttackTime = Time.time;
			HasActionCatch = false;
        }

		/// <summary>
		/// Each non-empty name replaces role.Attack or role.Attack2 after the previous value is
		/// saved for ResetAttackAction. The change is written into the role object itself.
		/// </summary>
		public void RaplaceAttackAction(string ActionName, string ActionName2)
		{
			if (!string.IsNullOrEmpty(ActionName) && role != null)
			{
				this.AttackActionModifyFlag = true;
                this.mSaveAttackAction = role.Attack;
				role.Attack = ActionName;
			}
			
			if (!string.IsNullOrEmpty(ActionName2) && role != null)
			{
				this.AttackActionModifyFlag = true;
                this.mSaveAttackAction2 = role.Attack2;
				role.Attack2 = ActionName2;
			}
		}

		public void ResetAttackAction()
		{
			if (AttackActionModifyFlag)
			{
				this.AttackActionModifyFlag = false;
				if (!string.IsNullOrEmpty(this.mSaveAttackAction))
				{
					role.Attack = this.mSaveAttackAction;
				}
				if (!string.IsNullOrEmpty(this.mSaveAttackAction2))
				{
					role.Attack2 = this.mSaveAttackAction2;
				}
				mSaveAttackAction = string.Empty;
				mSaveAttackAction2 = string.Empty;
			}
		}

        /// <summary>
        /// The id becomes the ushort role key, so negative ids are refused before the cast. A role
        /// that is found is applied through TransformRole.
        /// </summary>
        public void ReplaceModel(int id)
        {
            if (id < 0)
            {
                Debug.LogWarning("ReplaceModel..id unusual");
                return;
            }

            ushort roleID = (ushort)id;

            Game.TyRole role = Game.RoleList.FindRole(roleID);
            if (role != null)
            {
                TransformRole(role);
            }
            else
            {
                Debug.LogWarning("ReplaceModel..Role is not exist !");
            }
        }

        public void ShowRoleModel(bool value)
        {
            if (currRoleModel != null)
            {
                setObjectChildActive(currRoleModel, value);
            }
            else
            {
                Debug.LogWarning("currRoleModel Is Null");
            }
        }

        /// <summary>
        /// A leaf object is switched itself. Otherwise only its direct children are switched, and
        /// the object stays active.
        /// </summary>
        public void setObjectChildActive(GameObject gameObject, bool value)
        {
            if (gameObject == null)
                return;

            if (gameObject && gameObject.transform.childCount <= 0)
            {
                gameObject.SetActive(value);
                return;
            }

            for (int i = 0; i < gameObject.transform.childCount; i++)
            {
                if (gameObject.transform.GetChild(i).gameObject)
                {
                    gameObject.transform.GetChild(i).gameObject.SetActive(value);
                }
            }

        }

        // ShowFlag =    1主角本身  2主角敌人
        public void ShowHealthBar(bool value, int ShowFlag = 0) 
        {
            // ShowFlag 1 leaves the main actor's own bar alone, ShowFlag 2 leaves the bars of the
            // main actor's camp alone, and 0 applies to every unit. For the main actor, the
            // experience slider follows the bar's visibility.
            if (ShowFlag == 1)
            {
                //主角模型
                if (Game.GameGloble.MainActor && (Game.GameGloble.MainActor == this))
                {
                    return;
                }
                else
                {
                    Debug.LogWarning("GameGloble.MainActor Is Null");
                }
            }
            if (ShowFlag == 2)
            {
                //其他敌人
                if (Game.GameGloble.MainActor && (Game.GameGloble.MainActor.Camp == Camp))
                {
                    return;
                }
                else
                {
                    Debug.LogWarning("GameGloble.MainActor Is Null");
                }
            }

            if (mHealthBar != null)
            {
                mHealthBar.transform.gameObject.SetActive(value);
            }

            if ((Game.GameGloble.MainActor == this) && (GUIGlobal.UIGlobal.healthBarManager != null))  //修改主角时刷新下经验条
            {
                GUIGlobal.UIGlobal.healthBarManager.SetExpSliderActive(value);
            }
        }

        /// <summary>
        /// 更改血条颜色
        /// </summary>
        /// <param name="spriteName"></param>
        public void ChangeHPBarColor(string spriteName)
        {
            if (mHealthBar == null || string.IsNullOrEmpty(spriteName))
            {
                return;
            }

            // The bar is told whose bar it is: 0 for the main actor, 1 for its camp and 2 for
            // other camps. Without a main actor nothing changes.
            int healthBarType = 0;

            if (Game.GameGloble.MainActor && (Game.GameGloble.MainActor == this))     //主角
            {
                healthBarType = 0;
            }
            else if (Game.GameGloble.MainActor && (Game.GameGloble.MainActor.Camp == Camp))   //友方
            {
                healthBarType = 1;
            }
            else if (Game.GameGloble.MainActor && (Game.GameGloble.MainActor.Camp != Camp))   //其他敌人
            {
                healthBarType = 2;
            }
            else
            {
                Debug.LogWarning("MainActor Is Null ,Some Information is Missing....");
                return;
            }
            mHealthBar.ChangeHPBarColor(spriteName, healthBarType);
        }

        /// <summary>
        /// 重置血条颜色
        /// </summary>
        public void ResetHPBarColor()
        {
            if (mHealthBar != null)
            {
                mHealthBar.ResetHPBarColor();
            }
        }

        /// <summary>
        /// DoAttack calls this by name through Invoke. The first weapon bone must exist, and the
        /// second one is optional.
        /// </summary>
        public void ShowWeapon()
        {
            GetBone(BoneType.Weapon).gameObject.SetActive(true);

            Transform WeaponTransform2 = GetBone(BoneType.Weapon2);
            if (WeaponTransform2 != null)
                WeaponTransform2.gameObject.SetActive(true);
        }

        public void HideWeapon()
        {
            GetBone(BoneType.Weapon).gameObject.SetActive(false);
            Transform WeaponTransform2 = GetBone(BoneType.Weapon2);
            if (WeaponTransform2 != null)
                WeaponTransform2.gameObject.SetActive(false);
        }

        public void HideWeapon2()
        {
            Transform WeaponTransform2 = GetBone(BoneType.Weapon2);
            if (WeaponTransform2 != null)
                WeaponTransform2.gameObject.SetActive(false);
        }

        /// <summary>
        /// Ignored while dead or during a forced move. Free-move skill types let the unit keep
        /// moving for KeepTime seconds. When ChangeAniSpeedByAttackSpeed is set, the clip speeds up
        /// with attack speed and both durations shrink to match. Example: ActionLength 1.2 and
        /// KeepTime 2 at attack speed 2 give 0.6 s and 1 s. Skill indices 1 to 4 play a skill
        /// voice, and other indices are silent.
        /// </summary>
        public virtual void DoSkill(int SkillIndex, string skillAction, float KeepTime, float ActionLength, TSkillMoveType ThisSkillMoveType, bool ChangeAniSpeedByAttackSpeed)
        {
            if (Deaded)
                return;

            if (mAction == ActionType.Action_ForceChangePos)
            {
                return;
            }
            
            skillMoveType = ThisSkillMoveType;
            if (IsSkillFreeMove())
            {
                skillMoveTime = KeepTime;
            }
			
			Action = ActionType.Action_Skill;
			
            if (skillAction.Length > 0 && currAnimation[skillAction])
            {
			    // Stopping first makes the skill clip restart even when the same clip is playing.
			    currAnimation.Stop();
                if (ChangeAniSpeedByAttackSpeed)
				{
					LimitAttackSpeed = Mathf.Clamp(this.mAttackSpeed, 1.0f, 2.5f);
					currAnimation[skillAction].speed = LimitAttackSpeed;
				}
				else
				{
					currAnimation[skillAction].speed = 1.0f;
				}
				PlayAnimation(skillAction);
            }

            mActionTime = ActionLength;
            SkillKeepingTime = KeepTime;
            if (ChangeAniSpeedByAttackSpeed)
            {
                mActionTime = mActionTime / LimitAttackSpeed;
                SkillKeepingTime = SkillKeepingTime / LimitAttackSpeed;
            }

            DoSkillTime = Time.time;

            switch (SkillIndex)
            {
				case 1:
					PlayVoice(HeroVoiceManager.HeroVoiceType.Skill1);
					break;
				case 2:
					PlayVoice(HeroVoiceManager.HeroVoiceType.Skill2);
					break;
				case 3:
					PlayVoice(HeroVoiceManager.HeroVoiceType.Skill3);
					break;
				case 4:
					PlayVoice(HeroVoiceManager.HeroVoiceType.Skill4);
					break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 延迟死亡
        /// </summary>
        /// <param name="DelayTime">延迟时间</param>
        public void DelayDead(float DelayTime)
        {
            // Dead runs through Invoke by name after the delay, so renaming Dead breaks this call.
            base.Invoke("Dead", DelayTime);
        }
        /// <summary>
        /// 死亡
        /// </summary>
        public virtual void Dead()
        {
            // Freezes movement, rotation, sprint and skill state and starts the removal countdown
            // that Update uses. The delay is the role's DieActionLength when that is set,
            // otherwise the die clip length plus 0.5 s. The health bar is hidden, the shadow
            // lowered, and the role's die effect and sound played. DieEffect is a numeric string
            // parsed as an effect group id.
            Deaded = true;
            Action = ActionType.Action_None;
            Rotating = false;
            skillMoveType = TSkillMoveType.CantMove;
            Sprinting = false;
            skillMoveTime = 0;
            mTarget = null;

			if (Type == ActorType.Hero)
			{	
				HeroVoiceManager.ResetHeroGroupsCD(role.HeroID);
			}

            if (currAnimation != null && currAnimation["die"] != null)
            {
                PlayAnimation("die");
                if (role.DieActionLength > 0)
                {
                    mActionTime = role.DieActionLength;
                }
                else
                {
                    mActionTime = currAnimation["die"].length + 0.5f;
                }
            }else if(role.DieActionLength > 0){
                mActionTime = role.DieActionLength;
            }
            
            Deaded = true;
            if (mHealthBar != null)
            {
                mHealthBar.Visible = false;
                mHealthBar.enabled = false;
            }
            if (shadow != null)
            {
                shadow.localPosition = new Vector3(0, 0.1f, 0);
            }

            HasActionCatch = false;
            if (!string.IsNullOrEmpty(role.DieEffect))
            {
                EffectManager.CreateEffectByGroupID(int.Parse(role.DieEffect), this, null, Vector3.zero);
            }
			
            if (role.DieSE > 0)
            {
                AudioManager.PlaySE(this == Game.GameGloble.MainActor, role.DieSE, Position);
            }
        }

        //复活可能调用
        public virtual void Revival()
        {
            // Reverses Dead and any transform, and refills HP and MP through their setters so the
            // bar updates. Position and facing stay as they were.
            CancelTransform();
            Action = ActionType.Action_None;
            PlayAnimation("stand");
            Deaded = false;
            DeadedTime = 0.0f;
            mActionTime = 0;
            Rotating = false;
            skillMoveType = TSkillMoveType.CantMove;
            Sprinting = false;
            skillMoveTime = 0;

            if (mHealthBar != null)
            {
                mHealthBar.Visible = true;
                mHealthBar.enabled = true;
            }
            HP = MaxHP;
            MP = MaxMP;

            if (shadow != null)
            {
                shadow.localPosition = new Vector3(0, 0.5f, 0);
            }
        }

        public void HitFly(float ThisHitFlyHeight, float ThisHitFlyTime)
        {
            // Starts a knock-up arc from the current height and drops the current action.
            // ProcessHitFly moves the unit each frame, even after death.
            mIsHitFlying = true;
            mHitFlyBeginTime = Time.time;
            mHitFlyTime = ThisHitFlyTime;
            mHitFlyHeight = ThisHitFlyHeight;
            mHitFlyBaseHeight = this.Position.y;
			Action = ActionType.Action_None;
        }

		public void TransformRole(Game.TyRole Role)
		{
            // Swaps the body for the new role's model under this unit. On the first transform the
            // original model and role are kept hidden for CancelTransform; later transforms
            // destroy the temporary model, so a restore always returns to the original. Destroy
            // takes effect at the end of the frame, so the old model's collider state can still be
            // read below and is carried over to the new model.
            GameObject newObject = ActorManager.NewRole(Role.Model);
			if(newObject == null)
			{
				return;
			}
			if(isTransformers == false)
			{
				backRole = mRole;
	            backRoleModel = currRoleModel;
	            currRoleModel.SetActive(false);
				isTransformers = true;
			}
			else
			{
				Destroy(currRoleModel);
			}

			
			bool ColliderEnabled = false;
			
			if (currRoleModel != null)
            {
                CapsuleCollider collider = currRoleModel.GetComponent<CapsuleCollider>();
                if (collider != null)
                {
                    ColliderEnabled = collider.enabled;
                }
            }
						
			role = Role;
			currRoleModel = newObject;
			
			// The new model takes the original model's local pose, not the temporary model's.
			newObject.transform.parent = this.transform;
            newObject.transform.localPosition = backRoleModel.transform.localPosition;
            newObject.transform.localRotation = backRoleModel.transform.localRotation;
            // The collider is created here if needed; below it is sized and given the saved
            // enabled state.
            SetColliderEnabled(false);
				
			currAnimation = currRoleModel.animation;
			
			if (!FindMat(currRoleModel.transform))
            {
				int childCount = currRoleModel.transform.childCount;
				for(int j = 0; j < childCount; j++)
				{
					if (FindMat(currRoleModel.transform.GetChild(j)))
					 break;
				}
            }
			// Hiding is ended and then checked again from grass by the terrain snap, so the new
			// model's materials get the right shader.
			EndHide();
			SelfGetTerrainPosition(Position);
            // The new model's animation starts fresh, so a moving unit is put back into run.
            if (Action == ActionType.Action_Move || Action == ActionType.Action_Catch_Target || Action == ActionType.Action_Chase_Target)
            {
                PlayAnimation("run");
            }
			
			AttackEffect = role.AttackEffect;
            AttackEffect2 = role.AttackEffect2;
            AttackAnimationIndex = 0;
            
			CapsuleCollider collider1 = currRoleModel.GetComponent<CapsuleCollider>();
            if (collider1 == null)
            {
                collider1 = currRoleModel.AddComponent<CapsuleCollider>();
            }
            // As in Start: the model sits under the scaled root, so the sizes are divided by it.
            collider1.center = new Vector3(0, mRole.CollideCenterY / role.Scale,0);
            collider1.radius = mRole.CollideRadius / role.Scale;
            collider1.height = mRole.CollideHeight / role.Scale;
			
			collider1.enabled = ColliderEnabled;
		}
		
		public void CancelTransform()
		{
			// Destroys the temporary model and brings back the original model and role. Attack
			// effects come from weapon info when present and otherwise from the role, as in
			// SetWeapon. The collider is disabled for the main actor and enabled for any other
			// unit, whatever its state before the transform.
			if (isTransformers == true)
			{
				Destroy(currRoleModel);
				role = backRole;
	            currRoleModel = backRoleModel;
				isTransformers = false;
				currRoleModel.SetActive(true);

				
				currAnimation = currRoleModel.animation;
				
	            if (!FindMat(currRoleModel.transform))
	            {
					int childCount = currRoleModel.transform.childCount;
					for(int j = 0; j < childCount; j++)
					{
						if (FindMat(currRoleModel.transform.GetChild(j)))
						 break;
					}
	            }
				EndHide();
				
				SelfGetTerrainPosition(Position);
            	if (Action == ActionType.Action_Move || Action == ActionType.Action_Catch_Target || Action == ActionType.Action_Chase_Target)
            	{
                	PlayAnimation("run");
            	}  
            
				if (WeaponInfo != null)
				{
					AttackEffect = WeaponInfo.Attack1EffectGroup;
					AttackEffect2 = WeaponInfo.Attack2EffectGroup;
				}
				else if (role != null)
				{
					AttackEffect = role.AttackEffect;
					AttackEffect2 = role.AttackEffect2;
				}
				
				AttackAnimationIndex = 0;
							
				CapsuleCollider collider1 = currRoleModel.GetComponent<CapsuleCollider>();
	            if (collider1 == null)
	            {
	                collider1 = currRoleModel.AddComponent<CapsuleCollider>();
	            }
				// As in Start: the model sits under the scaled root, so the sizes are divided by it.
	            collider1.center = new Vector3(0, mRole.CollideCenterY / role.Scale,0);
	            collider1.radius = mRole.CollideRadius / role.Scale;
	            collider1.height = mRole.CollideHeight / role.Scale;
				
				if(this == Game.GameGloble.MainActor)
				{
					collider1.enabled = false;
				}
				else
				{
					collider1.enabled = true;
				}
			}
		}

        //飞行相关
        GameObject Cloud;

        bool Flying = false;
        /// <summary>
        /// Shows a "Cloud" effect for heroes, or a "WhiteShadow" effect for other units, under the
        /// unit in place of its shadow. The effect is created once and reused, scaled by Radius /
        /// 3.5 in X and Z, so Radius 7 doubles it. Roles with StandWhenFly switch from run to stand
        /// while flying.
        /// </summary>
        private void BeginFly()
        {
            if (Flying)
            {
                return;
            }
            if (Cloud == null)
            {
                if (Type == ActorType.Hero)
                {
                    Cloud = EffectManager.InstanceEffect("Cloud");
                    Cloud.name = "Cloud";
                }
                else
                {
                    Cloud = EffectManager.InstanceEffect("WhiteShadow");
                    Cloud.name = "Cloud";
                }
                Cloud.transform.parent = this.transform;
                Cloud.transform.localPosition = Vector3.zero;
                Cloud.transform.localScale = new Vector3(role.Radius / 3.50f, 1, role.Radius / 3.5f);
            }
            Cloud.SetActive(true);
            if (shadow == null)
            {
                shadow = this.transform.FindChild("Shadow");
            }
            shadow.gameObject.SetActive(false);
            Flying = true;
            if (role != null)
            {
                if (role.StandWhenFly)
                {
                    if (currAnimation.IsPlaying("run"))
                    {
                        PlayAnimation("stand", AnimationPlayType.CrossFade);
                    }
                }
            }
        }

        /// <summary>
        /// Undoes BeginFly: hides the cloud, shows the shadow, and restarts run for a moving unit
        /// whose role uses StandWhenFly. It does nothing if no cloud was ever made.
        /// </summary>
        private void EndFly()
        {
            if (Cloud == null)
            {
                return;
            }
            Cloud.gameObject.SetActive(false);
            if (shadow == null)
            {
                shadow = this.transform.FindChild("Shadow");
            }
            shadow.gameObject.SetActive(true);
            Flying = false;
            if (role != null)
            {
                if (role.StandWhenFly)
                {
                    if (!IsSkillFreeMove())
                    {
                        if (Action == ActionType.Action_Catch_Target || Action == ActionType.Action_Chase_Target || Action == ActionType.Action_Move)
                        {
                            PlayAnimation("run");
                        }
                    }
                }
            }
        }

        //隐身
        protected bool Hiding = false;
        /// <summary>
        /// Two separate reasons to change the model's shader: Hiding follows grass, and Invisible
        /// is set from outside. The materials switch to the actor shader when the first of the two
        /// turns on, and go back to SavedShader only when both are off.
        /// </summary>
        protected bool Invisible = false;
        protected Shader SavedShader = null;

        public void EnterInvisibleState()
        {
            if (Invisible == false)
            {
                Invisible = true;
                if (Hiding == false)
                {
                    for (int i = 0; i < MaterialsNeedChangeWhenHide.Count; i++)
                    {
                        MaterialsNeedChangeWhenHide[i].shader = Game.GameGloble.ActorShader;
                    }
                }
            }
        }
        public void LeaveInvisibleState()
        {
            if (Invisible == true)
            {
                Invisible = false;
                if (Hiding == false)
                {
                    for (int i = 0; i < MaterialsNeedChangeWhenHide.Count; i++)
                    {
                        MaterialsNeedChangeWhenHide[i].shader = SavedShader;
                    }
                }
            }
        }
        /// <summary>
        /// Example: entering grass while invisible only sets Hiding. Leaving invisibility later
        /// keeps the actor shader because Hiding is still on.
        /// </summary>
        public void StartHide()
        {
            if (Hiding == false)
            {
                Hiding = true;
                if (Invisible == false)
                {
                    for (int i = 0; i < MaterialsNeedChangeWhenHide.Count; i++)
                    {
                        MaterialsNeedChangeWhenHide[i].shader = Game.GameGloble.ActorShader;
                    }
                }
            }
        }
        public void EndHide()
        {
            if (Hiding == true)
            {
                Hiding = false;
                if (Invisible == false)
                {
                    for (int i = 0; i < MaterialsNeedChangeWhenHide.Count; i++)
                    {
                        MaterialsNeedChangeWhenHide[i].shader = SavedShader;
                    }
                }
            }
        }

        /// <summary>
        /// True for both free-move skill types. Many branches check it so that movement does not
        /// override a skill's clip or action.
        /// </summary>
        protected bool IsSkillFreeMove()
        {
            return (skillMoveType == TSkillMoveType.FreeMove) || (skillMoveType == TSkillMoveType.FreeMoveAndRotaion);
        }
		
        /// <summary>
        /// Three forms of one test against the target's Radius plus AttackRange, squared. This one
        /// subtracts 2 from the squared value and compares strictly. Example: with Radius 5 and
        /// range 6 it needs a squared distance below 119, while the accurate form allows up to 121.
        /// The extra-range form adds ExtraRange before squaring. Each form writes keepDistance2.
        /// </summary>
        public bool InAttackRange(ActorController ThisTarget)
        {
            keepDistance2 = ThisTarget.Radius + this.AttackRange;
            keepDistance2 *= keepDistance2;
            return MyGeometry.PosDistance2XZ(Position, ThisTarget.Position) < (keepDistance2 - 2) ;
        }

        public bool InAttackRange_Accurate(ActorController ThisTarget)
        {
            keepDistance2 = ThisTarget.Radius + this.AttackRange;
            keepDistance2 *= keepDistance2;
            return MyGeometry.PosDistance2XZ(Position, ThisTarget.Position) <= keepDistance2;
        }

        public bool InAttackRange_WithExtraRange(ActorController ThisTarget,float ExtraRange)
        {
            keepDistance2 = ThisTarget.Radius + this.AttackRange + ExtraRange;
            keepDistance2 *= keepDistance2;
            return MyGeometry.PosDistance2XZ(Position, ThisTarget.Position) <= keepDistance2 ;
        }

        /// <summary>
        /// Spawns the effect group from this unit toward the target, passing 1 / LimitAttackSpeed,
        /// the role's HitSE and whether this is the main actor among its arguments.
        /// </summary>
        public void CreateAttackEffect(int EffectGroupID, ActorController ThisTarget)
        {
            EffectManager.CreateEffectByGroupID(EffectGroupID, this.gameObject, ThisTarget.gameObject, Vector3.zero, 1.0f / LimitAttackSpeed, false, role.HitSE, this == Game.GameGloble.MainActor, 1);
        }

        /// <summary>
        /// With weapon info, the weapon asset is created as a template. Its children named
        /// WeaponModel1 and WeaponModel2 are cloned onto the Weapon and Weapon2 bones, missing ones
        /// are logged, and the template is destroyed. Without weapon info, roles with AttackType 1
        /// get their WeaponModel attached to the Weapon bone. Attack effects are then refreshed,
        /// and a weapon controller named by the weapon info is added to the first weapon if none
        /// exists yet.
        /// </summary>
        public void SetWeapon()
        {
			// 先判断武器是否配置是否有效
			if(this.mWeaponInfo != null)
			{
	            GameObject TempWeapon =null;
				// 实例化武器Asset
				if(!string.IsNullOrEmpty(this.mWeaponInfo.WeaponAssetName))
				{
					TempWeapon = EffectManager.InstanceEffect(this.mWeaponInfo.WeaponAssetName);
				}	            
	            if (TempWeapon != null)
	            {
					// 遍历武器下的所有子节点
					int WeaponCount = TempWeapon.transform.childCount;
					for (int i = 0; i < WeaponCount; ++i)
					{
						Transform Weapon = TempWeapon.transform.GetChild(i);
						
						if(Weapon.name == this.mWeaponInfo.WeaponModel1)
						{
							// A weapon already attached under the same name is kept, so calling
							// SetWeapon again does not duplicate it.
							if (Weapon1Obejct == null || Weapon1Obejct.name != this.mWeaponInfo.WeaponModel1)
							{
								Weapon1Obejct = InitWeapon(Weapon.gameObject, BoneType.Weapon);
							}
						}
						
						if(Weapon.name == this.mWeaponInfo.WeaponModel2)
						{
	                        if (Weapon2Obejct == null || Weapon2Obejct.name != this.mWeaponInfo.WeaponModel2)
	                        {
								Weapon2Obejct = InitWeapon(Weapon.gameObject, BoneType.Weapon2);
	                        }
						}
					}
					
					// 检查有无对应的武器挂接点
					if(!string.IsNullOrEmpty(this.mWeaponInfo.WeaponModel1))
					{
	                    if (Weapon1Obejct == null || Weapon1Obejct.name != this.mWeaponInfo.WeaponModel1)
	                    {
	                        NGUIDebug.Log("Can't Find Weapon1, Name:" + this.mWeaponInfo.WeaponModel1);
	                        Debug.LogWarning("Can't Find Weapon1, Name:" + this.mWeaponInfo.WeaponModel1);
	                    }
					}
					
					if(!string.IsNullOrEmpty(this.mWeaponInfo.WeaponModel2))
					{
	                    if (Weapon2Obejct == null || Weapon2Obejct.name != this.mWeaponInfo.WeaponModel2)
	                    {
	                        NGUIDebug.Log("Can't Find Weapon2, Name:" + this.mWeaponInfo.WeaponModel2);
	                        Debug.LogWarning("Can't Find Weapon2, Name:" + this.mWeaponInfo.WeaponModel2);
	                    }
					}
	            }
				Destroy(TempWeapon);
			}
			else if (role != null)
			{
				switch (role.AttackType)
	            {
	                //赋值武器
	                case 1:
	                    GameObject TempWeapon = EffectManager.InstanceEffect(role.WeaponModel);
	                    if (TempWeapon != null)
	                    {
	                        // The weapon keeps the local pose stored in its asset, now relative to
	                        // the bone, with unit scale.
	                        Quaternion tempQuaternion = TempWeapon.transform.localRotation;
	                        Vector3 tempVector3 = TempWeapon.transform.localPosition;
	                        TempWeapon.transform.parent = GetBone(BoneType.Weapon);
	                        TempWeapon.transform.localPosition = tempVector3;
	                        TempWeapon.transform.localRotation = tempQuaternion;
	                        TempWeapon.transform.localScale = Vector3.one;
	                        FindMatIncludeChild(TempWeapon.transform);
	                    }
	                    else
	                    {
	                        Debug.Log("Weapon does not exist, RoleID:" + role.ID + "  WeaponName:" + role.WeaponModel);
	                    }
	                    break;
	                case 2:
	                    break;
	                default:
	                    break;
				}
			}
			
			// 重置攻击特效
            if (mWeaponInfo != null)
            {
                AttackEffect = mWeaponInfo.Attack1EffectGroup;
                AttackEffect2 = mWeaponInfo.Attack2EffectGroup;
            }
            else
            {
                AttackEffect = role.AttackEffect;
                AttackEffect2 = role.AttackEffect2;
            }
			
			// 绑定武器脚本
			if(mWeaponInfo != null && Weapon1Obejct != null && weaponController == null)
			{
				string ControllerScriptName = mWeaponInfo.ControllerName;
				if(!string.IsNullOrEmpty(ControllerScriptName))
				{
					// The component type is looked up by name, and the as-cast gives null when
					// that type is not a WeaponController.
					weaponController = Weapon1Obejct.AddComponent(ControllerScriptName) as WeaponController;
				}
			}
        }

        /// <summary>
        /// Clones the template and puts its name back, since Unity adds "(Clone)" and SetWeapon
        /// compares names. Parts carrying TyHeroWeapon go under the unit root, are set up by that
        /// component, and then have it removed. Other parts sit on the bone at its origin, turned
        /// 90° about X, at unit scale. Their materials are collected for the hide shader swap.
        /// </summary>
        public GameObject InitWeapon(GameObject ThisWeapon, BoneType ThisBoneType)
        {
            if (ThisWeapon != null)
            {
				string temName = ThisWeapon.name;
                ThisWeapon = (GameObject)GameObject.Instantiate(ThisWeapon);
				ThisWeapon.name = temName;
                if (ThisWeapon.GetComponent<TyHeroWeapon>())
                {
                    ThisWeapon.transform.parent = this.transform;
                    ThisWeapon.GetComponent<TyHeroWeapon>().RootName = gameObject.name;
                    ThisWeapon.GetComponent<TyHeroWeapon>().Initialize();
                    GameObject.Destroy(ThisWeapon.GetComponent<TyHeroWeapon>());
                }
                else
                {
                    ThisWeapon.transform.parent = GetBone(ThisBoneType);
                    ThisWeapon.transform.localPosition = Vector3.zero;
                    ThisWeapon.transform.localRotation = Quaternion.Euler(new Vector3(90, 0, 0));
                    ThisWeapon.transform.localScale = Vector3.one;
                }
				FindMatIncludeChild(ThisWeapon.transform);
				
				return ThisWeapon;
            }
            else
            {
                Debug.Log("Weapon does not exist, RoleID:" + role.ID + "  WeaponName:" + role.WeaponModel);
            }
			return null;
        }

        /// <summary>
        /// Only a unit given a voice source when its Type was set to Hero, and that has a role, can
        /// speak; others return without a sound.
        /// </summary>
        public void PlayVoice(HeroVoiceManager.HeroVoiceType VoiceType)
        {
            if (HeroVoiceAudioSource == null || role == null)
            {
                return;
            }
            HeroVoiceManager.PlayHeroVoice(role.HeroID, VoiceType, this, HeroVoiceAudioSource);
        }

        #region 中立怪物相关动作监测
        /// <summary>
        /// Stages a neutral monster moves through while idle, advanced by
        /// ProcessNautralExtraAnimation.
        /// </summary>
        enum NeutralExtraAnimationType
        {
            None,
            ThreatAction,
            BeginSleepAction,
            SleepingAction,
            EndSleepAction,
        }
        /// <summary>
        /// Neutral units start asleep.
        /// </summary>
        private NeutralExtraAnimationType NeutralExtraAnimationState = NeutralExtraAnimationType.SleepingAction;
        private float LastDoThreatActionTime = 0.0f;

        /// <summary>
        /// Puts a neutral unit back into its sleeping clip when it is shown, if the role has one.
        /// </summary>
        public void OnNeutralShow()
        {
            if (role == null)
            {
                return;
            }
            if ((Type == ActorType.Neutral)&& (role.SleepingAction.Length > 0))
            {
                PlayAnimation(role.SleepingAction);
                NeutralExtraAnimationState = NeutralExtraAnimationType.SleepingAction;
            }
        }

        /// <summary>
        /// A sleeping monster wakes when a hero comes within 65, and a threatening one goes back to
        /// sleep only when no hero is within 85, so a hero between 65 and 85 does not make it
        /// switch back and forth. Apart from waking, each change waits for the previous clip to
        /// finish. Every change also needs the next clip to be configured, or the state stays where
        /// it is.
        /// </summary>
        private void ProcessNautralExtraAnimation()
        {
            if(role == null)
            {
                return;
            }
            // Only heroes within 85 count. With none, the distance stays at 100, beyond both
            // thresholds, so a sleeping monster stays asleep.
            ActorController HeroRangeActor = ActorManager.GetNearestHero(Position, 85.0f);
            float rangeFromHero = 100.0f;
            if (HeroRangeActor != null)
            {
                // The plain XZ distance, compared directly with 85 and 65.
                rangeFromHero = MyGeometry.PosDistanceXZ(Position, HeroRangeActor.Position);
            }
            switch (NeutralExtraAnimationState)
            {
                case NeutralExtraAnimationType.None:
                    break;
                case NeutralExtraAnimationType.ThreatAction:
                    if(rangeFromHero <= 85)
                    {
                        if ((role.ThreatAction.Length > 0) && Time.time >= LastDoThreatActionTime && !AnimationIsPlaying(role.ThreatAction))
                        {
                            PlayAnimation(role.ThreatAction, AnimationPlayType.CrossFade);
                            // Random.Range with ints returns 5, 6 or 7, so the threat repeats
                            // every 5 to 7 seconds while a hero stays near.
                            LastDoThreatActionTime = Time.time + UnityEngine.Random.Range(5,8);
                        }
                        else if(!AnimationIsPlaying(role.ThreatAction) && !AnimationIsPlaying("stand"))
                        {
                            PlayAnimation("stand");
                        }
                    }
                    else
                    {
                        if (role.BeginSleepAction.Length > 0 && !AnimationIsPlaying(role.ThreatAction))
                        {
                            PlayAnimation(role.BeginSleepAction, AnimationPlayType.CrossFade);
                            NeutralExtraAnimationState = NeutralExtraAnimationType.BeginSleepAction;
                            LastDoThreatActionTime = 0.0f;
                        }
                    }
                    break;
                case NeutralExtraAnimationType.BeginSleepAction:
                    if (role.SleepingAction.Length > 0 && !AnimationIsPlaying(role.BeginSleepAction))
                    {
                        PlayAnimation(role.SleepingAction, AnimationPlayType.CrossFade);
                        NeutralExtraAnimationState = NeutralExtraAnimationType.SleepingAction;
                    }
                    break;
                case NeutralExtraAnimationType.SleepingAction:
                    if (rangeFromHero <= 65)
                    {
                        if (role.EndSleepAction.Length > 0 )
                        {
                            PlayAnimation(role.EndSleepAction, AnimationPlayType.CrossFade);
                            NeutralExtraAnimationState = NeutralExtraAnimationType.EndSleepAction;
                        }
                    }
                    break;
                case NeutralExtraAnimationType.EndSleepAction:
                    if (role.ThreatAction.Length > 0 && !AnimationIsPlaying(role.EndSleepAction))
                    {
                        PlayAnimation(role.ThreatAction, AnimationPlayType.CrossFade);
                        LastDoThreatActionTime = Time.time + UnityEngine.Random.Range(5, 8);
                        NeutralExtraAnimationState = NeutralExtraAnimationType.ThreatAction;
                    }
                    break;
                default:
                    break;
            }
            
        }

        #endregion
    }
}
