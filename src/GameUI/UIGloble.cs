using UnityEngine;
namespace GameUI
{
    /// <summary>
    /// 通用UI数据
    /// </summary>
    public static class UIGloble
    {
        /// <summary>
        /// 未知设备
        /// </summary>
        public const ushort DEVICE_UNKNOWN = 0;
        /// <summary>
        /// 苹果手机
        /// </summary>
       public const ushort DEVICE_IPHONE = 1;
        /// <summary>
        /// 苹果平板电脑
        /// </summary>
        public const ushort DEVICE_IPAD = 2;

        /// <summary>
        /// 玩家的最大数量
        /// </summary>
        public const byte PLAYERS_MAX_COUNT = 10;

        /// <summary>
        /// 背包容量
        /// </summary>
        public const byte BAG_VOLUME = 9;

        /// <summary>
        /// 装备空间的大小
        /// </summary>
        public const byte EQUIPMENTS_VOLUME = 6;

        /// <summary>
        /// 背包中可存储技能的数量
        /// </summary>
        public const byte BAG_SKILLS_COUNT = 3;

        /// <summary>
        /// 固定栏中的技能数量
        /// </summary>
        public const byte FIXED_SKILLS_COUNT = 4;

        /// <summary>
        /// 选中栏中的技能数量
        /// </summary>
        public const byte SELECTED_SKILLS_COUNT = 2;

        /// <summary>
        /// 通用栏中的技能数量
        /// </summary>
        public const byte COMMON_SKILLS_COUNT = 1;

        /// <summary>
        /// 技能的总数量
        /// </summary>
        public const byte SKILLS_COUNT = 10;
        /// <summary>
        /// 背包中技能起始序号 | 背包中的数据 [ 飞行靴   城墙护拳   圣堂头盔  |  女神卷轴    甜心卷轴   移动卷轴 | 身份卷轴  开锁卷轴   双生卷轴  ]
        /// 身份卷轴代表召唤技能 不算算入技能位
        /// </summary>
        public const byte  BAG_SKILL_START_INDEX = 7;

        

        /// <summary>
        /// 设备类型
        /// </summary>
        public static ushort deviceType;

        /// <summary>
        /// 更新保程
        /// </summary>
        public static int updateProgress;

        /// <summary>
        /// 加载进展
        /// </summary>
        
        public static int loadProgress;

      


        

        /// <summary>
        /// 正在加载的进度
        /// </summary>
        public static int nowLoadProgress;

        /// <summary>
        /// 正在加载的资源名称
        /// </summary>
        public static string nowLoadAsset;

        /// <summary>
        /// 当然的技能
        /// </summary>
        public static ushort[] heroSkills = new ushort[SKILLS_COUNT];


        /// <summary>
        /// Static setup runs before first use, so nowLoadAsset is never null and all skill slots
        /// start at 0.
        /// </summary>
        static UIGloble()
        {
            nowLoadAsset = string.Empty;
            for (int i = 0; i < heroSkills.Length; i++)
            {
                heroSkills[i] = 0;
            }
        }

        /// <summary>
        /// 通过技能的序号得到背包中对应序号 <= 0 代表过滤掉的 不会出现在装备区
        /// </summary>
        /// <param name="skillIndex"></param>
        /// <returns></returns>
        public static int GetBagIndexBySkillIndex(int skillIndex)
        {
            if (skillIndex < BAG_SKILL_START_INDEX)
            {
                return -1;
            }
            // Skill slots 7 to 9 map to bag slots 6 to 8, the last BAG_SKILLS_COUNT slots of the
            // 9-slot bag; for example, skill 8 gives 8 - 7 + 9 - 3 = 7. Slots below 7 give -1.
            return skillIndex - BAG_SKILL_START_INDEX + BAG_VOLUME - BAG_SKILLS_COUNT;
        }

        /// <summary>
        /// 通过背包序号得到技能序号
        /// </summary>
        /// <param name="bagIndex"></param>
        /// <returns></returns>
        public static int GetSkillIndexByBagIndex(int bagIndex)
        {
            if (bagIndex < (BAG_VOLUME - BAG_SKILLS_COUNT))
            {
                return -1;
            }
            // This is the inverse of the mapping above: bag slots 6 to 8 give skill slots 7 to 9,
            // for example bag 7 gives 7 - 6 + 7 = 8. Lower bag slots give -1, and neither method
            // checks the upper bound.
            return bagIndex - (BAG_VOLUME - BAG_SKILLS_COUNT) + BAG_SKILL_START_INDEX;
        }
    }
}
