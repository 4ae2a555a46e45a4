using System.Collections.Generic;
using System.Xml.Serialization;

namespace Pelnetec.Rest.Contracts
{
    /// <summary>
    /// A document on the server, as the mapping file and the createDocument and
    /// creationContainerList replies give it.
    /// </summary>
    [XmlRoot("document")]
    public class DocumentFileItem
    {
        public string title { get; set; }
        public string repository { get; set; }
        public string docRef { get; set; }
        public string type { get; set; }
        public string fileName { get; set; }
        public string fileExtension { get; set; }
        public List<string> authorizedExtensions { get; set; } = new List<string>();
        public string blobFieldPath { get; set; }
        public string filenameFieldPath { get; set; }

        /// <summary>
        /// What a list of locations shows.
        /// </summary>
        public override string ToString()
        {
            return title;
        }
    }
}
