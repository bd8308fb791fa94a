namespace Founder.Year_2018_Rep.Model
{
    /// <summary>
    /// 地区信息，由宿主的地区查询填写
    /// </summary>
    public class ModelRegionInfo
    {
    }
}
