/*
 * Carries an account's region code and its account type through plain get/set properties that do
 * no checking of their own.
 */
namespace Founder.Year_2018_Rep.Model.Account
{
    /// <summary>
    /// 账户信息
    /// </summary>
    public class ModelAccountInfo
    {
        private string _DQDM;
        /// <summary>
        /// 地区代码
        /// </summary>
        public string DQDM
        {
            get
            {
                return _DQDM;
            }
            set
            {
                _DQDM = value;
            }
        }

        /// <summary>
        /// Left unset, Type is Region, the enum's zero value, so an account counts as a region
        /// account until told otherwise.
        /// </summary>
        private enumAccountType _Type;
        /// <summary>
        /// 账户类型
        /// </summary>
        public enumAccountType Type
        {
            get
            {
                return _Type;
            }
            set
            {
                _Type = value;
            }
        }
    }
}
