// Stand-in for the Unity engine: WWW, a real HTTP GET through .NET's HttpClient, which honours the
// standard http_proxy setting.
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW
    {
        readonly Task<(string text, string error)> request;

        /// <summary>Starts the request; a coroutine that yields this object resumes once it is finished.</summary>
        public WWW(string url)
        {
            request = Get(url);
        }

        public string text
        {
            get { return request.Result.text; }
        }

        /// <summary>Null on success, else the message.</summary>
        public string error
        {
            get { return request.Result.error; }
        }

        /// <summary>Form encoding, with a space as '+'.</summary>
        public static string EscapeURL(string s)
        {
            return WebUtility.UrlEncode(s);
        }

        internal void Wait()
        {
            request.Wait();
        }

        static async Task<(string, string)> Get(string url)
        {
            try
            {
                using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) })
                using (HttpResponseMessage response = await client.GetAsync(url))
                {
                    string body = await response.Content.ReadAsStringAsync();
                    return response.IsSuccessStatusCode ? (body, null) : (body, (int)response.StatusCode + " " + response.ReasonPhrase);
                }
            }
            catch (Exception e)
            {
                return ("", e.Message);
            }
        }
    }
}
