// Stand-in for UnityEngine.WWW (the legacy web request): a real HTTP GET with the framework's
// HttpClient, started by the constructor; a coroutine that yields it waits until it is done.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction
    {
        private static readonly HttpClient client = new HttpClient();
        private readonly Task<(string text, string error)> request;

        public WWW(string url)
        {
            request = Get(url);
        }

        private static async Task<(string, string)> Get(string url)
        {
            try
            {
                using (HttpResponseMessage response = await client.GetAsync(url).ConfigureAwait(false))
                {
                    string body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    string error = response.IsSuccessStatusCode ? null : (int)response.StatusCode + " " + response.ReasonPhrase;
                    return (body, error);
                }
            }
            catch (Exception e)
            {
                return (string.Empty, e.Message);
            }
        }

        public bool isDone
        {
            get { return request.IsCompleted; }
        }

        public override bool keepWaiting
        {
            get { return !request.IsCompleted; }
        }

        // Until the request is done, the text is empty and there is no error, as in Unity.
        public string text
        {
            get { return request.IsCompleted ? request.Result.text : string.Empty; }
        }

        public string error
        {
            get { return request.IsCompleted ? request.Result.error : null; }
        }
    }
}
