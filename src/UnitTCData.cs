/*
 * Table data for per-level unit settings. UnitTCManager lists UnitTCData records, each an ID and a
 * UnitTCDes holding a description and a list of UnitDataLevel entries. UnitDataLevel is a flat set
 * of strings, bool switches and double values that can be created three ways: blank through
 * CreateInitData, copied through the copy constructor, or read from a JSON object through
 * LoadData. Each of those three members touches every field. A field added to the class must
 * therefore be added to all three, or copies and loaded entries will silently keep the type's
 * default for it.
 */
using System;
using System.Collections.Generic;
using LitJson;

public class UnitTCManager
{

    /// <summary>
    /// Created empty in the constructor, so it is never null.
    /// </summary>
    public List<UnitTCData> managerList;

    public UnitTCManager()
    {
        this.managerList = new List<UnitTCData>();
    }

}

/// <summary>
/// 表格数据 
/// </summary>
public class UnitTCData
{
    public int ID;
    public UnitTCDes Data;

    public UnitTCData()
    {
        this.Data = new UnitTCDes();
    }
}

/// <summary>
/// 表格  单元数据
/// </summary>
public class UnitTCDes
{
    public string Des;

    /// <summary>
    /// Initialised at the declaration, so every UnitTCDes starts with an empty, non-null Level
    /// list, ready for Add.
    /// </summary>
    public List<UnitDataLevel> Level = new List<UnitDataLevel>();

    public UnitTCDes()
    {

    }
}


/// <summary>
/// Holds one level's settings as plain public fields, with no checks and no derived values. Nothing
/// here reads a switch, so each value is stored, copied and loaded whether or not the bool before
/// it is true.
/// </summary>
public class UnitDataLevel
{

    /// <summary>
    /// These four strings are the only reference-typed fields; copies share them, which is harmless
    /// since strings are immutable.
    /// </summary>
    public string Path;//图像路径
    public string Image;//图像ico
    public string Name; //子弹名称
    public string Type; //子弹类别


    /// <summary>
    /// All attack values are doubles. Nothing here ties AttackFrequency to AttackIntervalTime, so
    /// each must be set on its own.
    /// </summary>
    public double AttackDamage; //单位伤害
    public double AttackDuration; //持续伤害时间
    public double AttackContinueDamage; //持续伤害值
    public double AttackIntervalTime;//伤害间隔
    public double AttackFrequency;//伤害频率
    public double AttackDic; //伤害影响范围

    /// <summary>
    /// Each bool such as BreakArmor is followed by the values declared with it. The copy
    /// constructor, CreateInitData and LoadData keep that grouping and order, which makes a field
    /// left out of one of them easy to spot when comparing them.
    /// </summary>
    public bool BreakArmor; //穿甲
    public double BreakArmorDamage; //减少永久性伤害
    public double ArmorPiercerDamage; //减少持续性伤害

    /// <summary>
    /// BreakShield mirrors BreakArmor's shape: a switch, then a damage value and a piercer value.
    /// </summary>
    public bool BreakShield; //击穿护盾
    public double BreakShieldDamage; //击穿护盾永久性伤害
    public double ShieldPiercerDamage; //击穿护盾持续性伤害

    /// <summary>
    /// The fire group is one switch and four doubles; the values that read as counts are doubles
    /// too, so a count of 3 is held as 3.0.
    /// </summary>
    public bool UseFire; //火
    public double FireDamage; //火伤害
    public double FireFrequency; //火燃烧频率
    public double FireDamageContinue; //火持续时间
    public double FireSecondaryDamage; //磨损次数

    /// <summary>
    /// The ice group has damage, frequency, a slow-down pair and a duration; IceSlowDownPer is a
    /// double like the rest.
    /// </summary>
    public bool UseIce; //冰
    public double IceDamage; //冰伤害
    public double IceFrequency;//冰持续频率
    public double IceSlowDown; //减速值
    public double IceSlowDownPer; //减速几次
    public double IceDamageContinue; //持续时间

