/// <summary>Item and equipment quality as the config tables write it, "1" white to "6" red.</summary>
public enum QualityType
{
    QType_White = 1,
    QType_Green = 2,
    QType_Blue = 3,
    QType_Violet = 4,
    QType_Orange = 5,
    QType_Red = 6,
}
