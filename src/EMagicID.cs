/// <summary>Magic skill ids cast from the castle-move page (the card ids 10029 and 10059).</summary>
public enum EMagicID
{
    Magic_Moving_Castle = 10029,
    Magic_Move_Mass = 10059,
}
