/// <summary>
/// Alliance building ids with explicit values 1 to 10; zero is not a member.
/// </summary>
public enum League_Build_id
{
    ZhuJianZhu = 1,
    LianMengJunXuChu = 2,
    MaoXianZheGongHui = 3,
    LianMengJunYing = 4,
    LianMengShangDian = 5,
    YanJiuSuo = 6,
    ZhanZhengDaTing = 7,
    LianMengDuanZaoFang = 8,
    LianMengCangKu = 9,
    LiuYanBan = 10


}
