/// <summary>
/// Personal codes run 1 to 11, alliance codes 101 to 104, and global codes 150 to 157.
/// </summary>
public enum Oreder_Type
{
    none_Type = 0,
    /// <summary>
    /// Implicitly 1.
    /// </summary>
    oreder_type_week_contribute,
    /// <summary>
    /// 个人联盟工资排行
    /// 个人-捐赠-食物
    /// </summary>
    oreder_type_donate_food = 2,
    /// <summary>
    /// 个人-捐赠-木材
    /// </summary>
    oreder_type_donate_wood,
    /// <summary>
    /// 个人-捐赠-石头
    /// </summary>
    oreder_type_donate_stone,
    /// <summary>
    /// 个人-捐赠-铁
    /// </summary>
    oreder_type_donate_iron,
    /// <summary>
    /// 个人-捐赠-银币
    /// </summary>
    oreder_type_donate_silver,
    /// <summary>
    /// 个人-捐赠-黄金
    /// </summary>
    oreder_type_donate_gold,
    /// <summary>
    /// 个人-捐赠-自由民契约
    /// </summary>
    oreder_type_donate_indenture,
    /// <summary>
    /// 个人-捐赠-军官草稿
    /// </summary>
    oreder_type_donate_manuscript,
    /// <summary>
    /// 个人-捐赠-香料
    /// </summary>
    oreder_type_donate_spice,
    /// <summary>
    /// 个人-联盟-结束
    /// </summary>
    oreder_type_league_end = 11,
    /// <summary>
    /// 联盟-联盟战力排行
    /// </summary>
    oreder_type_league_power = 101,
    /// <summary>
    /// 联盟-联盟等级排行
    /// </summary>
    oreder_type_league_level,
    /// <summary>
    /// 联盟-联盟杀敌排行
    /// </summary>
    oreder_type_league_kill_enemy,
    /// <summary>
    /// 个人联盟全服排行-结束
    /// </summary>
    oreder_type_global_league_end,
    /// <summary>
    /// 全服排行,个人-个人战力
    /// </summary>
    oreder_type_player_power = 150,
    /// <summary>
    /// 个人-城堡等级
    /// </summary>
    oreder_type_castle_level,
    /// <summary>
    /// 个人-英雄等级
    /// </summary>
    oreder_type_hero_level,
    /// <summary>
    /// 个人-杀敌数量
    /// </summary>
    oreder_type_kill_enemy,
    /// <summary>
    /// 个人-杀死野蛮人数
    /// </summary>
    oreder_type_kill_monster,
    /// <summary>
    /// 个人-摧毁野蛮人营地数量
    /// </summary>
    oreder_type_destroy_tribe,
    /// <summary>
    /// 个人-摧毁玩家数量
    /// </summary>
    oreder_type_destroy_castle,
    /// <summary>
    /// 个人-战胜玩家城堡/联盟城堡/野蛮人城堡
    /// </summary>
    oreder_type_fight_win,
}
