// Replacement for the HttpsUtility S# library's client: only the members that the module calls.
// Real HTTPS through the framework's HttpClient, synchronous: the response callback has run when
// a Send call returns. The device's self-signed certificate is accepted.
using System;
using System.IO;
using System.Net.Http;
using Crestron.SimplSharp;

namespace HttpsUtility.Symbols
{
    public delegate void SimplHttpsClientResponseDelegate(ushort status, SimplSharpString responseUrl, SimplSharpString content, int length);

    public class SimplHttpsClient
    {
        static readonly HttpClient client = new HttpClient(new SocketsHttpHandler
        {
            SslOptions = { RemoteCertificateValidationCallback = (sender, certificate, chain, errors) => true }
        }) { Timeout = TimeSpan.FromSeconds(10) };

        public SimplHttpsClientResponseDelegate SimplHttpsClientResponse { get; set; }

        public ushort SendGet(string url, string headers) => Send(HttpMethod.Get, url, headers, null);

        public ushort SendPost(string url, string headers, string content) => Send(HttpMethod.Post, url, headers, content);

        /// <summary>Headers are "Name: value", separated by "|". Returns the status, or 0 with no callback when the request fails.</summary>
        ushort Send(HttpMethod method, string url, string headers, string content)
        {
            url = url.Trim();
            ushort status;
            string body;
            try
            {
                var request = new HttpRequestMessage(method, url);
                foreach (string header in (headers ?? "").Split('|', StringSplitOptions.RemoveEmptyEntries))
                {
                    int colon = header.IndexOf(':');
                    if (colon > 0) request.Headers.TryAddWithoutValidation(header.Substring(0, colon).Trim(), header.Substring(colon + 1).Trim());
                }
                if (content != null) request.Content = new StringContent(content);
                using HttpResponseMessage response = client.Send(request);
                status = (ushort)response.StatusCode;
                body = new StreamReader(response.Content.ReadAsStream()).ReadToEnd();
            }
            catch (Exception e)
            {
                Console.WriteLine("HTTPS request failed: " + url + ": " + e.Message);
                return 0;
            }
            SimplHttpsClientResponse?.Invoke(status, url, body, body.Length);
            return status;
        }
    }
}
