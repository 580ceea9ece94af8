/*
 * Wraps HTTP calls to a cloud file repository. Downloads go through MyWebClient, which attaches
 * the current license's client certificate. Their JSON replies are decoded into FileDetails or
 * BundleDetails with DataContractJsonSerializer. Uploads are posted as multipart forms through
 * dataUpload.MultipartFormDataPost. postCommand and getVersionList instead use the single
 * HttpWebRequest built by a constructor or initRESTCommnWrapper. The public URL field is shared
 * state: most methods send to whatever it currently holds, and getFilefromCloud and
 * getFileDetailsCloud overwrite it. Progress text and percentages are reported to fclsPrgBar as
 * each download advances.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text;
using System.Net;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Data;
using EasyConnect.Configuration;
using EasyConnect.Communication.REST;
using EasyConnect.GlobalData;
using EasyConnect.GeneralForms;
using System.Net.Security;
using System.Web.Script.Serialization;
using System.Security.Cryptography.X509Certificates;


namespace EasyConnect.AppWrapper.Communication.REST
{
    /// <summary>
    /// Implements IECFunctions, but its execute, send and recieve overrides are empty; the real
    /// work is in the public cloud methods below.
    /// </summary>
    public class RESTCommnWrapper : IECFunctions
    {
        private CommParams paramObject;
        /// <summary>
        /// Local destination path that cloudUpload writes the downloaded content to.
        /// </summary>
        public string configDirectryPath;
        /// <summary>
        /// Base endpoint used by the upload, listing and bundle methods; getFilefromCloud and
        /// getFileDetailsCloud replace it with the license's retrieve address, so later calls go
        /// there unless it is reset.
        /// </summary>
        public string URL = string.Empty;
        /// <summary>
        /// Request object used by postCommand and getVersionList; it is created by
        /// initRESTCommnWrapper or the URL constructor and starts as octet-stream.
        /// </summary>
        private HttpWebRequest request;
        public RESTCommnWrapper()
            : base()
        {

        }

        /// <summary>
        /// Does nothing; present only to satisfy IECFunctions, as are send and recieve below.
        /// </summary>
        public override void execute()
        {

        }

        public override void send()
        {

        }
        public override void recieve()
        {

        }
        /// <summary>
        /// Sets both the endpoint and the local path cloudUpload writes to, then builds a fresh
        /// request for postCommand or getVersionList.
        /// </summary>
        public void initRESTCommnWrapper(String url, String configFoldrPath)
        {
            URL = url;
            configDirectryPath = configFoldrPath;

            // The cast requires an http or https address; WebRequest.Create throws on a malformed
            // URL.
            request = (HttpWebRequest)WebRequest.Create(URL);
            request.ContentType = "application/octet-stream";
            // SecurityProtocol is process-wide, so this limits every later connection in the
            // process to TLS 1.1 or 1.2.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

        }
        /// <summary>
        /// Same as the two-argument overload but leaves configDirectryPath untouched.
        /// </summary>
        public void initRESTCommnWrapper(String url)
        {
            URL = url;

            request = (HttpWebRequest)WebRequest.Create(URL);
            request.ContentType = "application/octet-stream";
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

        }
        /// <summary>
        /// Unlike the init methods, this constructor does not set SecurityProtocol; MyWebClient
        /// sets it again on each of its own requests.
        /// </summary>
        public RESTCommnWrapper(String url)
        {
            URL = url;

            request = (HttpWebRequest)WebRequest.Create(url);
            request.ContentType = "application/octet-stream";
            
        }//RESTCommnWrapper
        /// <summary>
        /// Downloads one stored file by id and returns its content decoded from the Base64
        /// imageData field.
        /// </summary>
        public byte[] getFilefromCloud(int id)
        {
            MyWebClient wc = new MyWebClient();

            // Overwrites the shared URL with the license's cloud address plus the retrieve path.
            URL = ApplicationData.currentUserLicense.defaultCloudLicns.cloudUrl + EasyConnect.Communication.REST.ReSTConstants.restRetrieveECC;       
            // A one-byte placeholder; it is returned as is when the reply holds no entries.
            byte[] byteArr = new byte[1];
            string json = wc.DownloadString(URL + "?id=" + id.ToString());

            // The service replies with a single object, so it is wrapped in brackets to read as a
            // one-item list, e.g. {"id":"7"} becomes [{"id":"7"}].
            json = "[" + json + "]";
            DataContractJsonSerializer fileContractJsonSerializer = new DataContractJsonSerializer(typeof(List<FileDetails>));
            var fileStream = new System.IO.MemoryStream(Encoding.UTF8.GetBytes(json));
            fileStream.Position = 0;
            List<FileDetails> FileDetails = (List<FileDetails>)fileContractJsonSerializer.ReadObject(fileStream);
            foreach (FileDetails file in FileDetails)
            {
                // If imageData is null, Convert.FromBase64String throws ArgumentNullException.
                byteArr = Convert.FromBase64String(file.imageData);

            }


            return byteArr;
        }//getFilefromCloud

        /// <summary>
        /// Fetches the metadata record for one id, reporting progress at 10, 25 and 95 percent.
        /// </summary>
        public FileDetails getFileDetailsCloud(string id)
        {
            MyWebClient wc = new MyWebClient();
            fclsPrgBar.UpdateProgress("Initializing Client", 10);
            URL = ApplicationData.currentUserLicense.defaultCloudLicns.cloudUrl + EasyConnect.Communication.REST.ReSTConstants.restRetrieveECC;

            // Returned unchanged when nothing is parsed, e.g. an empty reply becomes "[]", giving
            // Count 0 and a FileDetails whose fields are all null.
            FileDetails fdRetdFiles = new FileDetails();
            fclsPrgBar.UpdateProgress("Receiving  File", 25);
            string JSONString = wc.DownloadString(URL + "?id=" + id.ToString());
            JSONString = "[" + JSONString + "]";
            DataContractJsonSerializer fileContractJsonSerializer = new DataContractJsonSerializer(typeof(List<FileDetails>));
            var fileStream = new System.IO.MemoryStream(Encoding.UTF8.GetBytes(JSONString));
            fileStream.Position = 0;
            fclsPrgBar.UpdateProgress("File Received", 95);
            List<FileDetails> FileDetails = (List<FileDetails>)fileContractJsonSerializer.ReadObject(fileStream);
            if (FileDetails.Count > 0)
                fdRetdFiles = FileDetails[0];
            return fdRetdFiles;
        }//getFileDetailsCloud

        /// <summary>
        /// Lists the user's repository as rows of id, name, upload time, version and description,
        /// using URL as currently set with the license identity as the id query value.
        /// </summary>
        public List<string[]> getAllECCFiles()
        {
            List<string[]> lstOfECC = new List<string[]>();
                try
                {
            
                    fclsPrgBar.UpdateProgress("Initializing Client", 10);
                    MyWebClient wc = new MyWebClient();
                    fclsPrgBar.UpdateProgress("Fetching Repository", 15);
                    // Unlike the single-file calls, this reply is expected to be a JSON array
                    // already, so no brackets are added.
                    string JSONString = wc.DownloadString(URL + "?id=" + ApplicationData.currentUserLicense.defaultCloudLicns.cloudIdentyID.ToString() );
                    fclsPrgBar.UpdateProgress("Loading Repository", 85);

                    DataContractJsonSerializer fileContractJsonSerializer = new DataContractJsonSerializer(typeof(List<FileDetails>));
                    var fileStream = new System.IO.MemoryStream(Encoding.UTF8.GetBytes(JSONString));
                    List<FileDetails> FileDetails = (List<FileDetails>)fileContractJsonSerializer.ReadObject(fileStream);
                    fclsPrgBar.UpdateProgress("Listing Repository", 95);
                    foreach (FileDetails file in FileDetails)
                    {
                        // uploadTime holds milliseconds since the Unix epoch as text; the long
                        // cast drops any fraction, e.g. "86400000" gives 2 January 1970 00:00 UTC
                        // before conversion to local time.
                        double milliseconds = double.Parse(file.uploadTime);
                        DateTime date = FromMillisecondsSinceUnixEpoch((long)milliseconds);
                        date = date.ToLocalTime();
                        // Time comes before date, e.g. "3:04:05 PM , 1/2/2020" under a US culture.
                        string strDate = date.ToLongTimeString() + " , " + date.ToShortDateString();

                        string desc = string.Empty;
                        // A missing description becomes an empty string so every row has five
                        // non-null cells.
                        if (file.description != null)
                            desc = file.description;

                        string[] fileRow = { file.id, file.fileName, strDate, file.version, desc };

                        lstOfECC.Add(fileRow);
                    }

                    // This exception is caught just below, so an empty repository reaches the
                    // caller as the same connection message as any other failure.
                    if (lstOfECC.Count == 0)
                         throw new Exception("No Files found in User repository."+
                                             "Please save files to the repository.");
                }
                catch (Exception excptn)
                {

                    // Every failure inside the try, parsing errors included, is replaced by this
                    // message without the original as inner exception.
                    throw new Exception("Something went wrong while connecting to cloud."+
                                        "Please try after sometime.");
                }
            return lstOfECC;
        }//getAllECCFiles

        /// <summary>
        /// Lists uploaded bundles for a device serial as rows of id, date, file name, serial and
        /// user.
        /// </summary>
        public List<string[]> getUploadedBundles(string serialNum)
        {
            List<string[]> lstOfECC = new List<string[]>();
            try
            {

                fclsPrgBar.UpdateProgress("Initializing Client", 10);
                MyWebClient wc = new MyWebClient();
                fclsPrgBar.UpdateProgress("Fetching Repository", 15);
                // Plain concatenation with no separator, e.g. base "…/devices/" plus "123" plus
                // the retrieveBundleData suffix.
                string url = URL + serialNum + EasyConnect.Communication.REST.ReSTConstants.retrieveBundleData;

                string JSONString = wc.DownloadString(url);
                fclsPrgBar.UpdateProgress("Loading Repository", 85);

                // BundleDetails has no DataContract mark, so its public property names are what
                // match the JSON keys.
                DataContractJsonSerializer fileContractJsonSerializer = new DataContractJsonSerializer(typeof(List<BundleDetails>));
                var fileStream = new System.IO.MemoryStream(Encoding.UTF8.GetBytes(JSONString));
                List<BundleDetails> bundleDetals = (List<BundleDetails>)fileContractJsonSerializer.ReadObject(fileStream);
                fclsPrgBar.UpdateProgress("Listing Repository", 95);
                foreach (BundleDetails bundle in bundleDetals)
                {
                    string[] fileRow = { bundle.id, bundle.date, bundle.fileName,bundle.serialNo,bundle.user };
                    lstOfECC.Add(fileRow);
                }

                if (lstOfECC.Count == 0)
                    throw new Exception("No Files found in User repository." +
                                        "Please save files to the repository.");
            }
            catch (Exception excptn)
            {

                throw new Exception("Something went wrong while connecting to cloud." +
                                    "Please try after sometime.");
            }
            return lstOfECC;
        }//getUploadedBundles

        /// <summary>
        /// Kind is Utc, so results of FromMillisecondsSinceUnixEpoch are UTC and ToLocalTime
        /// converts them correctly.
        /// </summary>
        private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        /// <summary>
        /// Example: 1000 gives 1970-01-01 00:00:01 UTC; negative values give earlier times.
        /// </summary>
        public static DateTime FromMillisecondsSinceUnixEpoch(long milliseconds)
        {
            return UnixEpoch.AddMilliseconds(milliseconds);
        }

        /// <summary>
        /// WebClient that reapplies TLS settings and adds the license's client certificate on every
        /// request it creates.
        /// </summary>
        private class MyWebClient : WebClient
         {

            #region Constructor

            public MyWebClient()
             {
             }

            #endregion

            /// <summary>
            /// WebClient calls this for each DownloadString or DownloadFile, so these settings are
            /// applied before every download.
            /// </summary>
            protected override WebRequest GetWebRequest(Uri address)
            {
                // Both settings are global to the process, not to this request.
                ServicePointManager.Expect100Continue = true;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                // The cast assumes an http or https address.
                HttpWebRequest request = (HttpWebRequest)base.GetWebRequest(address);
                request.ClientCertificates.Add(ApplicationData.currentUserLicense.defaultCloudLicns.cert);
                return request;
            }
        }
         
        /// <summary>
        /// JSON record for a stored file; each DataMember name must match the service's JSON key
        /// exactly, since matching is case-sensitive.
        /// </summary>
        [DataContract]
        public class FileDetails
        {
            [DataMember]
            public string fileName { get; set; }
            [DataMember]
            public string version { get; set; }
            [DataMember]
            public string uploadTime { get; set; }
            [DataMember]
            public string user { get; set; }
            [DataMember]
            public string description { get; set; }
            [DataMember]
            public string imageData { get; set; }
            [DataMember]
            public string id { get; set; }
        }//class FileDetails

        /// <summary>
        /// Device record with name, serial, company, model, numeric status and Base64 image fields.
        /// </summary>
        public class DEVDetails
        {
            [DataMember]
            public string devName { get; set; }
            [DataMember]
            public string devSerial { get; set; }
            [DataMember]
            public string companyName { get; set; }
            [DataMember]
            public int status { get; set; }
            [DataMember]
            public string id { get; set; }
            [DataMember]
            public string modelName { get; set; }
            [DataMember]
            public string imageData { get; set; }
        }//class DEVDetails
        /// <summary>
        /// Bundle record read by getUploadedBundles; date is kept as raw text and shown unparsed.
        /// </summary>
        public class BundleDetails
        {
            [DataMember]
            public string date { get; set; }
            [DataMember]
            public string fileName { get; set; }
            [DataMember]
            public string id { get; set; }
            [DataMember]
            public string user { get; set; }
            [DataMember]
            public string serialNo { get; set; }

        }//class BundleDetails
        /// <summary>
        /// Downloads from URL into the file at configDirectryPath; any exception is caught and
        /// dropped, so the method returns normally whether or not the file was written.
        /// </summary>
        public void cloudUpload()
        {
            try
            {

                WebClient myWebClient = new MyWebClient();

                myWebClient.DownloadFile(URL, @configDirectryPath);
            }
            catch (Exception exe)
            {
            }

        }//cloudUpload

        /// <summary>
        /// Uploads a local file with a description to URL as a multipart form; the reply is read
        /// and then discarded.
        /// </summary>
        public void saveTocloud(string filePath, string desc)
        {
            try
            {
                FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                // The whole file is loaded into memory in one buffer sized to its length.
                byte[] bytes1 = new byte[fileStream.Length];
                fileStream.Read(bytes1, 0, bytes1.Length);
                fileStream.Close();
                Dictionary<string, object> postParameters = new Dictionary<string, object>();
                postParameters.Add("fileName", Path.GetFileName(filePath));
                // The form field is named identityId here but userId in sendTocloud.
                postParameters.Add("identityId", ApplicationData.currentUserLicense.defaultCloudLicns.cloudIdentyID.ToString());
                postParameters.Add("file", new dataUpload.FileParameter(bytes1,Path.GetFileName(filePath), "application/octet-stream"));
                postParameters.Add("description", desc);

                string postURL = URL;
                HttpWebResponse webResponse = dataUpload.MultipartFormDataPost(postURL, postParameters);                
                StreamReader responseReader = new StreamReader(webResponse.GetResponseStream());
                string fullResponse = responseReader.ReadToEnd();
                webResponse.Close();
            }
            catch (Exception ecp)
            {
                throw ecp;
            }
        }//saveTocloud
        /// <summary>
        /// Uploads a file tagged with a device serial and returns the server's reply text to the
        /// caller.
        /// </summary>
        public string sendTocloud(string filePath, string serialNum)
        {
            try
            {
                FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                byte[] bytes1 = new byte[fileStream.Length];
                fileStream.Read(bytes1, 0, bytes1.Length);
                fileStream.Close();
                Dictionary<string, object> postParameters = new Dictionary<string, object>();
                postParameters.Add("fileName", Path.GetFileName(filePath));
                postParameters.Add("userId", ApplicationData.currentUserLicense.defaultCloudLicns.cloudIdentyID.ToString());
                postParameters.Add("serialNumber", serialNum);
                postParameters.Add("file", new dataUpload.FileParameter(bytes1, Path.GetFileName(filePath), "application/octet-stream"));
                
                string postURL = URL;
                HttpWebResponse webResponse = dataUpload.MultipartFormDataPost(postURL, postParameters);
                StreamReader responseReader = new StreamReader(webResponse.GetResponseStream());
                string fullResponse = responseReader.ReadToEnd();
                webResponse.Close();
                return fullResponse;
            }
            catch (Exception ecp)
            {
                throw ecp;
            }
        }//sendTocloud

        /// <summary>
        /// Posts id as an ASCII body through the shared request, so one of the init methods or the
        /// URL constructor must run first; the reply is read but not returned.
        /// </summary>
        public void postCommand(string id)
        {
            ASCIIEncoding encoding = new ASCIIEncoding();
            byte[] bytes = encoding.GetBytes(id.ToString());

            // Set the content type of the data being posted.
            request.Method = "POST";
            // Replaces the octet-stream content type set by the init methods.
            request.ContentType = "application/x-www-form-urlencoded";
            // ContentLength must be set before GetRequestStream, or the stream cannot be opened
            // with that length.
            request.ContentLength = bytes.Length;

            using (Stream requestStream = request.GetRequestStream())
            {
                // Write the data to the request stream.
                requestStream.Write(bytes, 0, bytes.Length);
            }
            // An HttpWebRequest can be sent only once, so a second postCommand or getVersionList
            // on the same object needs a new init call.
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();
            string sResponsereturn = new StreamReader(response.GetResponseStream()).ReadToEnd();
        }//postCommand
        
        /// <summary>
        /// Uploads an XML file as the only form field; a null or empty path falls back to the
        /// configured XML file of "Device#1".
        /// </summary>
        public void sendXMLTocloud(String filePath)
        {
            try
            {
                if (String.IsNullOrEmpty(filePath))
                    filePath = EasyConnect.Configuration.ConfigurationController.Instance().GetDeviceController("Device#1").getXmlFilePath("Device#1");
                FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                byte[] bytes1 = new byte[fileStream.Length];
                fileStream.Read(bytes1, 0, bytes1.Length);
                fileStream.Close();
                Dictionary<string, object> postParameters = new Dictionary<string, object>();                
                postParameters.Add("file", new dataUpload.FileParameter(bytes1, Path.GetFileName(filePath), "application/octet-stream"));

                string postURL = URL;
                HttpWebResponse webResponse = dataUpload.MultipartFormDataPost(postURL, postParameters);
                StreamReader responseReader = new StreamReader(webResponse.GetResponseStream());
                string fullResponse = responseReader.ReadToEnd();
                webResponse.Close();
            }
            catch (Exception ecp)
            {
                throw ecp;
            }
        }//sendXMLTocloud
        /// <summary>
        /// Reads the configuration version list with a GET on the shared request; it returns null
        /// on any failure, so callers must check for null.
        /// </summary>
        public List<ConfigVersion> getVersionList()
        {
            List<RESTCommnWrapper.ConfigVersion> deserializeConfigVer = null;
            try
            {
                request.Method = "GET";
                request.PreAuthenticate = true;
                // The client certificate is loaded from box1.p12 in the executable's folder using
                // the password constant from ReSTConstants.
                X509Certificate2 certificate = new X509Certificate2(Path.GetDirectoryName(Application.ExecutablePath) + "\\box1.p12", ReSTConstants.certPass);
                request.ClientCertificates.Add(certificate);
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                StreamReader reader = new StreamReader(response.GetResponseStream());
                // JavaScriptSerializer maps the JSON array onto ConfigVersion by property name.
                deserializeConfigVer = new JavaScriptSerializer().Deserialize<List<RESTCommnWrapper.ConfigVersion>>(reader.ReadToEnd());
            }
            catch (Exception exc)
            {

            }           
            return deserializeConfigVer;
        }
        /// <summary>
        /// Version entry; timestamp is kept as the raw text from the reply.
        /// </summary>
        public class ConfigVersion
        {
            public string version { get; set; }
            public string timestamp { get; set; }
        }

        /// <summary>
        /// Builds a multipart body in memory with one part per form field, then a file part named
        /// UploadCSVFile, then the closing boundary; the returned stream is left positioned at its
        /// end.
        /// </summary>
        static Stream GetPostStream(string filePath, NameValueCollection formData, string boundary)
        {
            Stream formDataStream = new System.IO.MemoryStream();
           
            // Example with boundary "b", key "a" and value "1": a newline, "--b", a newline, the
            // Content-Disposition line with name "a", a blank line, then "1".
            string header = System.Environment.NewLine + "--" + boundary + System.Environment.NewLine +
                                                "Content-Disposition: form-data; name=\"{0}\";" + System.Environment.NewLine + 
                                                System.Environment.NewLine + "{1}";
            
            foreach (string key in formData.Keys)
            {
                byte[] formItemBytes = System.Text.Encoding.UTF8.GetBytes(string.Format(header, key, formData[key]));
                formDataStream.Write(formItemBytes, 0, formItemBytes.Length);
            }         

            FileInfo fileInfo = new FileInfo(filePath);
            string fileheader = System.Environment.NewLine + "--" + boundary + System.Environment.NewLine + 
                                                           "Content-Disposition: form-data; name=\"{0}\"; filename=\"{1}\"" + System.Environment.NewLine + 
                                                           "Content-Type: application/vnd.ms-excel" + System.Environment.NewLine + 
                                                           System.Environment.NewLine;
            // filename carries the file's full path, not only its name, and the part is labelled
            // as an Excel type.
            byte[] fileHeaderBytes = System.Text.Encoding.UTF8.GetBytes(string.Format(fileheader, "UploadCSVFile", fileInfo.FullName));
            formDataStream.Write(fileHeaderBytes, 0, fileHeaderBytes.Length);
            FileStream stream = fileInfo.OpenRead();
            byte[] buffer = new Byte[1024];
            int bytesRead = 0;
            // Copies the file in 1024-byte chunks, writing only the bytesRead count each time, so
            // the last partial chunk is not padded.
            while ((bytesRead = stream.Read(buffer, 0, buffer.Length)) != 0)
            {
                formDataStream.Write(buffer, 0, bytesRead);
            }
            stream.Close();

            byte[] endBoundaryBytes = System.Text.Encoding.UTF8.GetBytes("--" + boundary + "--");
            formDataStream.Write(endBoundaryBytes, 0, endBoundaryBytes.Length);
            return formDataStream;
        }
    }//class RESTCommnWrapper

}//Namespace EasyConnect.AppWrapper.Communication.REST ends
