/// <summary>
/// Twenty-one payment and gift kinds numbered 1 through 21 with no gaps; default(PayType) is 0 and
/// matches none of them.
/// </summary>
public enum PayType
{
    NewPlayerGift = 1,
    DoubleCoinGift = 2,
    RewardsGift3Stars = 3,
    RewardsGift4Stars = 4,
    PowerGift = 5,
    CoinGift = 6,
    OneKey2FullPet = 7,
    JewelGift = 8,
    RewardsGift5Stars = 9,
    DiscountGift = 10,
    CharactersGift = 11,
    OneKey2FullLV = 12,
    LevelGift = 13,
    Reborn = 14,
    PetGift = 15,
    MonthCardGift = 16,
    ChangXiangGift = 17,
    Shop = 18,
    FreeLevelGift = 19,
    FreeReborn = 20,
    CharacterZhaohuan = 21,
}
