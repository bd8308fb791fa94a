namespace Founder.Year_2018_Rep.Model.Account
{
    /// <summary>
    /// 账户类型
    /// </summary>
    public enum enumAccountType
    {
        /// <summary>
        /// 地区（非学校）账户
        /// </summary>
        Region,
        /// <summary>
        /// 学校账户
        /// </summary>
        School
    }
}
