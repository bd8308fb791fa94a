namespace Founder.Year_2018_Rep.Model
{
    /// <summary>
    /// 学校信息，由宿主的学校查询填写
    /// </summary>
    public class ModelSchoolInfo
    {
    }
}
