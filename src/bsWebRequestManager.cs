/*
 * Queues HTTP requests made with Unity's WWW class and polls them in Update, handing each
 * finished, failed or timed-out request to its callback at most once and then dropping it.
 * bsWebRequest pairs a WWW with its start time and callback, and bsWebRequestManager is a lazily
 * created single instance that holds three lists. The WWWForm and URL-only overloads of
 * SendRequest stage requests in addList, which Update merges into requestList before polling.
 * Entries to remove are gathered in deleteList and removed after the loop. The action/data
 * overload first DES-encrypts the data into a Base64 form field.
 */
using UnityEngine;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Collections.Generic;

public class bsWebRequest
{
    /// <summary>
    /// Time.time when the WWW was created; Update adds timeOut to it to decide expiry.
    /// </summary>
    public float stratTime;

    public WWW www;

    public bsRequestCallback requestCallback;

    public bsWebRequest(float stratTime, WWW www, bsRequestCallback requestCallback)
    {
        this.stratTime = stratTime;
        this.www = www;
        this.requestCallback = requestCallback;
    }
}

public class bsWebRequestManager
{
    /// <summary>
    /// Set to zero by clear, by clearHttpError500 and when Update reports an expired HTTP error.
    /// </summary>
    public int httpError500;

    /// <summary>
    /// Seconds a request may stay pending or failed before it is reported. For example, a request
    /// started at 10.0 expires on the first Update where Time.time exceeds 18.0.
    /// </summary>
    public float timeOut = 8f;

    private static bsWebRequestManager instance;

    private float now;

    // 用于加密的密钥，必须是八位
    private static readonly string strKey = "CHANGEME";

    private List<bsWebRequest> requestList = new List<bsWebRequest>();

    /// <summary>
    /// Staging list for the WWWForm and URL-only overloads. A callback that sends a new request
    /// adds to this list, not to the list being iterated, and Update merges it at its next call.
    /// </summary>
    private List<bsWebRequest> addList = new List<bsWebRequest>();

    public void clearHttpError500()
    {
        httpError500 = 0;
    }

    private List<bsWebRequest> deleteList = new List<bsWebRequest>();

    /// <summary>
    /// The instance is created on the first call, and clear starts it with empty lists and a zero
    /// counter.
    /// </summary>
    public static bsWebRequestManager GetInstance()
    {
        if (instance == null)
        {
            instance = new bsWebRequestManager();
            instance.clear(); // 初始化操作
        }
        return instance;
    }

    public void clear()
    {

        clearHttpError500(); // 初始化HttpError计数器
        requestList.Clear();

        addList.Clear();

        deleteList.Clear();
    }

    /// <summary>
    /// Requests advance and timeouts are checked only when this runs, so it must be called
    /// regularly, for example once per frame.
    /// </summary>
    public void Update()
    {
        now = Time.time;

        deleteList.Clear();

        requestList.AddRange(addList);

        addList.Clear();

        for (int i = 0; i < requestList.Count; i++)
        {
            bsWebRequest webRequest = requestList[i];
            if (webRequest.www.isDone)
            {
                if (webRequest.requestCallback != null)
                {
                    // A failed WWW stays in the list and is not reported until the timeout passes,
                    // so even an immediate failure reaches its callback timeOut seconds after the
                    // start.
                    if (webRequest.www.error != null)
                    {
                        if (now > webRequest.stratTime + timeOut)
                        {
                            Debuger.Log(webRequest.www.error);
                            httpError500 = 0;//请求异常的情况下，计数器归0

                            webRequest.requestCallback(string.Empty, net_msg_id_define.NM_HTTP_ERROR, webRequest.www.error);
                            deleteList.Add(webRequest);
                        }
                    }
                    else
                    {
                        // A response with no error but an empty body is still reported as
                        // NM_HTTP_ERROR.
                        if (webRequest.www.bytes.Length > 0)
                        {
                            string result = webRequest.www.text;
                            webRequest.requestCallback(result, net_msg_id_define.NM_OK, string.Empty);
                        }
                        else
                        {
                            webRequest.requestCallback(webRequest.www.text, net_msg_id_define.NM_HTTP_ERROR, "no enough texts");
                        }
                        deleteList.Add(webRequest);

                    }
                }
                else
                {
                    // A finished request with no callback is dropped without any report.
                    deleteList.Add(webRequest);
                }
            }
            else if (now > webRequest.stratTime + timeOut)
            {
                if (webRequest.requestCallback != null)
                {
                    webRequest.requestCallback(string.Empty,net_msg_id_define.NM_TIMEOUT,"www time out");
                }

                deleteList.Add(webRequest);
            }
        }

        // Removal is deferred to this point so the indices in the loop above stay valid.
        for (int i = 0; i < deleteList.Count; i++)
        {
            bsWebRequest webRequest = deleteList[i];
            requestList.Remove(webRequest);
        }

        deleteList.Clear();
    }

