using System;
using System.Collections.Generic;
using System.DirectoryServices;

namespace BRIRONO.NSIS.UtilLib
{
	/// <summary>
	/// Wraps the local IIS metabase through ADSI paths. Site lists are cached between calls so an
	/// index from GetAllWebSitesCount stays valid for the per-index getters.
	/// </summary>
	public class IISUtils
	{
		#region IIS Schemas
		private const string VirtualDirectorySchema = "IIsWebVirtualDir";
		private const string WebSiteSchema = "IIsWebServer";
		private const string WebDirectorySchema = "IIsWebDirectory";
		#endregion

		#region IIS Properties
		private const string WebSiteNameProperty = "ServerComment";
		private const string CustomHeadersProperty = "HttpCustomHeaders";
		#endregion

		#region Private Member Variables
		private DirectoryEntry[] _cachedWebSiteList;
		#endregion

		#region public IISUtils()
		public IISUtils()
		{
		}
		#endregion

		#region Private Get Functions

		#region private DirectoryEntry GetWebSiteFromId(string WebSiteId)
		/// <summary>
		/// Returns the site's Root entry without binding, so a bad id is not caught here; it
		/// surfaces on the first RefreshCache or property read.
		/// </summary>
		private DirectoryEntry GetWebSiteFromId(string WebSiteId)
		{
			try
			{
				DirectoryEntry de;
				de = new DirectoryEntry("IIS://localhost/W3SVC/" + WebSiteId + "/Root");

				return de;
			}
			catch (Exception)
			{
				// fall through
			}

			return null;
		}
		#endregion

		#region private DirectoryEntry GetVDirFromName(DirectoryEntry webRoot, string VDirName)
		/// <summary>
		/// Looks for a virtual directory first, then a plain web directory, since a header can live
		/// on either schema class. Returns null when neither exists.
		/// </summary>
		private DirectoryEntry GetVDirFromName(DirectoryEntry webRoot, string VDirName)
		{
			DirectoryEntry vDir = null;
			try
			{
				vDir = webRoot.Children.Find(VDirName, VirtualDirectorySchema);
			}
			catch (Exception)
			{
				vDir = null;
			}
			if (vDir == null)
			{
				try
				{
					vDir = webRoot.Children.Find(VDirName, WebDirectorySchema);
				}
				catch (Exception)
				{
					vDir = null;
				}

			}

			return vDir;
		}
		#endregion

		#region private DirectoryEntry[] GetAllWebSites()
		/// <summary>
		/// Keeps only children of the site schema class, skipping entries like filters or app pools
		/// under W3SVC. Returns null on any failure, never an empty array from an error.
		/// </summary>
		private DirectoryEntry[] GetAllWebSites()
		{
			DirectoryEntry rootDir = null;
			List<DirectoryEntry> sitesList = null;

			try
			{
				rootDir = new DirectoryEntry("IIS://localhost/W3SVC");
				sitesList = new List<DirectoryEntry>();

				foreach (DirectoryEntry de in rootDir.Children)
				{
					if (de.SchemaClassName == WebSiteSchema)
					{
						sitesList.Add(de);
					}
				}

				return sitesList.ToArray();
			}
			catch (Exception)
			{
				// swallow
			}
			finally
			{
				rootDir = null;
				sitesList = null;
			}
			return null;
		}
		#endregion

		#endregion

		#region Public Function Exports

		#region public int GetAllWebSitesCount()
		/// <summary>
		/// Allows a user to get the number of the sites in IIS.
		/// </summary>
		/// <returns>Returns the number of web sites in IIS or zero if none are found.</returns>
		public int GetAllWebSitesCount()
		{
			// Always refreshes the cache, so calling this resets the indexes used by the per-index
			// getters.
			_cachedWebSiteList = GetAllWebSites();

			if (_cachedWebSiteList == null)
			{
				// An empty array instead of null lets the getters below return null for every
				// index without re-querying.
				_cachedWebSiteList = new DirectoryEntry[0];
			}

			return _cachedWebSiteList.Length;
		}
		#endregion

		#region public string GetAllWebSitesIdAtIndex(int idx)
		/// <summary>
		/// Allows a user to get the Web Site ID for a web site at a specific index.
		/// </summary>
		/// <param name="idx">The index of the web site.</param>
		/// <returns>Returns the web site ID at a specific index.</returns>
		public string GetAllWebSitesIdAtIndex(int idx)
		{
			// Fills the cache lazily when the count was never asked for; a failed query leaves it
			// null and is retried next call.
			if (_cachedWebSiteList == null)
			{
				_cachedWebSiteList = GetAllWebSites();
			}

			if (_cachedWebSiteList == null)
				return null;

			if (idx < 0 || idx >= _cachedWebSiteList.Length)
			{
				return null;
			}

			// The entry name is the numeric site id, for example "1" for the first site.
			return _cachedWebSiteList[idx].Name;
		}
		#endregion

