namespace centralController.paymentScheme
{
    /// <summary>
    /// 收费策略类型，即 paymentscheme 表的 schemeType
    /// </summary>
    public enum PaymentSchemeType
    {
        //按时计费
        AddTime,
        //按次计费，过夜另收
        OverNight,
        //分时段计费
        TimeRange
    }

    /// <summary>
    /// 用户类型，即 vehicle 表的 monthCardType；写入终端时加1
    /// </summary>
    public enum UserType
    {
        //非会员
        NotVip = 0
    }
}
