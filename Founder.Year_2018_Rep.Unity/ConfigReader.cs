using System.Collections.Generic;
using System.IO;

namespace Founder.Year_2018_Rep.Unity
{
    /// <summary>
    /// Reads a settings file of plain key=value lines. A line without '=' is passed over.
    /// </summary>
    public class ConfigReader
    {
        private Dictionary<string, string> _Values = new Dictionary<string, string>();

        /// <summary>
        /// 读取配置文件，文件不存在时抛出 FileNotFoundException
        /// </summary>
        /// <param name="path">配置文件路径</param>
        public void Load(string path)
        {
            foreach (string line in File.ReadAllLines(path))
            {
                int index = line.IndexOf('=');
                if (index > 0)
                {
                    _Values[line.Substring(0, index).Trim()] = line.Substring(index + 1).Trim();
                }
            }
        }

        /// <summary>
        /// 按键取配置值，键不存在时抛出 KeyNotFoundException
        /// </summary>
        public string GetValue(string key)
        {
            return _Values[key];
        }
    }
}
