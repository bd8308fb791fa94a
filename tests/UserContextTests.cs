/*
 * Exercises the shared UserContext singleton. Each test attaches handlers, acts, and detaches them
 * in finally, so later tests on the same instance see no leftover subscribers. Parallel runs are
 * disabled for the assembly because every test changes that one instance. Together the tests pin
 * down what SetCurrentYear does with and without an account, that Login clears the cached infos,
 * that ComparSetting notifies and requests a refresh, and that SwitchAccount and ShowModule pass
 * their argument to handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using Founder.Year_2018_Rep.Model;
using Founder.Year_2018_Rep.Model.Account;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Founder.Year_2018_Rep.Configuration.Tests
{
    public class UserContextTests
    {
        /// <summary>
        /// Instance returns one shared object, so state set in one test, such as Account or
        /// AppSetting, carries into the next.
        /// </summary>
        private readonly UserContext context = UserContext.Instance;

        [Fact]
        public void SetCurrentYear_WithoutAccount_ThrowsAfterStoringAndAnnouncingTheYear()
        {
            List<string> names = new List<string>();
            PropertyChangedEventHandler handler = (sender, e) => names.Add(e.PropertyName);
            // Account is cleared first because an earlier test may have left one on the singleton.
            context.Account = null;
            context.PropertyChanged += handler;
            try
            {
                Assert.Throws<InvalidOperationException>(() => context.SetCurrentYear(2019));
            }
            finally
            {
                context.PropertyChanged -= handler;
            }
            // The year is stored and CurrentYear announced before the missing account makes the
            // call throw; these asserts run after the handler is removed.
            Assert.Equal(2019, context.CurrentYear);
            Assert.Equal(new[] { "CurrentYear" }, names);
        }

        [Theory]
        [InlineData(enumAccountType.Region, false)]
        [InlineData(enumAccountType.School, true)]
        public void SetCurrentYear_AsksForTheSchoolOnlyForSchoolAccounts(enumAccountType type, bool school)
        {
            ModelRegionInfo region = new ModelRegionInfo();
            ModelSchoolInfo schoolInfo = new ModelSchoolInfo();
            // The region lookup runs for both account types and receives this same account object;
            // only School adds the school lookup.
            ModelAccountInfo account = new ModelAccountInfo() { DQDM = "620000", Type = type };
            ModelAccountInfo regionAsked = null;
            int schoolAsked = 0;
            Func<ModelAccountInfo, ModelRegionInfo> regionHandler = a => { regionAsked = a; return region; };
            Func<ModelAccountInfo, ModelSchoolInfo> schoolHandler = a => { schoolAsked++; return schoolInfo; };
            context.OnAccountGetRegionInfoHandler += regionHandler;
            context.OnAccountGetSchoolInfoHandler += schoolHandler;
            try
            {
                context.Account = account;
                context.SetCurrentYear(2018);
            }
            finally
            {
                context.OnAccountGetRegionInfoHandler -= regionHandler;
                context.OnAccountGetSchoolInfoHandler -= schoolHandler;
            }
            Assert.Same(account, regionAsked);
            Assert.Same(region, context.AccountRegionInfo);
            Assert.Equal(school ? 1 : 0, schoolAsked);
            // For Region the school info stays null, so the expectations are 0 calls and null,
            // versus 1 call and the handler's object for School.
            Assert.Same(school ? schoolInfo : null, context.AccountSchoolInfo);
        }

        [Fact]
        public void Login_ClearsCachedInfosAndRaisesOnLogin()
        {
            Func<ModelAccountInfo, ModelRegionInfo> regionHandler = a => new ModelRegionInfo();
            Func<ModelAccountInfo, ModelSchoolInfo> schoolHandler = a => new ModelSchoolInfo();
            int logins = 0;
            Action loginHandler = () => logins++;
            context.OnAccountGetRegionInfoHandler += regionHandler;
            context.OnAccountGetSchoolInfoHandler += schoolHandler;
            context.OnLogin += loginHandler;
            try
            {
                context.Account = new ModelAccountInfo() { Type = enumAccountType.School };
                context.SetCurrentYear(2018);
                // SetCurrentYear fills both infos here because the account is a School; Login must
                // then drop them.
                context.Login();
            }
            finally
            {
                context.OnAccountGetRegionInfoHandler -= regionHandler;
                context.OnAccountGetSchoolInfoHandler -= schoolHandler;
                context.OnLogin -= loginHandler;
            }
            // OnLogin fires once for the one Login call, and both cached infos read null
            // afterwards.
            Assert.Equal(1, logins);
            Assert.Null(context.AccountRegionInfo);
            Assert.Null(context.AccountSchoolInfo);
        }

        [Fact]
        public void SwitchAccount_HandsTheNewAccountOnAndLeavesAccount()
        {
            ModelAccountInfo current = new ModelAccountInfo();
            ModelAccountInfo next = new ModelAccountInfo();
            ModelAccountInfo handed = null;
            Action<ModelAccountInfo> handler = a => handed = a;
            context.Account = current;
            context.OnAccountInfoSwitchHandler += handler;
            try
            {
                context.SwitchAccount(next);
            }
            finally
            {
                context.OnAccountInfoSwitchHandler -= handler;
            }
            Assert.Same(next, handed);
            // SwitchAccount only hands the new account to the handler; Account itself is unchanged
            // by the call.
            Assert.Same(current, context.Account);
        }

        [Fact]
        public void ComparSetting_NotifiesAndAsksForARefresh()
        {
            List<string> names = new List<string>();
            int refreshes = 0;
            PropertyChangedEventHandler handler = (sender, e) => names.Add(e.PropertyName);
            Action<object> refresh = arg => refreshes++;
            context.PropertyChanged += handler;
            context.OnRefreshAccountInformationHandler += refresh;
            try
            {
                context.ComparSetting = new ModelComparedSetting();
            }
            finally
            {
                context.PropertyChanged -= handler;
                context.OnRefreshAccountInformationHandler -= refresh;
            }
            Assert.Equal(new[] { "ComparSetting" }, names);
            // Setting ComparSetting raises exactly one PropertyChanged for its own name and one
            // refresh request.
            Assert.Equal(1, refreshes);
        }

        [Fact]
        public void ShowModule_HandsTheModuleOn()
        {
            string shown = null;
            Action<string> handler = m => shown = m;
            context.OnShowModuleHandler += handler;
            try
            {
                context.ShowModule("ReportInput");
            }
            finally
            {
                context.OnShowModuleHandler -= handler;
            }
            // ShowModule passes the module name through to the handler unchanged.
            Assert.Equal("ReportInput", shown);
        }

        [Fact]
        public void TemporaryFolder_CreatesJTableAgainAfterItWasDeleted()
        {
            string jTable = Path.Combine(context.TemporaryFolder, "jTable");
            Directory.Delete(jTable, true);
            // Deleting jTable and then reading TemporaryFolder again must bring it back, so the
            // getter recreates the subfolder when it is missing.
            Assert.True(Directory.Exists(Path.Combine(context.TemporaryFolder, "jTable")));
        }

        [Fact]
        public void CodePackageFolder_IsCreatedUnderTheBaseDirectory()
        {
            string expected = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "_CodePackage");
            // Setting null makes the next read fall back to _CodePackage under the application
            // base directory, which is created if absent.
            context.CodePackageFolder = null;
            if (Directory.Exists(expected))
            {
                Directory.Delete(expected, true);
            }
            Assert.Equal(expected, context.CodePackageFolder);
            Assert.True(Directory.Exists(expected));
        }
    }
}
