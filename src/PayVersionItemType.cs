/// <summary>
/// Eight version kinds valued 0 through 7, with Normal at 7 rather than 0.
/// </summary>
public enum PayVersionItemType
{
    LiBaoBai = 0,
    LiBaoHei = 1,
    ShenHe = 2,
    ChangWan = 3,
    XiaoMiShenHe = 4,
    XiaoMiTuiGuang = 5,
    GuangDian = 6,
    Normal = 7,
}