    /// <summary>
    /// Posts action and the encrypted data as form fields. A null url or data returns without
    /// calling the callback. Unlike the other overloads, this one adds straight to requestList.
    /// </summary>
    public void SendRequest(string url, string action, string data, bsRequestCallback requestCallback)
    {
        if (url == null || data == null)
        {
            return;
        }

        string encryptData = Encrypt3DES(data);

        // Encrypt3DES returns an empty string when it throws, and then the request is dropped
        // without calling its callback.
        if (encryptData != string.Empty)
        {
            WWWForm form = new WWWForm();
            form.AddField("action", action);
            form.AddField("data", encryptData);

            WWW www = new WWW(url, form);
            bsWebRequest webRequest = new bsWebRequest(Time.time, www, requestCallback);

            requestList.Add(webRequest);
        }
    }

    public void SendRequest(string url, WWWForm data, bsRequestCallback requestCallback)
    {
        if (url == null)
        {
            return;
        }

        WWW www = new WWW(url, data);
        bsWebRequest webRequest = new bsWebRequest(Time.time, www, requestCallback);

        addList.Add(webRequest);
    }

    public void SendRequest(string url, bsRequestCallback requestCallback)
    {
        if (url == null)
        {
            return;
        }

        WWW www = new WWW(url);
        bsWebRequest webRequest = new bsWebRequest(Time.time, www, requestCallback);

        addList.Add(webRequest);
    }

    /// <summary>
    /// Clears only requestList, so requests staged in addList are still polled on the next Update.
    /// </summary>
    public void Dispose()
    {
        requestList.Clear();
    }

    /// <summary>
    /// Uses single DES in ECB mode with PKCS7 padding, keyed by the UTF-8 bytes of strKey, which
    /// must come to eight bytes. The result is Base64, and any exception gives an empty string.
    /// </summary>
    private string Encrypt3DES(string strString)
    {
        try
        {
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            des.Key = System.Text.Encoding.UTF8.GetBytes(strKey);
            des.Mode = CipherMode.ECB;
            des.Padding = PaddingMode.PKCS7;

            ICryptoTransform desEncrypt = des.CreateEncryptor();
            byte[] Buffer = System.Text.Encoding.UTF8.GetBytes(strString);

            Buffer = desEncrypt.TransformFinalBlock(Buffer, 0, Buffer.Length);
            return System.Convert.ToBase64String(Buffer);
        }

        catch
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Reverses Encrypt3DES and strips NUL characters from the decoded text. Bad Base64 or bad
    /// padding gives an empty string.
    /// </summary>
    private string Decrypt3DES(string strString)
    {
        try
        {
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            des.Key = System.Text.Encoding.UTF8.GetBytes(strKey);
            des.Mode = CipherMode.ECB;
            des.Padding = PaddingMode.PKCS7;

            ICryptoTransform desDecrypt = des.CreateDecryptor();
            byte[] Buffer = System.Convert.FromBase64String(strString);

            Buffer = desDecrypt.TransformFinalBlock(Buffer, 0, Buffer.Length);

            return System.Text.Encoding.UTF8.GetString(Buffer).Replace("\0", string.Empty);
        }

        catch
        {
            return string.Empty;
        }
    }
}
