using System.Xml.Serialization;

namespace Pelnetec.Rest
{
	/// <summary>
	/// Correspond au message d'erreur sérialisé en XML renvoyé par l'API REST.
	/// </summary>
	[XmlRoot("error")]
	public class RestFault
	{
		/// <summary>
		/// Obtient ou définit le message d'erreur.
		/// </summary>
		[XmlElement("message")]
		public string Message { get; set; }

		/// <summary>
		/// Obtient ou définit la nature de l'erreur.
		/// </summary>
		[XmlElement("class")]
		public string Class { get; set; }
	}
}
