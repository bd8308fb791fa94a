/*
 * One moduledirect entry of ModelYearModule: a name attribute plus externalassembly and class
 * child elements, each held as plain text.
 */
using System;

namespace Founder.Year_2018_Rep.Configuration.model
{
    [Serializable]
    public class ModelYearModuleDirect
    {
        private string _Name;
        /// <summary>
        /// Read from an attribute, so a moduledirect element with name="a" gives Name "a".
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("name")]
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }

        private string _ExternalAssembly;
        [System.Xml.Serialization.XmlElement("externalassembly")]
        public string ExternalAssembly
        {
            get
            {
                return _ExternalAssembly;
            }
            set
            {
                _ExternalAssembly = value;
            }
        }

        private string _ClassPath;
        /// <summary>
        /// The XML element is class while the property is ClassPath, so an element class containing
        /// X deserializes to ClassPath "X".
        /// </summary>
        [System.Xml.Serialization.XmlElement("class")]
        public string ClassPath
        {
            get
            {
                return _ClassPath;
            }
            set
            {
                _ClassPath = value;
            }
        }
    }
}
