/*
 * Builds a multipart/form-data body in memory and sends it in one POST. MultipartFormDataPost
 * picks a random boundary, has getMultipartFormData encode every entry of the dictionary with it,
 * and writes the finished bytes as the request body. Parts are written in the dictionary's
 * enumeration order, and UTF-8 is used for every header and text value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace EasyConnect.Communication.REST
{
    /// <summary>
    /// A multipart/form-data POST (RFC 7578): each entry of the parameters is one part, a
    /// FileParameter as a file part with its name and content type, anything else as text.
    /// </summary>
    internal static class dataUpload
    {
        /// <summary>
        /// Holds the bytes and metadata of one file part; a null name or content type is filled in
        /// with a default when the body is built.
        /// </summary>
        internal class FileParameter
        {
            internal byte[] File;
            internal string FileName;
            internal string ContentType;

            internal FileParameter(byte[] file, string fileName, string contentType)
            {
                File = file;
                FileName = fileName;
                ContentType = contentType;
            }
        }

        /// <summary>
        /// Returns the server's response for the caller to read and dispose;
        /// HttpWebRequest.GetResponse throws a WebException for error status codes and network
        /// failures.
        /// </summary>
        internal static HttpWebResponse MultipartFormDataPost(string postUrl, Dictionary<string, object> postParameters)
        {
            // A random GUID in "N" format makes it very unlikely that the boundary also occurs
            // inside a part's content.
            string boundary = "----------" + Guid.NewGuid().ToString("N");
            byte[] body = getMultipartFormData(postParameters, boundary);
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(postUrl);
            request.Method = "POST";
            request.ContentType = "multipart/form-data; boundary=" + boundary;
            // The whole body is built first, so its exact length can be set before the request
            // stream is opened.
            request.ContentLength = body.Length;
            using (Stream stream = request.GetRequestStream())
                stream.Write(body, 0, body.Length);
            return (HttpWebResponse)request.GetResponse();
        }

        internal static byte[] getMultipartFormData(Dictionary<string, object> postParameters, string boundary)
        {
            Encoding encoding = Encoding.UTF8;
            using (MemoryStream data = new MemoryStream())
            {
                bool first = true;
                foreach (KeyValuePair<string, object> param in postParameters)
                {
                    // The CRLF before a delimiter belongs to the delimiter, so it is written
                    // between parts but not before the first one.
                    if (!first)
                        data.Write(encoding.GetBytes("\r\n"), 0, 2);
                    first = false;
                    string header;
                    FileParameter file = param.Value as FileParameter;
                    if (file != null)
                    {
                        // Example: a file with a null name under key "f" is sent with filename="f"
                        // and Content-Type application/octet-stream.
                        header = "--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + param.Key + "\"; filename=\""
                            + (file.FileName ?? param.Key) + "\"\r\nContent-Type: " + (file.ContentType ?? "application/octet-stream") + "\r\n\r\n";
                        byte[] h = encoding.GetBytes(header);
                        data.Write(h, 0, h.Length);
                        data.Write(file.File, 0, file.File.Length);
                    }
                    else
                    {
                        // The value is appended through string concatenation, so it is sent as its
                        // ToString text, and a null value as an empty part.
                        header = "--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + param.Key + "\"\r\n\r\n" + param.Value;
                        byte[] h = encoding.GetBytes(header);
                        data.Write(h, 0, h.Length);
                    }
                }
                // The closing delimiter ends with "--". An empty dictionary gives just
                // "\r\n--boundary--\r\n", and one text entry a=1 gives
                // "--boundary\r\nContent-Disposition: form-data;
                // name=\"a\"\r\n\r\n1\r\n--boundary--\r\n".
                byte[] footer = encoding.GetBytes("\r\n--" + boundary + "--\r\n");
                data.Write(footer, 0, footer.Length);
                return data.ToArray();
            }
        }
    }
}