    /// <summary>
    /// LockTimes is also kept in a double rather than an int.
    /// </summary>
    public bool UseLock; //锁定
    public double LockFrequency;//锁定频率
    public double LockTimes; //锁定次数

    /// <summary>
    /// Poison repeats the ice group's slow-down pair, PoisonSlowDown and PoisonSlowDownPer,
    /// alongside damage, frequency and duration.
    /// </summary>
    public bool UsePoison; //毒
    public double PoisonDamage; //毒伤害
    public double PoisonFrequency; //毒频率
    public double PoisonSlowDown; //毒减速
    public double PoisonSlowDownPer; //毒减速时间
    public double PoisonDamageContinue; //毒持续时间

    /// <summary>
    /// CireDamage and CireFrequency sit with UseCrit and CritPercent. LoadData reads them from keys
    /// spelled the same way, so renaming the fields means editing those key strings as well if the
    /// JSON keeps its spelling.
    /// </summary>
    public bool UseCrit; //连击
    public double CritPercent; //连击概率
    public double CireDamage; //连击伤害
    public double CireFrequency; //连击频率

    public bool UseVampire; //吸血
    public double VampireFrequency; //吸血频率
    public double VampireHp; //吸血回血

    /// <summary>
    /// This group has no switch of its own, so the four Add values and MinAttackIntervalTime are
    /// always copied and loaded as they are.
    /// </summary>
    public double AddAttackDamage; //叠加伤害值
    public double AddAttackDuration; //叠加伤害持续时间
    public double MinAttackIntervalTime; //最小伤害打击间隔
    public double AddAttackFrequency; //叠加伤害频率
    public double AddAttackDic; //叠加影响范围

    public bool UseScat; //散射
    public double ScatDamage; //散射伤害
    public double ScatFrequency; //散射频率
    public double ScatRadius; //散射半径
    public double ScatRadiusDamage; //散射衰减值

    /// <summary>
    /// Base stats with no switch. Nothing here keeps Hp within HpMax or any value non-negative;
    /// whatever is assigned or loaded is kept.
    /// </summary>
    public double Hp;
    public double HpFloat;
    public double HpRecoverTime;
    public double HpRecoverValue;
    public double HpMax;
    public double Armor;
    public double Shield;

    /// <summary>
    /// The Buffer groups for Hp, Armor and Shield share one shape: a Use flag, then Dic, Times,
    /// Frequence and Unit. The key strings in LoadData keep the Frequence spelling.
    /// </summary>
    public bool UseBufferHp;
    public double BufferHpDic;
    public double BufferHpTimes;
    public double BufferHpFrequence;
    public double BufferHpUnit;


    public bool UseBufferArmor;
    public double BufferArmorDic;
    public double BufferArmorTimes;
    public double BufferArmorFrequence;
    public double BufferArmorUnit;


    public bool UseBufferShield;
    public double BufferShieldDic;
    public double BufferShieldTimes;
    public double BufferShieldFrequence;
    public double BufferShieldUnit;

    /// <summary>
    /// DodgePercent has no range check, so a loaded value outside any percent range is kept
    /// unchanged.
    /// </summary>
    public bool UseDodge;
    public double DodgePercent;
    public double DodgeTime;

    public UnitDataLevel()
    {

    }

