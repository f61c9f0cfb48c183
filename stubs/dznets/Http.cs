// Stand-in for the dznets HTTP transfer component (not served): GET to a file or a string and POST of a byte buffer, done with System.Net.HttpWebRequest, reporting progress per block.
using System;
using System.IO;
using System.Net;
using System.Text;

namespace dznets
{
    public class Http
    {
        /// <summary>Called after each block with (bytes so far, total bytes or -1, finished).</summary>
        public Action<long, long, bool> Progress;
        public Func<bool> Cancelled;
        public int Timeout = 100000;
        public int BufferSize = 1024;
        public IWebProxy Proxy;
        public WebHeaderCollection ResponseHeaders { get; private set; }
        public DateTime LastModified { get; private set; }

        private HttpWebRequest Create(string url, string method)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = method;
            request.Timeout = Timeout;
            request.ReadWriteTimeout = Timeout;
            if (Proxy != null)
                request.Proxy = Proxy;
            return request;
        }

        private void Copy(Stream from, Stream to, long total)
        {
            var block = new byte[BufferSize];
            long done = 0;
            int read;
            while ((read = from.Read(block, 0, block.Length)) > 0)
            {
                if (Cancelled != null && Cancelled())
                    throw new OperationCanceledException("Transfer cancelled.");
                to.Write(block, 0, read);
                done += read;
                Progress?.Invoke(done, total, false);
            }
            Progress?.Invoke(done, total, true);
        }

        private void Keep(HttpWebResponse response)
        {
            ResponseHeaders = response.Headers;
            LastModified = response.LastModified;
        }

        /// <summary>GETs url into the stream; throws WebException on an HTTP error.</summary>
        public void Get(string url, Stream output)
        {
            using (var response = (HttpWebResponse)Create(url, "GET").GetResponse())
            using (var body = response.GetResponseStream())
            {
                Keep(response);
                Copy(body, output, response.ContentLength);
            }
        }

        public string GetString(string url)
        {
            using (var buffer = new MemoryStream())
            {
                Get(url, buffer);
                return Encoding.UTF8.GetString(buffer.ToArray());
            }
        }

        public WebHeaderCollection Head(string url)
        {
            using (var response = (HttpWebResponse)Create(url, "HEAD").GetResponse())
            {
                Keep(response);
                return response.Headers;
            }
        }

        /// <summary>POSTs data to url and returns the server's answer as text.</summary>
        public string Post(string url, byte[] data, string contentType)
        {
            var request = Create(url, "POST");
            request.ContentType = contentType;
            request.ContentLength = data.Length;
            using (var body = request.GetRequestStream())
                Copy(new MemoryStream(data), body, data.Length);
            using (var response = (HttpWebResponse)request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                Keep(response);
                return reader.ReadToEnd();
            }
        }
    }
}
