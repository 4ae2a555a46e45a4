/*
 * Data contracts for XmlSerializer: a document listing maps to DocumentList, whose Documents list
 * holds one DocumentInfo per entry, each carrying title, name, type, id and url child elements.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Pelnetec.Rest.Contracts
{
    [XmlRoot(ElementName = "documents")]
    public class DocumentList
    {
        private List<DocumentInfo> _documents;

        /// <summary>
        /// With no XmlElement or XmlArray attribute here, XmlSerializer names the wrapper element
        /// after this property and each item after the DocumentInfo type.
        /// </summary>
        public List<DocumentInfo> Documents
        {
            get { return _documents; }
            set { _documents = value; }
        }
    }

    /// <summary>
    /// This XmlRoot name counts only when a DocumentInfo is serialized as the root itself, not when
    /// it is nested inside a DocumentList.
    /// </summary>
    [XmlRoot(ElementName = "documents")]
    public class DocumentInfo
    {
        private string _title;
        private string _name;
        private string _type;
        private string _id;
        private string _url;

        [XmlElement("title")]
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        [XmlElement("name")]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        [XmlElement("type")]
        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }

        [XmlElement("id")]
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [XmlElement("url")]
        public string Url
        {
            get { return _url; }
            set { _url = value; }
        }
    }
}
