/*
 * Holds string constants for props. The first group names icon sprites, and the second maps prop
 * kinds to the names Tool1 to Tool9.
 */
using UnityEngine;

public class PropsNameSet {
    public const string HAMMER_STR = "dj_icon_01";
    public const string ADD_THREE_STR = "dj_icon_02";
    public const string ADD_FIVE_STR = "dj_icon_03";
    public const string MAGIC_WAND_STR = "dj_icon_04";
    public const string LAST_STEP_STR = "dj_icon_05";
    /// <summary>
    /// The icon numbers skip 06, so CHANGE_STR uses 07.
    /// </summary>
    public const string CHANGE_STR = "dj_icon_07";
    public const string REFRESH_STR = "dj_icon_08";
    /// <summary>
    /// SPECIAL_REWARD_STR has no icon, so any code reading it gets null.
    /// </summary>
    public const string SPECIAL_REWARD_STR = null;
    /// <summary>
    /// The power icons run in reverse order: small uses 12 and big uses 10.
    /// </summary>
    public const string SMALL_POWER_STR = "djml_icon_12";
    public const string MIDDLE_POWER_STR = "djml_icon_11";
    public const string Big_POWER_STR = "djml_icon_10";
    public const string STRENGTH_STR = "zjm_icon_02";
    public const string GOLD_MONEY_STR = "zjm_icon_01";
    public const string SILVER_MONET_STR = "zjm_icon_03";

    public const string PROP_NAME_FRESH = "Tool1";
    public const string PROP_NAME_HAMMER = "Tool2";
    public const string PROP_NAME_ADD_FIVE = "Tool3";
    public const string PROP_NAME_CHANGE = "Tool4";
    public const string PROP_NAME_MAGIC = "Tool5";
    public const string PROP_NAME_MAGIC1 = "Tool6";
    public const string PROP_NAME_NEW2 = "Tool7";
    public const string PROP_NAME_NEW3 = "Tool8";
    public const string PROP_NAME_NEW4 = "Tool9";
}
