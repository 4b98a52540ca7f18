using System;
using System.Net.Http;
using System.Threading.Tasks;

/** A reply: its text and the customParam the request was given. */
public class LoadParam
{
    public string text;
    public object customParam;
}

/** A request that failed, with its url. */
public class LoadRequest
{
    public string requestUrl;
}

/** GETs the game's server requests; it calls back before it returns. Requests use .NET's standard proxy setting. */
public class LoadManager
{
    private static LoadManager instance;
    private HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

    public static LoadManager getInstance()
    {
        if (instance == null) instance = new LoadManager();
        return instance;
    }

    public void LoadJson(string url, Action<LoadParam> onComplete, object customParam, Action<LoadRequest> onError, Action<float> onProgress, int tries)
    {
        for (int i = 0; i < tries; i++)
        {
            try
            {
                using (HttpResponseMessage response = client.GetAsync(url).GetAwaiter().GetResult())
                {
                    if (!response.IsSuccessStatusCode) continue;
                    LoadParam param = new LoadParam();
                    param.text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                    param.customParam = customParam;
                    if (onProgress != null) onProgress(1f);
                    onComplete(param);
                    return;
                }
            }
            catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException)
            {
            }
        }
        if (onError != null) onError(new LoadRequest { requestUrl = url });
    }
}
