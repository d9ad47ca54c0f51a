// Stand-in for Unity's web requests (WWWForm, UnityEngine.Networking.UnityWebRequest): real HTTP
// through HttpClient; a coroutine that yields the request waits until it is done.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public string text;
    }

    public class UnityWebRequest : IDisposable
    {
        static readonly HttpClient Client = new HttpClient();
        readonly string url;
        readonly HttpContent content;
        Task sending;
        public int timeout;
        public bool isNetworkError, isHttpError;
        public string error;
        public DownloadHandler downloadHandler = new DownloadHandler();

        UnityWebRequest(string url, HttpContent content) { this.url = url; this.content = content; }

        public static UnityWebRequest Post(string url, WWWForm form) { return new UnityWebRequest(url, new FormUrlEncodedContent(form.fields)); }

        public AsyncOperation SendWebRequest()
        {
            sending = Send();
            return new AsyncOperation { done = () => sending.IsCompleted };
        }

        async Task Send()
        {
            using (var cancel = new CancellationTokenSource(TimeSpan.FromSeconds(timeout > 0 ? timeout : 100)))
            {
                try
                {
                    var response = await Client.PostAsync(url, content, cancel.Token);
                    downloadHandler.text = await response.Content.ReadAsStringAsync(cancel.Token);
                    isHttpError = !response.IsSuccessStatusCode;
                    if (isHttpError) error = "HTTP/1.1 " + (int)response.StatusCode;
                }
                catch (Exception e) when (e is HttpRequestException || e is OperationCanceledException)
                {
                    isNetworkError = true;
                    error = e.Message;
                }
            }
        }

        public void Dispose() { content.Dispose(); }
    }
}
