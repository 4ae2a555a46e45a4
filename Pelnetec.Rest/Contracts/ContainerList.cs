using System.Collections.Generic;
using System.Xml.Serialization;

namespace Pelnetec.Rest.Contracts
{
    /// <summary>
    /// The places where a document of a given type can be created.
    /// </summary>
    [XmlRoot("containers")]
    public class ContainerList
    {
        [XmlElement("document")]
        public List<DocumentFileItem> Containers { get; set; } = new List<DocumentFileItem>();
    }
}