    /// <summary>
    /// Copies TD field by field and throws NullReferenceException if TD is null. Every field is a
    /// value type or an immutable string, so the new object shares no mutable state with TD and can
    /// be edited freely.
    /// </summary>
    public UnitDataLevel(UnitDataLevel TD)
    {
        Path = TD.Path;
        Name = TD.Name;
        Image = TD.Image;
        Type = TD.Type;

        AttackDamage = TD.AttackDamage;
        AttackDuration = TD.AttackDuration;
        AttackContinueDamage = TD.AttackContinueDamage;
        AttackIntervalTime = TD.AttackIntervalTime;
        AttackFrequency = TD.AttackFrequency;
        AttackDic = TD.AttackDic;
        BreakArmor = TD.BreakArmor;
        BreakArmorDamage = TD.BreakArmorDamage;
        ArmorPiercerDamage = TD.ArmorPiercerDamage;
        BreakShield = TD.BreakShield;
        BreakShieldDamage = TD.BreakShieldDamage;
        ShieldPiercerDamage = TD.ShieldPiercerDamage;
        UseFire = TD.UseFire;
        FireDamage = TD.FireDamage;
        FireFrequency = TD.FireFrequency;
        FireDamageContinue = TD.FireDamageContinue;
        FireSecondaryDamage = TD.FireSecondaryDamage;
        UseIce = TD.UseIce;
        IceDamage = TD.IceDamage;
        IceFrequency = TD.IceFrequency;
        IceSlowDown = TD.IceSlowDown;
        IceSlowDownPer = TD.IceSlowDownPer;
        IceDamageContinue = TD.IceDamageContinue;
        UseLock = TD.UseLock;
        LockFrequency = TD.LockFrequency;
        LockTimes = TD.LockTimes;
        UsePoison = TD.UsePoison;
        PoisonDamage = TD.PoisonDamage;
        PoisonFrequency = TD.PoisonFrequency;
        PoisonSlowDown = TD.PoisonSlowDown;
        PoisonSlowDownPer = TD.PoisonSlowDownPer;
        PoisonDamageContinue = TD.PoisonDamageContinue;
        UseCrit = TD.UseCrit;
        CritPercent = TD.CritPercent;
        CireDamage = TD.CireDamage;
        CireFrequency = TD.CireFrequency;
        UseVampire = TD.UseVampire;
        VampireFrequency = TD.VampireFrequency;
        VampireHp = TD.VampireHp;
        AddAttackDamage = TD.AddAttackDamage;
        AddAttackDuration = TD.AddAttackDuration;
        MinAttackIntervalTime = TD.MinAttackIntervalTime;
        AddAttackFrequency = TD.AddAttackFrequency;
        AddAttackDic = TD.AddAttackDic;
        UseScat = TD.UseScat;
        ScatDamage = TD.ScatDamage;
        ScatFrequency = TD.ScatFrequency;
        ScatRadius = TD.ScatRadius;
        ScatRadiusDamage = TD.ScatRadiusDamage;

        Hp = TD.Hp;
        HpFloat = TD.HpFloat;
        HpRecoverTime = TD.HpRecoverTime;
        HpRecoverValue = TD.HpRecoverValue;
        HpMax = TD.HpMax;
        Armor = TD.Armor;
        Shield = TD.Shield;

        UseBufferHp = TD.UseBufferHp;
        BufferHpDic = TD.BufferHpDic;
        BufferHpTimes = TD.BufferHpTimes;
        BufferHpFrequence = TD.BufferHpFrequence;
        BufferHpUnit = TD.BufferHpUnit;

        UseBufferArmor = TD.UseBufferArmor;
        BufferArmorDic = TD.BufferArmorDic;
        BufferArmorTimes = TD.BufferArmorTimes;
        BufferArmorFrequence = TD.BufferArmorFrequence;
        BufferArmorUnit = TD.BufferArmorUnit;

        UseBufferShield = TD.UseBufferShield;
        BufferShieldDic = TD.BufferShieldDic;
        BufferShieldTimes = TD.BufferShieldTimes;
        BufferShieldFrequence = TD.BufferShieldFrequence;
        BufferShieldUnit = TD.BufferShieldUnit;


        // Dodge is the last group; a field added after it must be appended here, in CreateInitData
        // and in LoadData.
        UseDodge = TD.UseDodge;
        DodgePercent = TD.DodgePercent;
        DodgeTime = TD.DodgeTime;

    }

    #region 数据加载