		#region public string GetAllWebSitesNameAtIndex(int idx)
		/// <summary>
		/// Allows a user to get the Web Site Name for the web site at a specific index.
		/// </summary>
		/// <param name="idx">The index of the web site.</param>
		/// <returns>Returns the web site name at a specific index.</returns>
		public string GetAllWebSitesNameAtIndex(int idx)
		{
			if (_cachedWebSiteList == null)
			{
				_cachedWebSiteList = GetAllWebSites();
			}

			if (_cachedWebSiteList == null)
				return null;

			if (idx < 0 || idx >= _cachedWebSiteList.Length)
			{
				return null;
			}

			PropertyValueCollection myPVC = _cachedWebSiteList[idx].Properties[WebSiteNameProperty];
			if (myPVC == null)
				return null;

			// Null when the site has no comment or it is not a string.
			string name = myPVC.Value as string;

			return name;
		}
		#endregion

		#region public string GetWebSiteIdFromName(string siteName)
		/// <summary>
		/// Allows a user to get the Web Site ID for a web site with a specific name.
		/// </summary>
		/// <param name="siteName">The name of the web site.</param>
		/// <returns>Returns the web site ID for the web site with the specified name.</returns>
		public string GetWebSiteIdFromName(string siteName)
		{
			// Queries fresh rather than using the cache, so it sees sites added since the last
			// count.
			DirectoryEntry[] websites = GetAllWebSites();

			if (websites == null)
				return null;

			foreach (DirectoryEntry de in websites)
			{
				PropertyValueCollection pvc = de.Properties[WebSiteNameProperty];
				
				if (pvc != null)
				{
					string val = pvc.Value as string;

					if (val != null)
					{
						// Ordinal, case-sensitive match; the first site with that name wins when
						// names repeat.
						if (val.CompareTo(siteName) == 0)
							return de.Name;
					}
				}
			}

			return null;
		}
		#endregion

		#region public void SetCustomHeaderOnVDir(string WebSiteId, string VDirName, string HeaderName, string NewHeaderValue)
		/// <summary>
		/// Sets a custom header on a virtual directory.
		/// </summary>
		/// <param name="WebSiteId">The web site ID on which the web site where the virtual directory exists.</param>
		/// <param name="VDirName">The name of the virtual directory.</param>
		/// <param name="HeaderName">The name of the header.</param>
		/// <param name="NewHeaderValue">The new value of the header.</param>
		public void SetCustomHeaderOnVDir(string WebSiteId, string VDirName, string HeaderName, string NewHeaderValue)
		{
			DirectoryEntry webRoot = null;
			DirectoryEntry vDir = null;

			try
			{
				if (String.IsNullOrEmpty(WebSiteId))
				{
					throw new Exception("Parameter 'WebSiteId' cannot be null or empty.");
				}

				if (String.IsNullOrEmpty(VDirName))
				{
					throw new Exception("Parameter 'VDirName' cannot be null or empty.");
				}

				if (String.IsNullOrEmpty(HeaderName))
				{
					throw new Exception("Parameter 'HeaderName' cannot be null or empty.");
				}

				webRoot = GetWebSiteFromId(WebSiteId);

				if (webRoot == null)
				{
					throw new Exception(
						String.Format("Couldn't find a web site with the id '{0}'.", WebSiteId));
				}

				webRoot.RefreshCache();

				vDir = GetVDirFromName(webRoot, VDirName);

				if (vDir == null)
				{
					throw new Exception(
						String.Format("Couldn't find a directory named '{0}'.", VDirName));
				}

				vDir.RefreshCache();

				PropertyValueCollection myPVC = vDir.Properties[CustomHeadersProperty];

				// Walks backwards so RemoveAt does not shift entries still to be checked. Every
				// line for this header is removed, including duplicates.
				for (int i = myPVC.Count - 1; i >= 0; i--)
				{
					object val = myPVC[i];

					string str = val as string;

					if (str != null)
					{
						// The trailing colon stops "X-Foo" from also removing "X-FooBar".
						if (str.StartsWith(HeaderName + ":", StringComparison.InvariantCultureIgnoreCase))
						{
							myPVC.RemoveAt(i);
						}
					}
				}

				// A null or empty value only removes the header, giving a delete operation.
				if (!String.IsNullOrEmpty(NewHeaderValue))
				{
					string headerLine = String.Format("{0}: {1}", HeaderName, NewHeaderValue);
					myPVC.Add(headerLine);
				}

				vDir.CommitChanges();
				// Both entries are committed; the vdir holds the changed property.
				webRoot.CommitChanges();
			}
			finally
			{
				if (webRoot != null)
				{
					webRoot.Close();
					webRoot = null;
				}

				if (vDir != null)
				{
					vDir.Close();
					vDir = null;
				}
			}
		}
		#endregion

		#endregion
	}
}
