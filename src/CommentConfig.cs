namespace Founder.Year_2018_Rep.Configuration
{
    /// <summary>
    /// Switches read from setting.ini through UserContext.Instance.AppSetting.
    /// </summary>
    public static class CommentConfig
    {
        /// <summary>
        /// 是否启用网络上报，为 true 时显示“传输记录”菜单
        /// </summary>
        public static bool NetworkReport
        {
            get
            {
                return bool.Parse(UserContext.Instance.AppSetting.GetValue("NetworkReport"));
            }
        }
    }
}
