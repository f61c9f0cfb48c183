/*
 * Delivers a job by an HTTP POST of a multipart/form-data body to Url, then checks the XML reply.
 * Deliver logs the target and calls DeliverViaHttp, which rejects a blank Url and calls PostForm.
 * PostForm creates the request with a SOAPAction header built from UploadServiceName, logs the
 * headers, writes the body from BuildFormData and requires status 200. BuildFormData writes every
 * Parameters entry and then every Files entry as parts between one fixed boundary, and raises
 * HttpPostProgress while it reads the finished body back in PostBufferLength chunks.
 * VerifyResponse then requires an ACKNOWLEDGMENT element, and subclasses can replace both the
 * service name and that check.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Xml;

using eldefen.Common;

using eldefen.Mercury.DeliveryPlugin.Common;
using eldefen.Mercury.DeliveryPlugin.Common.Configuration;

namespace eldefen.Mercury.DeliveryPlugin.CoreLibrary
{
    public class HttpDelivery : DeliveryBase
    {
        /// <summary>
        /// Chunk size that BuildFormData uses for its progress reads, unless PostBufferLength is
        /// changed.
        /// </summary>
        public const int DefaultPostBufferLength = 4096;
        /// <summary>
        /// The boundary is in the Content-Type header set by PostForm and, after a "--" prefix,
        /// before each part, so every writer must use this same constant.
        /// </summary>
        private const string FormBoundary = "============================7d2d0a1d0526";

        private event EventHandler<HttpPostProgressEventArgs> _HttpPostProgress;
        /// <summary>
        /// Form fields by name, written in dictionary enumeration order and before any file part.
        /// </summary>
        public Dictionary<string, string> Parameters { get; private set; }
        /// <summary>
        /// Each key is used as both the part name and the filename; each value is a file path whose
        /// whole content is read into the body.
        /// </summary>
        public Dictionary<string, string> Files { get; private set; }
        public bool UseAlaredun{ get; set; }
        public string Url { get; set; }
        public int PostBufferLength { get; set; }

        private const string DefaultUploadServiceName = "DTUPLOADORDEREX";

        /// <summary>
        /// PostForm turns this into the SOAPAction header urn:namespace#NAME.DLL, so the default
        /// gives the DTUPLOADORDEREX.DLL resource.
        /// </summary>
        protected virtual string UploadServiceName { get { return DefaultUploadServiceName; } }

        /// <summary>
        /// Handlers are stored in the private delegate, so subclasses raise the event through
        /// OnHttpProgress.
        /// </summary>
        public event EventHandler<HttpPostProgressEventArgs> HttpPostProgress
        {
            add
            {
                _HttpPostProgress += value;
            }
            remove
            {
                _HttpPostProgress -= value;
            }
        }

        public HttpDelivery(AvailablePlugin destinationPlugin, string strXapPath, DeliveryInitiateReturn diReturn)
            : base(destinationPlugin, strXapPath, diReturn)
        {
            Parameters = new Dictionary<string, string>();
            Files = new Dictionary<string, string>();
            PostBufferLength = DefaultPostBufferLength;

            this.UseAlaredun = false;
        }

        /// <summary>
        /// Only 200 OK passes; any other status that reaches here, such as 201 or 204, becomes an
        /// ApplicationException carrying the code and the description.
        /// </summary>
        private void VerifyHttpResponse(HttpWebResponse response)
        {
            if (response == null)
            {
                throw new ApplicationException("Null HttpWebResponse passed to HttpDelivery.CheckResponseCode().");
            }
            else if (response.StatusCode != HttpStatusCode.OK)
            {

                throw new ApplicationException(string.Format("HTTP Response return status code of {0}: {1}", response.StatusCode.ToString(), response.StatusDescription));
            }
        }

        /// <summary>
        /// Handlers run synchronously on the calling thread inside BuildFormData, so a slow handler
        /// delays the post.
        /// </summary>
        protected virtual void OnHttpProgress(HttpPostProgressEventArgs e)
        {
            if (_HttpPostProgress != null)
            {
                _HttpPostProgress(this, e);
            }
        }

        /// <summary>
        /// The value is formatted in as-is with no escaping, and with Encoding.ASCII any non-ASCII
        /// character is written as '?'.
        /// </summary>
        protected void AddParameter(Stream formStream, Encoding encoding, KeyValuePair<string, string> parameter)
        {
            if (formStream == null)
            {
                throw new ApplicationException("AddParameter() called with null formStream!");
            }
            else if (encoding == null)
            {
                throw new ApplicationException("AddParameter() called with null encoding! (should be Encoding.ASCII)");
            }
            else if (string.IsNullOrWhiteSpace(parameter.Key))
            {
                throw new ApplicationException("AddParameter() called with parameter with invalid key!");
            }

            // Each part starts with "--boundary" and has a blank line between its headers and its
            // value. The closing "--boundary--" line is written by BuildFormData after the last part.
            byte[] parameterBytes = encoding.GetBytes(string.Format("--{0}\r\nContent-Disposition: form-data; name=\"{1}\"\r\n\r\n{2}\r\n", FormBoundary, parameter.Key, parameter.Value));
            formStream.Write(parameterBytes, 0, parameterBytes.Length);
        }

        protected void AddFile(Stream formStream, Encoding encoding, KeyValuePair<string, string> file)
        {
            if (formStream == null)
            {
                throw new ApplicationException("AddFile() called with null formStream!");
            }
            else if (encoding == null)
            {
                throw new ApplicationException("AddFile() called with null encoding! (should be Encoding.ASCII)");
            }

            // The part is always labelled text/xml, whatever the file holds.
            string strBinaryHeader = string.Format("--{0}\r\nContent-Disposition: form-data; name=\"{1}\"; filename=\"{1}\"\r\nContent-Type: text/xml\r\n\r\n", FormBoundary, file.Key);
            formStream.Write(encoding.GetBytes(strBinaryHeader), 0, strBinaryHeader.Length);

            byte[] dataBytes;
            // file.Value must be an existing, readable path; a missing file throws here, and
            // BuildFormData wraps that error.
            using (FileStream fs = new FileStream(file.Value, FileMode.Open, FileAccess.Read))
            {
                dataBytes = new byte[fs.Length];

                fs.Read(dataBytes, 0, (int)fs.Length);
            }

            formStream.Write(dataBytes, 0, dataBytes.Length);

            // The CRLF after the data ends the part, so the next "--boundary" line starts on a
            // line of its own.
            byte[] lineEndBytes = encoding.GetBytes("\r\n");
            formStream.Write(lineEndBytes, 0, lineEndBytes.Length);
        }

        /// <summary>
        /// The whole body is built in memory, so its size is the total of all the files plus the
        /// part headers.
        /// </summary>
        protected byte[] BuildFormData()
        {
            int i, dataBytesWritten;
            MemoryStream formStream;
            byte[] buffer, ret;

            try
            {
                dataBytesWritten = 0;
                formStream = new MemoryStream();
                buffer = null;

                foreach (KeyValuePair<string, string> parameter in Parameters)
                {
                    AddParameter(formStream, Encoding.ASCII, parameter);
                }

                foreach (KeyValuePair<string, string> file in Files)
                {
                    AddFile(formStream, Encoding.ASCII, file);
                }

                // The trailing "--" marks the last boundary; without it the body is not a complete
                // multipart message.
                byte[] closingBytes = Encoding.ASCII.GetBytes(string.Format("--{0}--\r\n", FormBoundary));
                formStream.Write(closingBytes, 0, closingBytes.Length);

                // Rewinding lets the progress loop read from the start; ToArray ignores the
                // position, so the returned bytes do not depend on it.
                formStream.Seek(0, SeekOrigin.Begin);

                buffer = new byte[PostBufferLength];
                // The first event reports 0 bytes and the total; each later event reports the size
                // of that chunk, not a running total. Example: a 10000-byte body with the 4096
                // default gives events of 0, 4096, 4096 and 1808.
                OnHttpProgress(new HttpPostProgressEventArgs(0, (long)formStream.Length));

                i = 0;
                while ((i = formStream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    dataBytesWritten += i;
                    // Fire the event for the DeliveryRegulator
                    OnHttpProgress(new HttpPostProgressEventArgs(i, (long)formStream.Length));
                }

                return formStream.ToArray();
            }
            catch (Exception e)
            {
                // Rethrow something sane
                throw new ApplicationException(String.Format("Error trying to build form data: {0} {1}", e.Message, e.StackTrace));
            }
        }

        /// <summary>
        /// The response is returned still open; the caller must close it, which VerifyResponse
        /// does.
        /// </summary>
        protected HttpWebResponse PostForm(string strUrl)
        {
            String resource = null;
            HttpWebRequest request;
            Stream postOutputStream;
            HttpWebResponse response;

            try
            {
                // The URL is parsed only to reject a malformed one early with a clearer message;
                // the Uri object is not used afterwards.
                var uri = new Uri(strUrl);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(String.Format("Apparently your url was invalid! bad!: {0} {1}", ex.Message, ex.StackTrace));
            }

            try
            {
                request = (HttpWebRequest)WebRequest.Create(strUrl);
                request.Method = "POST";
            }
            catch
            {
                throw new ApplicationException(String.Format("Error trying to create the Http Web Request: POST to {0}", strUrl));
            }

            try
            {
                resource = UploadServiceName + ".DLL";

                // Example: with the default service name the header value is
                // urn:<HttpServices.Namespace>#DTUPLOADORDEREX.DLL.
                request.Headers.Add("SOAPAction", "urn:" + HttpServices.Namespace + "#" + resource);
                request.ContentType = "multipart/form-data; boundary=" + FormBoundary;

                // logging
                var log = new List<String>();

                log.Add("===========================");
                log.Add(String.Format("PostForm() - Url: {0}", strUrl));
                log.Add("===========================");
                log.Add(String.Format("PostForm() - Resource: {0}", resource));
                foreach (string header in request.Headers.AllKeys)
                {
                    log.Add(String.Format("PostForm() - Request Header \"{0}\": {1}", header, request.Headers[header]));
                }
                log.Add("===========================");

                // Each logged line is written to the job log at debug level before any body bytes
                // are sent.
                log.ForEach(i => this.DiReturn.WriteEntry(i, "debug"));

                // form data
                postOutputStream = request.GetRequestStream();
                // The body is built only after the request stream is open, so an error while
                // reading a file aborts a request that is already connected; any error in this
                // block is rewrapped with the URL.
                byte[] binary = this.BuildFormData();
                postOutputStream.Write(binary, 0, binary.Length);
                postOutputStream.Close();

                response = (HttpWebResponse)request.GetResponse();
                VerifyHttpResponse(response);
            }
            catch (Exception e)
            {
                // Rethrow
                throw new ApplicationException(String.Format("Error when trying to process the Http Web Request: POST to {0} :: {1} {2}", strUrl, e.Message, e.StackTrace));
            }

            return response;
        }

        /// <summary>
        /// Url must be set. Parameters and Files may both be empty, which gives a body holding only
        /// the closing boundary.
        /// </summary>
        protected virtual void DeliverViaHttp()
        {
            HttpWebResponse response;

            IEnterpriseLogger el = this.DiReturn.Logger;

            // verify post url
            if (string.IsNullOrWhiteSpace(Url))
            {
                throw new ApplicationException("HttpDelivery.DeliverViaHttp() called with null or invalid Url!");
            }

            response = PostForm(Url);

            VerifyResponse(response);
        }

        protected virtual void VerifyResponse(HttpWebResponse response)
        {
            XmlDocument xmlResponse;

            xmlResponse = new XmlDocument();
            // A null resolver stops the loader from fetching external DTDs or entities named in
            // the reply.
            xmlResponse.XmlResolver = null;
            try
            {
                xmlResponse.Load(response.GetResponseStream());

                // The response is closed here only when the reply loads as XML.
                response.Close();
            }
            catch (Exception e)
            {
                // Rethrow
                throw new ApplicationException(String.Format("Error trying to read the response as an XML document!: {0} {1} {2}", response.StatusCode, response.StatusDescription, response.GetResponseStream()));
            }

            // Any ACKNOWLEDGMENT element at any depth counts; its contents are not checked.
            if (xmlResponse.GetElementsByTagName("ACKNOWLEDGMENT").Count < 1)
            {
                throw new ApplicationException(String.Format("Failed to delivery: ACKNOWLEDGMENT tag was missing:\n\t{0}\n", xmlResponse.OuterXml));
            }
        }

        public override void Deliver()
        {
            // Logs the XMLRESPONSE file path when that key is present with a non-null value, and
            // otherwise the literal text SourceXML.
            this.DiReturn.WriteEntry(String.Format("Attempting to HTTP Post amount to {0}, file: {1}", Url, !Files.ContainsKey("XMLRESPONSE") || Files["XMLRESPONSE"] == null ? "SourceXML" : Files["XMLRESPONSE"]), "debug");
            DeliverViaHttp();
        }
    }
}
