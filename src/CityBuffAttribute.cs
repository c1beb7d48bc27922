/*
 * Holds city building bonuses, which UpdataValue updates one attribute at a time from an attribute
 * id and its raw value. Ratio values arrive in units of 1/10000 and are stored either as ready
 * multipliers around 1 or as plain fractions, while the two count bonuses come from the long
 * valueAdd. UpdataArmyLower keeps per-key reductions in CreatAmryLower, scaled the same way.
 */
using System.Collections.Generic;

/// <summary>
/// 城建属性加成对象
/// </summary>
public class CityBuffAttribute
{
    /// <summary>
    /// 兵营 城堡 包出兵加成
    /// </summary>
    public int army_train_scale { get; set; }

    /// <summary>
    /// 兵营 城堡 包出兵加成数量
    /// </summary>
    public long army_train { get; set; }

    /// <summary>
    /// 陷阱工坊包制造加成
    /// </summary>
    public int trap_build_scale { get; set; }

    /// <summary>
    /// 陷阱工坊包出兵加成数量
    /// </summary>
    public long trap_build { get; set; }

    /// <summary>
    /// 特殊行军成功率
    /// </summary>
    public int Special_Success_Rati { get; set; }

    /// <summary>
    /// 魔物兑换食物花费降低比例
    /// </summary>
    public int Monster_Energy_Down { get; set; }

    public float Hero_Energy_Down { get; set; }

    /// <summary>
    /// 雇拥消耗降低
    /// </summary>
    public float Tribe_Energy_Down { get; set; }

    /// <summary>
    /// 背包负重增加
    /// </summary>
    public float Weright_Added { get; set; }

    /// <summary>
    /// 雇佣消耗降低
    /// </summary>
    public float Hire_Tribe_Cost_Down { get; set; }

    /// <summary>
    /// 透物祭坛英雄属性提升energy
    /// </summary>
    public float Relic_Attr_Add { get; set; }

    /// <summary>
    ///  透物祭坛英雄yuan_rich提升gold
    /// </summary>
    public float Relic_Attr_Gold_Add { get; set; }

    /// <summary>
    /// 透物祭坛英雄office提升码头safe_people
    /// </summary>
    public float Relic_Attr_People_Add { get; set; }

    /// <summary>
    /// 军队出征成功率
    /// </summary>
    public float AmryLowe { get; set; }

    /// <summary>
    /// 陷阱工坊制造加成
    /// </summary>
    public float TrapLowe { get; set; }

    /// <summary>
    /// 军队出征消耗减少
    /// </summary>
    public Dictionary<string, float> CreatAmryLower = new Dictionary<string, float>();

    /// <summary>
    /// The scale and ratio cases use value, and only army_train and trap_build use valueAdd. Ids
    /// with no case are ignored and leave every field unchanged.
    /// </summary>
    public void UpdataValue(int attId, int value, long valueAdd)
    {
        switch (attId)
        {
            case (int)life_value.armycreatescale:        //200    兵营包出
                army_train_scale = value;
                break;
            case (int)life_value.trapcreatescale:        //201    陷阱包出
                trap_build_scale = value;
                break;
            case (int)life_value.spcaiasuccessrati:      //203    特殊行军成功率
                Special_Success_Rati = value;
                break;
            case (int)life_value.monsterenergydown:      //204    食物消耗
                Monster_Energy_Down = value;
                break;
            case (int)life_value.weight_added:           //205   
                // Stored as a multiplier: raw 2500 gives 1 + 0.25 = 1.25.
                Weright_Added = 1 + (value * 0.0001f);
                break;
            case (int)life_value.army_train:            //206    包出兵营或者城堡内军队数量
                army_train = valueAdd;
                break;
            case (int)life_value.trap_build:            //207    包出陷阱数量
                trap_build = valueAdd;
                break;
            case (int)life_value.hero_energy_down:      //208    魔物体力下降
                // Stored as a plain fraction: raw 500 gives 0.05.
                Hero_Energy_Down = value * 0.0001f;
                break;
            case (int)life_value.tribe_energy_down:     //209   雇佣消耗降低
                Tribe_Energy_Down = value * 0.0001f;
                break;
            case (int)life_value.tribecostdown:          //210    雇佣消耗
                // Stored as the share of cost that remains: raw 2000 gives 1 - 0.2 = 0.8, and raw
                // 10000 gives 0.
                Hire_Tribe_Cost_Down = 1 - value * 0.0001f;
                break;
            case (int)life_value.relic_attr_add:         //211     透物祭坛提升
                // Same multiplier form as weight: raw 1000 gives 1.1.
                Relic_Attr_Add = 1 + value * 0.0001f;
                break;
            case (int)life_value.relicaddgold:           //212     透物祭坛提升获得金币
                Relic_Attr_Gold_Add = 1 + value * 0.0001f;
                break;
            case (int)life_value.relicaddpeople:         //213     透物祭坛提升获得人口
                Relic_Attr_People_Add = 1 + value * 0.0001f;
                break;
            case (int)life_value.power_rewin:            //575    军队出征消耗减少
                // Stored as a fraction, so raw 1500 gives 0.15.
                AmryLowe = value * 0.0001f;
                break;
            case (int)life_value.trapmakedown:            //542   陷阱工坊制造减少
                TrapLowe = value * 0.0001f;
                break;
        }
    }

    public void UpdataArmyLower(string key, int value)
    {
        // Overwrites any earlier value for the key; raw 1500 becomes 0.15.
        CreatAmryLower[key] = value * 0.0001f;
    }
}
