/*
 * XML shape of one year's module configuration: a year element with a year attribute, a list of
 * external assembly names and a list of ModelYearModuleDirect entries, read and written by
 * XmlSerializer through these attributes.
 */
using System;
using System.Collections.Generic;

namespace Founder.Year_2018_Rep.Configuration.model
{
    /// <summary>
    /// XmlInclude registers ModelYearModuleDirect with the serializer, and Serializable also allows
    /// binary serialization.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlRoot("year")]
    [System.Xml.Serialization.XmlInclude(typeof(ModelYearModuleDirect))]
    public class ModelYearModule
    {
        private int _Year;
        [System.Xml.Serialization.XmlAttribute("year")]
        public int Year
        {
            get
            {
                return _Year;
            }
            set
            {
                _Year = value;
            }
        }

        /// <summary>
        /// Serialized as externalassemblies wrapping externalassembly elements; both lists start
        /// null until assigned or deserialized.
        /// </summary>
        private List<string> _ExternalAssemblies;
        [System.Xml.Serialization.XmlArray("externalassemblies")]
        [System.Xml.Serialization.XmlArrayItem("externalassembly")]
        public List<string> ExternalAssemblies
        {
            get
            {
                return _ExternalAssemblies;
            }
            set
            {
                _ExternalAssemblies = value;
            }
        }

        private List<ModelYearModuleDirect> _ModuleDirect;
        [System.Xml.Serialization.XmlArray("moduledirects")]
        [System.Xml.Serialization.XmlArrayItem("moduledirect")]
        public List<ModelYearModuleDirect> ModuleDirect
        {
            get
            {
                return _ModuleDirect;
            }
            set
            {
                _ModuleDirect = value;
            }
        }
    }
}
