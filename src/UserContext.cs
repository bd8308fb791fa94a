/*
 * Process-wide session state: one lazily created instance holds settings read from setting.ini,
 * the database option, the current year, the account and its region and school records. Lookups
 * and UI reactions are delegated through events that other code subscribes to, and the class only
 * raises them. Account must be assigned before SetCurrentYear, which then asks the region handler,
 * and for school accounts the school handler, for data. Only CurrentYear and ComparSetting raise
 * PropertyChanged.
 */
using System;
using Founder.Year_2018_Rep.Model.Account;
using Founder.Year_2018_Rep.Unity;
using Founder.Year_2018_Rep.Model.Enums;
using Founder.Year_2018_Rep.Model;
using System.Windows.Controls;
using System.Windows;
using Founder.Year_2018_Rep.Configuration.Interface;
using System.IO;
using System.ComponentModel;

namespace Founder.Year_2018_Rep.Configuration
{
    public class UserContext : INotifyPropertyChanged
    {
        /// <summary>
        /// Both are called from SetCurrentYear; with several subscribers a Func event returns only
        /// the last handler's result.
        /// </summary>
        public event Func<ModelAccountInfo, ModelRegionInfo> OnAccountGetRegionInfoHandler;
        public event Func<ModelAccountInfo, ModelSchoolInfo> OnAccountGetSchoolInfoHandler;
        public event Action<ModelAccountInfo> OnAccountInfoSwitchHandler;
        public event Action OnLogin;

        /// <summary>
        /// APP配置信息对象
        /// </summary>
        public ConfigReader AppSetting { get; set; }

        private int _CurrentYear = 2018;
        private string _Company = "示例软件有限公司";
        private string _ProductName = "全国教育经费统计年报系统";

        private string _Version = "4.0.7.4";

        private string _DBVersion = "0.0";

