namespace RenneDor.Dornevik.DataProvider.Enumeration
{
    /// <summary>
    /// 验证码类型；VerifyCode.CodeType 保存其数值。
    /// </summary>
    public enum VerifyCodeType
    {
        RegistVerify = 1
    }
}
