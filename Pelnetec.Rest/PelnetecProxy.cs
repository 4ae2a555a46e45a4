/*
 * Builds REST URLs under BaseUri from a repository and a document reference, sends them through
 * the injected IWebClient with the cookies in Context, and turns each reply into a contract object
 * or a RestException. BaseUri must be set before any call, because every URL starts with it.
 * Uploads report failure in their response text, locking calls in the XML root element, and list
 * and creation calls through SerializationHelper.DeserializeWithException.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Pelnetec.Rest.Contracts;

namespace Pelnetec.Rest
{
	public class PelnetecProxy : IPelnetecContract
	{
		/// <summary>
		/// Prefixes that mark a failed PluginUpload result; any other non-empty result is ignored.
		/// </summary>
		private const string TRANSFER_ERROR_STRING = "TRANSF_ERROR";
		private const string SECURITY_ERROR_STRING = "SECURITY_ERROR";

		private string baseUri;
		public IWebClient Client { get; set; }
		/// <summary>
		/// Starts as a new WebContext, so Context.Cookies can be read before a caller assigns one.
		/// </summary>
		private WebContext context = new WebContext();

		public WebContext Context
		{
			get { return context; }
			set { context = value; }
		}

		public string BaseUri
		{
			get { return baseUri; }
			set { baseUri = sanitizeUri(value); }
		}

		public PelnetecProxy(IWebClient client)
		{
			Client = client;
		}

		private string sanitizeUri(string uri)
		{
			return uri + (uri.EndsWith("/") ? "" : "/");
		}

		public void UploadFile(string repository, string docRef, string fileName, Stream data)
		{
			UploadFile(repository, docRef, fileName, "", data);
		}

		public void PluginUpload(string repository, string docRef, string serverPath, string filePath, string seamConversationId)
		{
			string url =
				string.Format("{0}restAPI/{1}/{2}/pluginUpload{3}?conversationId={4}",
							  BaseUri,
							  Uri.EscapeUriString(repository),
							  Uri.EscapeUriString(docRef),
							  sanitizePath(serverPath),
							  Uri.EscapeUriString(seamConversationId));

			// A null or empty reply counts as success.
			string uploadResult = Client.UploadFile(url, filePath, Context.Cookies);
			if (String.IsNullOrEmpty(uploadResult)) return;

			if (uploadResult.StartsWith(TRANSFER_ERROR_STRING) ||
				uploadResult.StartsWith(SECURITY_ERROR_STRING))
			{
				string message = string.Format("Unable to create file: {0}", parseError(uploadResult));
				throw new RestException(message);
			}
		}

		/// <summary>
		/// Drops everything up to and including the first ")| ": "TRANSF_ERROR(3)| disk full" gives
		/// "disk full". Text without that marker is returned whole.
		/// </summary>
		private string parseError(string result)
		{
			if (String.IsNullOrEmpty(result)) return result;
			var index = result.IndexOf(")| ");
			return index == -1 ? result : result.Substring(index + ")| ".Length);
		}

		/// <summary>
		/// Null or empty gives "", and "docs/a.txt" gives "/docs/a.txt", so the result can follow
		/// "pluginUpload" directly. The path is not escaped.
		/// </summary>
		private string sanitizePath(string path)
		{
			if (String.IsNullOrEmpty(path)) return "";
			return path.StartsWith("/") ? path : "/" + path;
		}

		public void UploadFile(string repository, string docRef, string fileName, string additionalQuery, Stream data)
		{
			// additionalQuery is appended raw, so it must carry its own "?" or "&" and its own
			// escaping; null counts as empty.
			string url =
				string.Format("{0}restAPI/{1}/{2}/{3}/uploadFile{4}",
							  BaseUri,
							  Uri.EscapeUriString(repository),
							  Uri.EscapeUriString(docRef),
							  Uri.EscapeUriString(fileName),
							  additionalQuery ?? "");

			using (var responseReader = new StreamReader(Client.Post(url, Context.Cookies, data)))
			{
				string possibleException = responseReader.ReadToEnd();
				// A blank body means success; any other body is read as a serialized fault and
				// thrown.
				if (possibleException.Trim() != "")
					throw SerializationHelper.FaultToRestException(possibleException);
			}
		}

		public LockResponse Lock(string repository, string docRef)
		{
			return performLockOperation(repository, docRef, "lock");
		}

		public LockResponse Unlock(string repository, string docRef)
		{
			return performLockOperation(repository, docRef, "unlock");
		}

		public LockResponse LockStatus(string repository, string docRef)
		{
			return performLockOperation(repository, docRef, "status");
		}

		/// <summary>
		/// operation is "lock", "unlock" or "status" from the public wrappers and becomes the last
		/// path segment of a GET request.
		/// </summary>
		private LockResponse performLockOperation(string repository, string docRef, string operation)
		{
			string url = string.Format("{0}restAPI/{1}/{2}/Locking/{3}", BaseUri,
										Uri.EscapeUriString(repository),
										Uri.EscapeUriString(docRef),
										operation);
			using (Stream response = Client.Get(url, Context.Cookies))
			{
				return rawResponseToLockResponse(response);
			}
		}

		private LockResponse rawResponseToLockResponse(Stream response)
		{
			XmlDocument doc = new XmlDocument();
			string responseData;
			// Passing true lets the reader choose the encoding from a byte order mark.
			using (StreamReader responseStreamReader = new System.IO.StreamReader(response, true))
			{
				responseData = responseStreamReader.ReadToEnd();
			}
			doc.LoadXml(responseData);

			var rootElement = doc.SelectSingleNode("/document") as XmlElement;
			if (rootElement != null)
			{
				// A missing code attribute reads as an empty string and reaches the default case.
				// "NOTLOCKED" and "NOT LOCKED" are separate codes that map to different values.
				switch (rootElement.GetAttribute("code"))
				{
					case "LOCKED":
						return LockResponse.StatusLocked;
					case "NOTLOCKED":
						return LockResponse.StatusUnlocked;
					case "OK":
						return LockResponse.Ok;
					case "ALREADYLOCKED":
						return LockResponse.LockedByAnother;
					case "ALREADYLOCKEDBYYOU":
						return LockResponse.LockedByYou;
					case "NOT LOCKED":
						return LockResponse.AlreadyUnlocked;
					default:
						throw new RestException("Unknown value for locking code: " + rootElement.GetAttribute("code"));
				}
			}

			// An error root passes its message and class attributes to the exception; any other
			// root throws with the raw response text.
			rootElement = doc.SelectSingleNode("/error") as XmlElement;
			if (rootElement == null)
				throw new RestException("Unexpected result : " + responseData, "");

			throw new RestException(rootElement.GetAttribute("message"), rootElement.GetAttribute("class"));
		}

		public ContainerList CreationContainerList(String docType)
		{
			// The query value goes through EscapeDataString, which also encodes "/", "?" and "&",
			// unlike the EscapeUriString used for path segments.
			string url = String.Format("{0}restAPI/creationContainerList?docType={1}",
			                           BaseUri, Uri.EscapeDataString(docType));
			using (Stream response = Client.Get(url, Context.Cookies))
			{
				return SerializationHelper.DeserializeWithException<ContainerList>(response);
			}
		}

		public DocumentList BrowseDocument(String repository, String docId)
		{
			string url = String.Format("{0}restAPI/{1}/{2}/browse", BaseUri, Uri.EscapeUriString(repository), Uri.EscapeUriString(docId));
			using (Stream response = Client.Get(url, Context.Cookies))
			{
				return SerializationHelper.DeserializeWithException<DocumentList>(response);
			}
		}
		
		public DocumentFileItem CreateDocument(string repository, string parentDocId, string docType, string fileName,
		                                       string title, string description)
		{
			// Each option starts with "&" because docType is already the first query parameter.
			// Null arguments are left out, while empty strings still send the parameter with no
			// value. For example, fileName "a b.txt" with a null title and description gives
			// "&filename=a%20b.txt".
			string options = "";
			if (fileName != null) options += "&filename=" + Uri.EscapeDataString(fileName);
			if (title != null) options += "&dublincore:title=" + Uri.EscapeDataString(title);
			if (description != null) options += "&dublincore:description=" + Uri.EscapeDataString(description);

			string url = String.Format("{0}restAPI/{1}/{2}/createDocument?docType={3}{4}", BaseUri,
			                           Uri.EscapeUriString(repository), Uri.EscapeUriString(parentDocId), Uri.EscapeDataString(docType), options);

			using (Stream response = Client.Get(url, Context.Cookies))
			{
				return SerializationHelper.DeserializeWithException<DocumentFileItem>(response);
			}
		}
	}
}
