using System.IO;

namespace System.Net
{
	/// <summary>
	/// Stores file to be posted in an multipart form request
	/// </summary>
	public class PostFile
	{
		private string _FileName;
		private string _FileData;
		private bool _DataIsPath;
		private bool _DoUrlEncode;
		/// <summary>
		/// The name is sent both as the form field name and as the filename.
		/// </summary>
		public string FileName
		{
			get	{return _FileName;}
		}
		/// <summary>
		/// When built from a FileInfo, the file is read again on every access. A missing or
		/// unreadable file yields null rather than an exception.
		/// </summary>
		public string FileData
		{
			get
			{
				string ret = null;
				try
				{
					if (!_DataIsPath)
						return _FileData;
					if (!System.IO.File.Exists(_FileData))
						return null;
					// Read the whole file
					using (StreamReader sdr = new StreamReader(_FileData))
						ret = sdr.ReadToEnd();
					return ret;
				}
				catch(Exception)
				{
					return null;
				}
				finally
				{
					ret = null;
				}
			}
		}
		public bool DoUrlEncode
		{
			get {return _DoUrlEncode;}
			set {_DoUrlEncode = value;}
		}
		/// <summary>
		/// Construct a PostFile object using the specified file name and contents.
		/// </summary>
		/// <param name="fileName"></param>
		/// <param name="fileContents"></param>
		public PostFile(string fileName, string fileContents)
		{
			_DataIsPath = false;
			_FileName = fileName;
			_FileData = fileContents;
			// Contents are URL-encoded by default. Set DoUrlEncode to false to post them
			// unchanged.
			_DoUrlEncode = true;
		}

		/// <summary>
		/// Construct a PostFile object using from the specified FileInfo object.
		/// The file's name is used as the file name; its contents are read from its full path.
		/// </summary>
		/// <param name="fileInfo"></param>
		public PostFile(FileInfo fileInfo)
		{
			_DataIsPath = true;
			_FileName = fileInfo.Name;
			_FileData = fileInfo.FullName;
			_DoUrlEncode = true;
		}
	}
}