        /// <summary>
        /// Private, so instances come only from Instance, and setting.ini is read here once for the
        /// single instance.
        /// </summary>
        private UserContext()
        {
            AppSetting = new ConfigReader();
            AppSetting.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "setting.ini"));
        }

        private static UserContext _instance;
        public static UserContext Instance
        {
            get
            {
                // The first access constructs the instance and reads the settings, and later
                // accesses return the same object.
                if (_instance == null)
                {
                    _instance = new UserContext();
                }
                return _instance;
            }
        }
        #region 数据库操作

        private DataBaseOptions _DataBaseOption;
        public DataBaseOptions DataBaseOption
        {
            get { return _DataBaseOption; }
            private set
            {
                _DataBaseOption = value;
            }
        }

        //连接特定数据库
        public void SetDataBaseOption(DataBaseOptions databaseOption)
        {
            // Only stores the value; nothing is notified here.
            DataBaseOption = databaseOption;
        }

        #endregion

        #region 常规对比参数

        /// <summary>
        /// 常规对比参数
        /// </summary>           
        private ModelComparedSetting _ComparSetting;
        public ModelComparedSetting ComparSetting
        {
            get { return _ComparSetting; }
            set
            {
                // Each assignment raises PropertyChanged and then
                // OnRefreshAccountInformationHandler with a null argument, even when the value is
                // unchanged.
                _ComparSetting = value;
                //向所有订阅者发送通知
                Notify("ComparSetting");
                //刷新账户信息区域
                RefreshAccountInformation();
            }
        }
        #endregion

        #region 年份控制

        /// <summary>
        /// 当前年份配置目录
        /// </summary>
        public string CurrentYearConfigPath
        {
            get
            {
                // Rebuilt on every read from CurrentYear, so it follows SetCurrentYear; MenuHelper
                // reads its menu from config/<year> instead of this folder.
                return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FileData", CurrentYear.ToString());
            }
        }
        /// <summary>
        /// 当前用户年份
        /// </summary>
        public int CurrentYear
        {
            get
            {
                return _CurrentYear;
            }
            private set
            {
                _CurrentYear = value;
                // SetCurrentYear is the only caller of this private setter.
                Notify("CurrentYear");
            }
        }

        /// <summary>
        /// 以当前用户的权限和机构设置当前年份及其相关的机构信息
        /// </summary>
        /// <param name="year">年份</param>
        public void SetCurrentYear(int year)
        {
            // The year is stored and announced before the Account check, so it stays changed even
            // when this call throws.
            CurrentYear = year;
            //获取用户所在地区各年份的信息
            if (Account == null)
            {
                throw new InvalidOperationException("设置年份前请先设置Account，只有当Account确定后才能确定年份");
            }
            //不管是否可用更新地区信息
            AccountRegionInfo = null;
            AccountSchoolInfo = null;
            // Invoked without a null check, so a handler must be subscribed or this throws
            // NullReferenceException; the same holds for the school handler with school accounts.
            AccountRegionInfo = OnAccountGetRegionInfoHandler(Account);
            //只有当用户是学校时才去查询学校信息
            if (Account.Type== Model.Account.enumAccountType.School)
            {
                AccountSchoolInfo = OnAccountGetSchoolInfoHandler(Account);
            }
        }

        #endregion

        #region 账户Account控制
        private ModelAccountInfo _Account;
        public ModelAccountInfo Account
        {
            get
            {
                return _Account;
            }
            set
            {
                // Setting Account neither notifies nor reloads the region and school records;
                // SetCurrentYear does that.
                _Account = value;
            }
        }

        private ModelRegionInfo _AccountRegionInfo;
        public ModelRegionInfo AccountRegionInfo
        {
            get
            {
                return _AccountRegionInfo;
            }
            private set
            {
                _AccountRegionInfo = value;
            }
        }

        private ModelSchoolInfo _AccountSchoolInfo;
        public ModelSchoolInfo AccountSchoolInfo
        {
            get
            {
                return _AccountSchoolInfo;
            }
            private set
            {
                _AccountSchoolInfo = value;
            }
        }

        /// <summary>
        /// Does not assign Account itself, and subscribers decide what switching does; with no
        /// subscriber the call does nothing.
        /// </summary>
        public void SwitchAccount(ModelAccountInfo newAccountInfo)
        {
            if (OnAccountInfoSwitchHandler != null)
            {
                OnAccountInfoSwitchHandler(newAccountInfo);
            }
        }

        public void Login()
        {
            if (OnLogin != null)
            {
                // The cached records are cleared only when a login handler exists; without one the
                // call has no effect.
                AccountSchoolInfo = null;
                AccountRegionInfo = null;
                OnLogin();
            }
        }

        #endregion

        #region 系统相关
        //系统临时文件夹
        private string _TemporaryFolder;
        public string TemporaryFolder
        {
            get
            {
                // The path is computed once, but the jTable subfolder is checked on every read,
                // and CreateDirectory also creates the parent, so after a read both folders exist.
                if (string.IsNullOrEmpty(_TemporaryFolder))
                {
                    //子文件夹
                    _TemporaryFolder = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Founder.Year_2018_Rep.JYJF");

                    _JTableTemporaryFolder = System.IO.Path.Combine(_TemporaryFolder, "jTable");
                }
                if (!Directory.Exists(_JTableTemporaryFolder))
                {
                    Directory.CreateDirectory(_JTableTemporaryFolder);
                }
                return _TemporaryFolder;
            }
        }
        private string _JTableTemporaryFolder;

        private string _CodePackageFolder;
        public string CodePackageFolder
        {
            get
            {
                //应用程序绝对路径+部分
                if (string.IsNullOrEmpty(_CodePackageFolder))
                {
                    _CodePackageFolder = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "_CodePackage");
                    if (!System.IO.Directory.Exists(_CodePackageFolder))
                    {
                        System.IO.Directory.CreateDirectory(_CodePackageFolder);
                        System.IO.DirectoryInfo info = new System.IO.DirectoryInfo(_CodePackageFolder);
                        info.Attributes = info.Attributes | System.IO.FileAttributes.Hidden;
                    }
                }
                return _CodePackageFolder;
            }
            // A non-empty value set here is returned as is, without creating the folder; null or
            // empty makes the next read fall back to the default.
            set { _CodePackageFolder = value; }
        }


        public string Company
        {
            get { return _Company; }
        }

        public string ProtectName
        {
            get { return _ProductName; }
        }

        public string Version
        {
            get { return _Version; }
        }

        public string DBVersion
        {
            get { return _DBVersion; }
        }

        /// <summary>
        /// Never assigned, so it always reads false.
        /// </summary>
        bool _IsJ3J4J5Only;//金额只能为J3 J4 J5
        public bool IsJ3J4J5Only
        {
            get { return _IsJ3J4J5Only; }
        }

        #endregion

        #region INotifyPropertyChanged 成员

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged with the given property name when anyone listens.
        /// </summary>
        private void Notify(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion

        #region 模块显示事件处理

        public event Action<string> OnShowModuleHandler;
        /// <summary>
        /// Forwards the module key to whatever displays modules; with no subscriber the request is
        /// dropped.
        /// </summary>
        public void ShowModule(string module)
        {
            if (OnShowModuleHandler != null)
            {
                OnShowModuleHandler(module);
            }
        }

        #endregion

        #region 刷新功能
        //刷新账户信息区域显示的内容
        public event Action<object> OnRefreshAccountInformationHandler;
        /// <summary>
        /// arg defaults to null, which is the value the ComparSetting setter passes.
        /// </summary>
        public void RefreshAccountInformation(object arg = null)
        {
            if (OnRefreshAccountInformationHandler != null)
            {
                OnRefreshAccountInformationHandler(arg);
            }
        }
        #endregion
    }
}
