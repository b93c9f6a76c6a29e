using UnityEngine;

namespace GameEngine
{
    /// <summary>
    /// The bar over an actor: level, HP, MP and shield, coloured by its type.
    /// </summary>
    public class UIHealthBar : MonoBehaviour
    {
        public GameObject Owner;
        public float OwnerHeight;
        public byte OwnerType;
        public bool IsMainActor;
        public bool Visible = true;
        // Bar type: 4 while the main actor hides in grass, 10 once it leaves.
        public int Type;
        // Sprite of the HP bar; empty for the default colour. HealthBarType: 0 main, 1 ally, 2 enemy.
        public string HPBarSprite = string.Empty;
        public int HealthBarType;

        public byte Level;
        public int HP;
        public int MaxHP;
        public int MP;
        public int MaxMP;
        public int Shield;

        public void SetOwner(GameObject owner, float height, byte type, bool isMainActor)
        {
            Owner = owner;
            OwnerHeight = height;
            OwnerType = type;
            IsMainActor = isMainActor;
        }

        public void SetType(int type)
        {
            Type = type;
        }

        public void SetLevel(byte level)
        {
            Level = level;
        }

        public void SetHP(int hp, int maxHP)
        {
            HP = hp;
            MaxHP = maxHP;
        }

        public void SetMP(int mp, int maxMP)
        {
            MP = mp;
            MaxMP = maxMP;
        }

        public void SetShield(ushort value)
        {
            Shield = value;
        }

        public void DecShield(ushort value)
        {
            Shield -= value;
        }

        public void ChangeHPBarColor(string spriteName, int healthBarType)
        {
            HPBarSprite = spriteName;
            HealthBarType = healthBarType;
        }

        public void ResetHPBarColor()
        {
            HPBarSprite = string.Empty;
        }
    }
}
