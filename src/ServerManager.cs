using System;
using System.Collections;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Networking;

public class ServerManager : MonoBehaviour
{
    /// <summary>
    /// Posts fields and args as a form (with the build info when sendBuildInfo is set), waits at
    /// most timeout seconds and calls back with the reply read into T, status and httpError.
    /// </summary>
    public void PhpRequest<T>(string url, int timeout, Action<T, bool, bool> callBack, bool sendBuildInfo, string[] fields, string[] args, bool log)
    {
        var form = new WWWForm();
        for (int i = 0; i < fields.Length; i++)
            form.AddField(fields[i], args[i]);
        if (sendBuildInfo)
            form.AddField("bi", AmirzaBuildInfo.GetBuildInfo());
        StartCoroutine(Request(UnityWebRequest.Post(url, form), timeout, callBack, log));
    }

    IEnumerator Request<T>(UnityWebRequest www, int timeout, Action<T, bool, bool> callBack, bool log)
    {
        using (www)
        {
            www.timeout = timeout;
            yield return www.SendWebRequest();
            if (log)
                Debug.Log("Server reply: " + (www.error ?? www.downloadHandler.text));
            if (www.isNetworkError || www.isHttpError)
            {
                callBack(default(T), false, www.isHttpError);
                yield break;
            }
            T result;
            try
            {
                result = JsonConvert.DeserializeObject<T>(www.downloadHandler.text);
            }
            catch (JsonException e)
            {
                Debug.Log("Bad server reply: " + e.Message);
                callBack(default(T), false, false);
                yield break;
            }
            callBack(result, true, false);
        }
    }
}
