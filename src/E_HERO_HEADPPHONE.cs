/// <summary>Payload of the hero head-panel event: help text limit, or gift exp and level.</summary>
public enum E_HERO_HEADPPHONE
{
    MAXHELP_TXT = 1,
    GIFTEXPROCESSANDLV = 2,
}