    /// <summary>
    /// Returns a new entry with empty strings, false switches and zero numbers. The only difference
    /// from new UnitDataLevel() is that the four strings are empty instead of null, so code using a
    /// blank entry can read them without a null check.
    /// </summary>
    public UnitDataLevel CreateInitData()
    {
        UnitDataLevel pathdata = new UnitDataLevel();

        pathdata.Path = string.Empty;
        pathdata.Name = string.Empty;
        pathdata.Image = string.Empty;
        pathdata.Type = string.Empty;
        pathdata.AttackDamage = 0;
        pathdata.AttackDuration = 0;
        pathdata.AttackContinueDamage = 0;
        pathdata.AttackIntervalTime = 0;
        pathdata.AttackFrequency = 0;
        pathdata.AttackDic = 0;
        pathdata.BreakArmor = false;
        pathdata.BreakArmorDamage = 0;
        pathdata.ArmorPiercerDamage = 0;
        pathdata.BreakShield = false;
        pathdata.BreakShieldDamage = 0;
        pathdata.ShieldPiercerDamage = 0;
        pathdata.UseFire = false;
        pathdata.FireDamage = 0;
        pathdata.FireFrequency = 0;
        pathdata.FireDamageContinue = 0;
        pathdata.FireSecondaryDamage = 0;
        pathdata.UseIce = false;
        pathdata.IceDamage = 0;
        pathdata.IceFrequency = 0;
        pathdata.IceSlowDown = 0;
        pathdata.IceSlowDownPer = 0;
        pathdata.IceDamageContinue = 0;
        pathdata.UseLock = false;
        pathdata.LockFrequency = 0;
        pathdata.LockTimes = 0;
        pathdata.UsePoison = false;
        pathdata.PoisonDamage = 0;
        pathdata.PoisonFrequency = 0;
        pathdata.PoisonSlowDown = 0;
        pathdata.PoisonSlowDownPer = 0;
        pathdata.PoisonDamageContinue = 0;
        pathdata.UseCrit = false;
        pathdata.CritPercent = 0;
        pathdata.CireDamage = 0;
        pathdata.CireFrequency = 0;
        pathdata.UseVampire = false;
        pathdata.VampireFrequency = 0;
        pathdata.VampireHp = 0;
        pathdata.AddAttackDamage = 0;
        pathdata.AddAttackDuration = 0;
        pathdata.MinAttackIntervalTime = 0;
        pathdata.AddAttackFrequency = 0;
        pathdata.AddAttackDic = 0;
        pathdata.UseScat = false;
        pathdata.ScatDamage = 0;
        pathdata.ScatFrequency = 0;
        pathdata.ScatRadius = 0;
        pathdata.ScatRadiusDamage = 0;

        // Base stats are zeroed like the rest, so a blank entry starts with Hp and HpMax both 0.
        pathdata.Hp = 0;
        pathdata.HpFloat = 0;
        pathdata.HpRecoverTime = 0;
        pathdata.HpRecoverValue = 0;
        pathdata.HpMax = 0;
        pathdata.Armor = 0;
        pathdata.Shield = 0;

        pathdata.UseBufferHp = false;
        pathdata.BufferHpDic = 0;
        pathdata.BufferHpTimes = 0;
        pathdata.BufferHpFrequence = 0;
        pathdata.BufferHpUnit = 0;

        pathdata.UseBufferArmor = false;
        pathdata.BufferArmorDic = 0;
        pathdata.BufferArmorTimes = 0;
        pathdata.BufferArmorFrequence = 0;
        pathdata.BufferArmorUnit = 0;

        pathdata.UseBufferShield = false;
        pathdata.BufferShieldDic = 0;
        pathdata.BufferShieldTimes = 0;
        pathdata.BufferShieldFrequence = 0;
        pathdata.BufferShieldUnit = 0;

        pathdata.UseDodge = false;
        pathdata.DodgePercent = 0;
        pathdata.DodgeTime = 0;
        return pathdata;
    }

