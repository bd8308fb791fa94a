namespace Founder.Year_2018_Rep.Model.Enums
{
    /// <summary>
    /// 连接的数据库
    /// </summary>
    public enum DataBaseOptions
    {
    }
}
