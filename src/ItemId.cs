/// <summary>
/// 红包奖励的支付编号
/// </summary>
public enum ItemId
{
    item1,
    item2,
    item3,
}
