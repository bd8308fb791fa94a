/*
 * Checks the settings path. CommentConfig.NetworkReport reads through whichever ConfigReader
 * UserContext.AppSetting holds. ConfigReader.Load skips lines without '=' and trims both sides of
 * each pair. The year XML maps onto ModelYearModule through XmlSerializer.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Founder.Year_2018_Rep.Configuration.model;
using Founder.Year_2018_Rep.Unity;
using Xunit;

namespace Founder.Year_2018_Rep.Configuration.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void NetworkReport_FollowsSettingIni()
        {
            UserContext context = UserContext.Instance;
            // The shipped reader is kept and put back in finally, since AppSetting lives on the
            // shared singleton and later tests read it.
            ConfigReader shipped = context.AppSetting;
            Assert.True(CommentConfig.NetworkReport);

            string path = Path.GetTempFileName();
            File.WriteAllText(path, "NetworkReport=false\n");
            try
            {
                context.AppSetting = new ConfigReader();
                context.AppSetting.Load(path);
                Assert.False(CommentConfig.NetworkReport);
            }
            finally
            {
                context.AppSetting = shipped;
                File.Delete(path);
            }
        }

        [Fact]
        public void Load_FailsOnAMissingFileAndPassesOverLinesWithoutEquals()
        {
            ConfigReader reader = new ConfigReader();
            // Load reads the whole file with File.ReadAllLines, which throws FileNotFoundException
            // for an absent path.
            Assert.Throws<FileNotFoundException>(() => reader.Load(Path.Combine(Path.GetTempPath(), "no-such-setting.ini")));

            string path = Path.GetTempFileName();
            // '[main]' has no '=', so it is passed over; 'NetworkReport = true' splits at index 14
            // and trims to key 'NetworkReport' and value 'true'.
            File.WriteAllText(path, "[main]\nNetworkReport = true\n");
            try
            {
                reader.Load(path);
            }
            finally
            {
                File.Delete(path);
            }
            Assert.Equal("true", reader.GetValue("NetworkReport"));
            // A skipped line leaves no key, so the indexer throws KeyNotFoundException.
            Assert.Throws<KeyNotFoundException>(() => reader.GetValue("[main]"));
        }

        [Fact]
        public void YearModule_IsReadByXmlSerializer()
        {
            string xml = "<year year=\"2018\">"
                + "<externalassemblies><externalassembly>Report.dll</externalassembly></externalassemblies>"
                + "<moduledirects><moduledirect name=\"ReportInput\">"
                + "<externalassembly>Report.dll</externalassembly><class>Report.InputView</class>"
                + "</moduledirect></moduledirects></year>";
            // The element and attribute names in the string must match ModelYearModule's XML
            // mapping, or XmlSerializer leaves the properties at their defaults.
            ModelYearModule module = (ModelYearModule)new XmlSerializer(typeof(ModelYearModule)).Deserialize(new StringReader(xml));

            Assert.Equal(2018, module.Year);
            Assert.Equal(new[] { "Report.dll" }, module.ExternalAssemblies);
            ModelYearModuleDirect direct = Assert.Single(module.ModuleDirect);
            Assert.Equal("ReportInput", direct.Name);
            Assert.Equal("Report.dll", direct.ExternalAssembly);
            Assert.Equal("Report.InputView", direct.ClassPath);
        }
    }
}
