namespace Founder.Year_2018_Rep.Model
{
    /// <summary>
    /// 常规对比参数
    /// </summary>
    public class ModelComparedSetting
    {
    }
}
