// Stand-in for the client of the vendor's tutorial web service (Belmeza.WcfService.DwConnectClient).
// A small working replacement: it serves the lists and files from a local folder, named in the
// program's .config by an appSettings entry whose key is the endpoint configuration name
// (e.g. <add key="dw.fairInfo" value="/srv/tutorials" />). The folder holds:
//   logon.txt          one "login<TAB>password" line per user allowed to log on
//   <listCode>.xml     a list (DataSet XML: tables Daten, Links, Attribute, Programme; children by parentId)
//   files/<name>       the files, found by the file name of Links.urlExpanded
//   clients.log        written: one line per logon with the requested keys and the system info
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml;
using Belmeza.Utility.Archive;

namespace Belmeza.WcfService
{
    public class DwConnectClient
    {
        #region fields

        private readonly string _folder;
        private readonly Dictionary<int, Stream> _streams = new Dictionary<int, Stream>();
        private int _lastHandle;
        private int _chunkSize = 65536;
        private string _sessionToken;
        private string _login;
        private string _error;

        #endregion

        #region constructor

        public DwConnectClient(string endpointConfigurationName)
        {
            _folder = ConfigurationManager.AppSettings[endpointConfigurationName];
        }

        #endregion

        #region session

        public bool Logon(string login, string password, out string sessionToken)
        {
            sessionToken = null;
            string logonFile = _folder == null ? null : Path.Combine(_folder, "logon.txt");
            if (logonFile == null || !File.Exists(logonFile))
            {
                _error = "tutorial server folder not configured";
                return false;
            }
            if (!File.ReadAllLines(logonFile).Contains(login + "\t" + password))
            {
                _error = "logon refused for " + login;
                return false;
            }
            _login = login;
            _sessionToken = sessionToken = Guid.NewGuid().ToString();
            return true;
        }

        public void Logoff(string sessionToken)
        {
            if (!checkSession(sessionToken))
                return;
            foreach (Stream stream in _streams.Values)
                stream.Dispose();
            _streams.Clear();
            _sessionToken = null;
        }

        public string GetError(string sessionToken) => _error;

        private bool checkSession(string sessionToken)
        {
            if (sessionToken != null && sessionToken == _sessionToken)
                return true;
            _error = "not logged on";
            return false;
        }

        /// <summary>
        /// configLogin: records the requested parts and the client's system info in clients.log.
        /// </summary>
        public void GetString(string sessionToken, xmlListT listType, string keys, string systemInfo)
        {
            if (!checkSession(sessionToken))
                return;
            File.AppendAllText(Path.Combine(_folder, "clients.log"), string.Format("{0:s}\t{1}\t{2}\t{3}\t{4}{5}",
                DateTime.Now, _login, listType, keys.Replace("\r", "").Replace('\n', ','), systemInfo.Replace("\r", "").Replace('\n', ' '), Environment.NewLine));
        }

        public void SetChunkSize(string sessionToken, int bytes)
        {
            if (checkSession(sessionToken))
                _chunkSize = bytes;
        }

        #endregion

        #region lists

        /// <summary>
        /// The ids of the entries of every list in the folder (the folder holds only deployable
        /// entries); CreateList then picks the entries of one list.
        /// </summary>
        public int[] Search(string sessionToken, searchT searchType, string value, OverrideCondition[] conditions)
        {
            if (!checkSession(sessionToken))
                return null;
            List<int> ids = new List<int>();
            foreach (string file in Directory.GetFiles(_folder, "*.xml"))
            {
                DataSet list = new DataSet();
                list.ReadXml(file);
                if (list.Tables.Contains("Daten"))
                    ids.AddRange(list.Tables["Daten"].Rows.Cast<DataRow>().Select(r => int.Parse(r["id"].ToString())));
            }
            return ids.ToArray();
        }

        /// <summary>
        /// The entries of list listCode with the given ids and their links, attributes and
        /// programs, as gzip-compressed DataSet XML; each link to a served file gets the file's
        /// hash and time. Returns the handle to read it with GetChunk, 0 on error.
        /// </summary>
        public int CreateList(string sessionToken, xmlListT listType, string listCode, int[] ids)
        {
            if (!checkSession(sessionToken))
                return 0;
            string file = Path.Combine(_folder, listCode + ".xml");
            if (!File.Exists(file))
            {
                _error = "unknown list " + listCode;
                return 0;
            }
            DataSet list = new DataSet();
            list.ReadXml(file);
            foreach (DataTable table in list.Tables)
            {
                string idColumn = table.TableName == "Daten" ? "id" : "parentId";
                foreach (DataRow row in table.Rows.Cast<DataRow>().ToList())
                {
                    if (!ids.Contains(int.Parse(row[idColumn].ToString())))
                        row.Delete();
                }
            }
            list.AcceptChanges();

            DataTable links = list.Tables["Links"];
            if (links != null && links.Columns.Contains("urlExpanded"))
            {
                if (!links.Columns.Contains("hash"))
                    links.Columns.Add("hash");
                if (!links.Columns.Contains("LastWriteTimeUTC"))
                    links.Columns.Add("LastWriteTimeUTC");
                foreach (DataRow link in links.Rows)
                {
                    FileInfo served = servedFile(link["urlExpanded"] as string);
                    if (served != null && served.Exists)
                    {
                        link["hash"] = cFileHash.hash1(served);
                        link["LastWriteTimeUTC"] = XmlConvert.ToString(served.LastWriteTimeUtc, XmlDateTimeSerializationMode.Utc);
                    }
                }
            }

            MemoryStream ms = new MemoryStream();
            using (GZipStream zipped = new GZipStream(ms, CompressionMode.Compress, true))
            {
                list.WriteXml(zipped);
            }
            ms.Position = 0;
            return addStream(ms);
        }

        #endregion

        #region files and streams

        /// <summary>
        /// Opens the served file of a link; 0 when there is none.
        /// </summary>
        public int OpenFile(string sessionToken, int parentId, string urlExpanded)
        {
            if (!checkSession(sessionToken))
                return 0;
            FileInfo served = servedFile(urlExpanded);
            if (served == null || !served.Exists)
            {
                _error = "no file " + urlExpanded;
                return 0;
            }
            return addStream(served.OpenRead());
        }

        /// <summary>
        /// The next chunk (at most the chunk size) of an open list or file; 0 at the end.
        /// </summary>
        public int GetChunk(string sessionToken, int handle, out byte[] data)
        {
            data = null;
            if (!checkSession(sessionToken) || !_streams.TryGetValue(handle, out Stream stream))
                return 0;
            data = new byte[_chunkSize];
            return stream.Read(data, 0, _chunkSize);
        }

        public Stream GetStream(string sessionToken, int handle)
        {
            if (!checkSession(sessionToken) || !_streams.TryGetValue(handle, out Stream stream))
                return null;
            return stream;
        }

        public void ReleaseStream(string sessionToken, int handle)
        {
            if (checkSession(sessionToken) && _streams.TryGetValue(handle, out Stream stream))
            {
                stream.Dispose();
                _streams.Remove(handle);
            }
        }

        private int addStream(Stream stream)
        {
            _streams.Add(++_lastHandle, stream);
            return _lastHandle;
        }

        private FileInfo servedFile(string urlExpanded)
        {
            if (string.IsNullOrEmpty(urlExpanded))
                return null;
            return new FileInfo(Path.Combine(_folder, "files", Path.GetFileName(urlExpanded.Replace('\\', '/'))));
        }

        #endregion
    }
}
