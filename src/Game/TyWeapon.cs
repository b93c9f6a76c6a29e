namespace Game
{
    /// <summary>
    /// A weapon: its models and attack effects.
    /// </summary>
    public class TyWeapon
    {
        public ushort ID;
        public int EffectIndex;
        public int Attack1EffectGroup;
        public int Attack2EffectGroup;
        public string WeaponAssetName;
        public string WeaponModel1;
        public string WeaponModel2;
        public string ControllerName;
    }
}