    /// <summary>
    /// Builds a new entry from jdata, reading every field from the JSON key that matches its name.
    /// jd carries no data and only serves as the receiver for the ValueStr, ValueFloat and
    /// ValueBool helpers.
    /// </summary>
    public UnitDataLevel LoadData(JsonData jdata)
    {
        UnitDataLevel pathdata = new UnitDataLevel();
        JsonData jd = new JsonData();
        pathdata.Path = jd.ValueStr(jdata["Path"]);
        pathdata.Image = jd.ValueStr(jdata["Image"]);
        pathdata.Name = jd.ValueStr(jdata["Name"]);
        pathdata.Type = jd.ValueStr(jdata["Type"]);
        // The numeric fields are double but are filled by ValueFloat, whose result is assigned
        // without a cast, so it must convert to double implicitly. If it returns float, values
        // carry only float precision; for example, 0.1 becomes about 0.100000001.
        pathdata.AttackDamage = jd.ValueFloat(jdata["AttackDamage"]);
        pathdata.AttackDuration = jd.ValueFloat(jdata["AttackDuration"]);
        pathdata.AttackContinueDamage = jd.ValueFloat(jdata["AttackContinueDamage"]);
        pathdata.AttackIntervalTime = jd.ValueFloat(jdata["AttackIntervalTime"]);
        pathdata.AttackFrequency = jd.ValueFloat(jdata["AttackFrequency"]);
        pathdata.AttackDic = jd.ValueFloat(jdata["AttackDic"]);
        // Each key is looked up by name, so the order of these reads doesn't matter; only the
        // field and key pairing does.
        pathdata.BreakArmor = jd.ValueBool(jdata["BreakArmor"]);
        pathdata.BreakArmorDamage = jd.ValueFloat(jdata["BreakArmorDamage"]);
        pathdata.ArmorPiercerDamage = jd.ValueFloat(jdata["ArmorPiercerDamage"]);
        pathdata.BreakShield = jd.ValueBool(jdata["BreakShield"]);
        pathdata.BreakShieldDamage = jd.ValueFloat(jdata["BreakShieldDamage"]);
        pathdata.ShieldPiercerDamage = jd.ValueFloat(jdata["ShieldPiercerDamage"]);
        pathdata.UseFire = jd.ValueBool(jdata["UseFire"]);
        pathdata.FireDamage = jd.ValueFloat(jdata["FireDamage"]);
        pathdata.FireFrequency = jd.ValueFloat(jdata["FireFrequency"]);
        pathdata.FireDamageContinue = jd.ValueFloat(jdata["FireDamageContinue"]);
        pathdata.FireSecondaryDamage = jd.ValueFloat(jdata["FireSecondaryDamage"]);
        pathdata.UseIce = jd.ValueBool(jdata["UseIce"]);
        pathdata.IceDamage = jd.ValueFloat(jdata["IceDamage"]);
        pathdata.IceFrequency = jd.ValueFloat(jdata["IceFrequency"]);
        pathdata.IceSlowDown = jd.ValueFloat(jdata["IceSlowDown"]);
        pathdata.IceSlowDownPer = jd.ValueFloat(jdata["IceSlowDownPer"]);
        pathdata.IceDamageContinue = jd.ValueFloat(jdata["IceDamageContinue"]);
        pathdata.UseLock = jd.ValueBool(jdata["UseLock"]);
        pathdata.LockFrequency = jd.ValueFloat(jdata["LockFrequency"]);
        pathdata.LockTimes = jd.ValueFloat(jdata["LockTimes"]);
        pathdata.UsePoison = jd.ValueBool(jdata["UsePoison"]);
        pathdata.PoisonDamage = jd.ValueFloat(jdata["PoisonDamage"]);
        pathdata.PoisonFrequency = jd.ValueFloat(jdata["PoisonFrequency"]);
        pathdata.PoisonSlowDown = jd.ValueFloat(jdata["PoisonSlowDown"]);
        pathdata.PoisonSlowDownPer = jd.ValueFloat(jdata["PoisonSlowDownPer"]);
        pathdata.PoisonDamageContinue = jd.ValueFloat(jdata["PoisonDamageContinue"]);
        pathdata.UseCrit = jd.ValueBool(jdata["UseCrit"]);
        pathdata.CritPercent = jd.ValueFloat(jdata["CritPercent"]);
        pathdata.CireDamage = jd.ValueFloat(jdata["CireDamage"]);
        pathdata.CireFrequency = jd.ValueFloat(jdata["CireFrequency"]);
        pathdata.UseVampire = jd.ValueBool(jdata["UseVampire"]);
        pathdata.VampireFrequency = jd.ValueFloat(jdata["VampireFrequency"]);
        pathdata.VampireHp = jd.ValueFloat(jdata["VampireHp"]);
        pathdata.AddAttackDamage = jd.ValueFloat(jdata["AddAttackDamage"]);
        pathdata.AddAttackDuration = jd.ValueFloat(jdata["AddAttackDuration"]);
        pathdata.MinAttackIntervalTime = jd.ValueFloat(jdata["MinAttackIntervalTime"]);
        pathdata.AddAttackFrequency = jd.ValueFloat(jdata["AddAttackFrequency"]);
        pathdata.AddAttackDic = jd.ValueFloat(jdata["AddAttackDic"]);
        pathdata.UseScat = jd.ValueBool(jdata["UseScat"]);
        pathdata.ScatDamage = jd.ValueFloat(jdata["ScatDamage"]);
        pathdata.ScatFrequency = jd.ValueFloat(jdata["ScatFrequency"]);
        pathdata.ScatRadius = jd.ValueFloat(jdata["ScatRadius"]);
        pathdata.ScatRadiusDamage = jd.ValueFloat(jdata["ScatRadiusDamage"]);

        // Keys for the stat and buffer blocks below match the field names one to one, including
        // the Frequence spelling.
        pathdata.Hp = jd.ValueFloat(jdata["Hp"]);
        pathdata.HpFloat = jd.ValueFloat(jdata["HpFloat"]);
        pathdata.HpRecoverTime = jd.ValueFloat(jdata["HpRecoverTime"]);
        pathdata.HpRecoverValue = jd.ValueFloat(jdata["HpRecoverValue"]);
        pathdata.HpMax = jd.ValueFloat(jdata["HpMax"]);
        pathdata.Armor = jd.ValueFloat(jdata["Armor"]);
        pathdata.Shield = jd.ValueFloat(jdata["Shield"]);

        pathdata.UseBufferHp = jd.ValueBool(jdata["UseBufferHp"]);
        pathdata.BufferHpDic = jd.ValueFloat(jdata["BufferHpDic"]);
        pathdata.BufferHpTimes = jd.ValueFloat(jdata["BufferHpTimes"]);
        pathdata.BufferHpFrequence = jd.ValueFloat(jdata["BufferHpFrequence"]);
        pathdata.BufferHpUnit = jd.ValueFloat(jdata["BufferHpUnit"]);

        pathdata.UseBufferArmor = jd.ValueBool(jdata["UseBufferArmor"]);
        pathdata.BufferArmorDic = jd.ValueFloat(jdata["BufferArmorDic"]);
        pathdata.BufferArmorTimes = jd.ValueFloat(jdata["BufferArmorTimes"]);
        pathdata.BufferArmorFrequence = jd.ValueFloat(jdata["BufferArmorFrequence"]);
        pathdata.BufferArmorUnit = jd.ValueFloat(jdata["BufferArmorUnit"]);

        pathdata.UseBufferShield = jd.ValueBool(jdata["UseBufferShield"]);
        pathdata.BufferShieldDic = jd.ValueFloat(jdata["BufferShieldDic"]);
        pathdata.BufferShieldTimes = jd.ValueFloat(jdata["BufferShieldTimes"]);
        pathdata.BufferShieldFrequence = jd.ValueFloat(jdata["BufferShieldFrequence"]);
        pathdata.BufferShieldUnit = jd.ValueFloat(jdata["BufferShieldUnit"]);

        pathdata.UseDodge = jd.ValueBool(jdata["UseDodge"]);
        pathdata.DodgePercent = jd.ValueFloat(jdata["DodgePercent"]);
        pathdata.DodgeTime = jd.ValueFloat(jdata["DodgeTime"]);
        return pathdata;
    }

    #endregion


}
