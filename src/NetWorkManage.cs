/*
 * Drives login and redeem-code exchange against a login server and a per-region game server, one
 * request at a time. NetWork builds a JSON body for a NetType, Base64-encodes it into the form
 * field p and starts the POST coroutine. parseJson handles each reply, and for most login steps it
 * calls NetWork for the next one, so a single QuickLogin call runs the chain QuickLogin, Clusters,
 * GameLogin, RewardLogin. The fields currentNetType and requestId describe only the latest
 * request, and every NetWork call overwrites them. Exchange joins this chain at the first step
 * whose data is missing, and POST sends the Exchange request after RewardLogin while isExchanging
 * is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Common;
using UnityEngine;
using DataCentral;
using LitJson;
using SimpleJson;

public class NetWorkManage : MonoBehaviour
{
    /// <summary>
    /// Label for exchange progress and results. Exchange sets it, and the exchange error and
    /// Exchange-reply paths write to it, so those paths rely on Exchange having run first.
    /// </summary>
    private UILabel infoLabel; //exchange

    /// <summary>
    /// Type of the most recent request; POST and parseJson read it to decide how to treat a reply.
    /// </summary>
    private NetType currentNetType;//record type

    /// <summary>
    /// Set by Exchange to at most 20 characters and sent as the code field of the Exchange request.
    /// </summary>
    private string exchangeCode = null;//record code

    /// <summary>
    /// Set by Exchange and cleared when a request fails or when the request after RewardLogin is
    /// started. POST uses it to append the failure text and to continue into the Exchange request.
    /// </summary>
    private bool isExchanging;//是否开始

    /// <summary>
    /// Base URL of the login server; the QuickLogin, AutoLogin, Clusters and Exchange requests go
    /// here.
    /// </summary>
    private string serverUrl = "http://battlenet-s1.example:11101";//默认服务器

    /// <summary>
    /// Endpoint paths indexed by (int)NetType, so the array order must match the enum; for example,
    /// Exchange is 4 and selects /exchange.
    /// </summary>
    private string[] urlArray = new string[]
    {
        "/quick_login",
        "/auto_login",
        "/login",
        "/reward_login",
        "/exchange",
        "/clusters"
    };

    /// <summary>
    /// Random id sent as rq with RewardLogin and Exchange; a reply is accepted only if its rs
    /// equals it. Each NetWork call resets it, so only the reply to the latest such request can
    /// match.
    /// </summary>
    private string requestId = string.Empty;

    [System.Runtime.InteropServices.DllImport("__Internal", EntryPoint = "GetOpenUdid")]
    private static extern void GetOpenUdid();

    /// <summary>
    /// Stores the device's unique identifier and reads the version name before any request is
    /// built.
    /// </summary>
    void Awake()
    {
        Visitor.Items.DeviceID = SystemInfo.deviceUniqueIdentifier;
        PublicStaticManage.getVersionName();
    }

    // Use this for initialization
    void Start()
    {

    }



    /// <summary>
    /// Starts the full login chain from its first step.
    /// </summary>
    public void QuikLogin()
    {
        NetWork(NetType.QuickLogin);
    }

    //兑换码
    public void Exchange(string code, UILabel label)
    {
        // The label is shown first, so both the empty-code message and later progress text are
        // visible.
        infoLabel = label;
        infoLabel.gameObject.SetActive(true);

        if (!string.IsNullOrEmpty(code))
        {
            // Longer codes are cut, so a 25-character code sends only its first 20 characters.
            if (code.Length > 20)
            {
                exchangeCode = code.Substring(0, 20);
            }
            else
            {
                exchangeCode = code;
            }

            infoLabel.text = Localization.instance.Get("lblInfoC0");

            // Starts at the first step that still lacks data. Without a UserToken the full login
            // runs from QuickLogin; with a token but no GameServerUrl it starts at Clusters; with
            // both, the code is sent at once. In the first two cases the chain reaches
            // RewardLogin, and POST then sends Exchange because this flag is set.
            isExchanging = true;
            if (string.IsNullOrEmpty(Visitor.itemManager.UserToken))
            {
                NetWork(NetType.QuickLogin);
            }
            else if (string.IsNullOrEmpty(Visitor.itemManager.GameServerUrl))
            {
                NetWork(NetType.Clusters);
            }
            else
            {
                NetWork(NetType.Exchange);
            }
        }
        else
        {
            infoLabel.text = Localization.instance.Get("lblInfoC1");
        }
    }

    /// <summary>
    /// Returns the device unique identifier and refreshes Visitor.Items.DeviceID on the way;
    /// initLogin sends this value as deviceMAC.
    /// </summary>
    public string GetMacAddress()
    {
        Visitor.Items.DeviceID = SystemInfo.deviceUniqueIdentifier;
        return Visitor.Items.DeviceID;
    }


    /// <summary>
    /// Builds and sends one request. The body is a JSON object whose fields depend on netType. It
    /// is serialized, Base64-encoded and posted as the single form field p to the base URL plus
    /// urlArray[(int)netType].
    /// </summary>
    public void NetWork(NetType netType)
    {
        currentNetType = netType;
        Dictionary<string, string> _nv = new Dictionary<string, string>();
        string url = string.Empty;
        string type = "p";
        // Cleared here and set again only for RewardLogin and Exchange, the two steps that must
        // match their reply.
        requestId = string.Empty;
        JsonObject nv = new JsonObject();
        switch (netType)
        {
            case NetType.QuickLogin:
                url = serverUrl;
                initLogin(nv);
                break;
            case NetType.AutoLogin:
                url = serverUrl;
                // AutoLogin and the game-server steps authenticate with the accessToken stored by
                // the QuickLogin reply.
                nv.Add("accessToken", Visitor.itemManager.AccessToken);
                break;
            case NetType.Clusters:
                url = serverUrl;
                initLogin(nv);
                break;
            case NetType.GameLogin:
                // GameLogin and RewardLogin go to the game server chosen by the Clusters reply, so
                // GameServerUrl must be set first.
                url = Visitor.itemManager.GameServerUrl;
                nv.Add("accessToken", Visitor.itemManager.AccessToken);
                break;
            case NetType.RewardLogin:
                url = Visitor.itemManager.GameServerUrl;
                nv.Add("accessToken", Visitor.itemManager.AccessToken);
                requestId = System.Guid.NewGuid().ToString();
                nv.Add("rq", requestId);
                break;
            case NetType.Exchange:
                // Exchange sends the full device description plus userToken, the stored code and a
                // fresh request id.
                url = serverUrl;
                initLogin(nv);
                nv.Add("userToken", Visitor.itemManager.UserToken);
                nv.Add("code", exchangeCode);
                requestId = System.Guid.NewGuid().ToString();
                nv.Add("rq", requestId);
                break;
        }

        // For Exchange, for example, the form p = Base64(JSON text) is posted to serverUrl +
        // /exchange.
        _nv.Add(type, Base64.EncodeBase64(nv.ToString()));
        QualityManager.CFDebug("POST:" + netType);
        StartCoroutine(POST(url + urlArray[(int)netType], _nv));

    }




    /// <summary>
    /// Adds the app and device fields shared by QuickLogin, Clusters and Exchange. The appKey
    /// depends on PublicStaticManage.is3Kingdoms, and fields with no data are sent as empty
    /// strings.
    /// </summary>
    private void initLogin(JsonObject nv)
    {
        if (PublicStaticManage.is3Kingdoms)
        {
            nv.Add("appKey", "com.example.doomdefender.cn");
        }
        else
        {
            nv.Add("appKey", "com.example.doomdefender");
        }
        nv.Add("appVersion", "1.0.0");
        nv.Add("appLanguage", "zh");
        nv.Add("appChannel", PublicStaticManage.sdkId.ToString());
        nv.Add("deviceType", "android");
        nv.Add("deviceId", SystemInfo.deviceUniqueIdentifier);
        nv.Add("deviceName", SystemInfo.deviceName);
        nv.Add("deviceIP", Network.player.ipAddress);
        // Colons become dashes before the value is sent.
        nv.Add("deviceMAC", GetMacAddress().Replace(":", "-"));
        nv.Add("deviceBrand", string.Empty);
        nv.Add("deviceModel", SystemInfo.deviceModel);
        nv.Add("deviceManufacturer", string.Empty);
        nv.Add("deviceCPUABI", string.Empty);
        // Sent as width*height, for example 1280*720.
        nv.Add("deviceResolution", Screen.width + "*" + Screen.height);
        nv.Add("deviceOSVersion", PublicStaticManage.appInitOSVersionName);
        nv.Add("deviceTimeZone", string.Empty);
        nv.Add("deviceSimId", string.Empty);
        nv.Add("deviceSimCountry", string.Empty);
        nv.Add("deviceSimOperator", string.Empty);
        nv.Add("deviceSimChannel", string.Empty);

    }

    /// <summary>
    /// Posts the form and waits for the reply, then hands a successful body to parseJson. On a
    /// transport error it only reports to the exchange label, and only when an exchange is pending.
    /// </summary>
    IEnumerator POST(string url, Dictionary<string, string> _nv)
    {
        QualityManager.CFDebug("url:" + url);
        WWWForm form = new WWWForm();
        foreach (KeyValuePair<string, string> post_arg in _nv)
        {
            form.AddField(post_arg.Key, post_arg.Value);
        }
        WWW www = new WWW(url, form);
        yield return www;

        // Captured before parseJson, because parseJson may start the next request and overwrite
        // currentNetType; the RewardLogin check below must see the type of the reply just handled.
        NetType netType = currentNetType;
        if (www.error != null)
        {
            if (isExchanging)
            {
                isExchanging = false;
                infoLabel.gameObject.SetActive(true);
                infoLabel.text = infoLabel.text + "\n" + Localization.instance.Get("lblInfoC2");
            }
        }
        else
        {
            QualityManager.CFDebug("request ok");
            parseJson(www.text);
        }

        // After a RewardLogin reply, a pending exchange clears its flag and sends the Exchange
        // request, so the code goes out only once the login chain has finished. If a transport
        // error already cleared the flag, nothing is sent.
        if (netType == NetType.RewardLogin)//第四步（已登陆） 
        {
            if (isExchanging)
            {
                isExchanging = false;
                NetWork(NetType.Exchange);
            }
        }

    }

    /// <summary>
    /// Expects a reply of the form {type, data} on success, where data is Base64-encoded JSON, and
    /// {type, msg} otherwise; it then acts according to currentNetType.
    /// </summary>
    private void parseJson(string data)
    {
        // Kept for the receipt check at the end, since the switch may start another request and
        // change currentNetType.
        NetType netType = currentNetType;
        JsonData obj = JsonMapper.ToObject(data);

        string type = (string)obj["type"];
        if (type.Equals("success"))
        {
            string da = (string)obj["data"];

            string json = Base64.DecodeBase64(da);
            QualityManager.CFDebug(currentNetType + " ————> data received");
            JsonData jsonData = JsonMapper.ToObject(json);

            switch (currentNetType)
            {
                case NetType.QuickLogin:
                    // Stores both tokens and continues with Clusters.
                    Visitor.itemManager.AccessToken = (string)jsonData["accessToken"];
                    Visitor.itemManager.UserToken = (string)jsonData["userToken"];
                    NetWork(NetType.Clusters);
                    break;
                case NetType.AutoLogin:

                    break;
                case NetType.Clusters:
                    QualityManager.CFDebug("===================" + jsonData.IsArray);
                    if (jsonData.IsArray)
                    {
                        QualityManager.CFDebug("===================");
                        foreach (JsonData item in jsonData)
                        {
                            string title = (string)item["title"];
                            QualityManager.CFDebug(" -----> title = " + title);
                            if (title.Equals(PublicStaticManage.is3Kingdoms ? "cn" : "tw"))
                            {
                                string url = (string)item["server"];
                                QualityManager.CFDebug(" -----> server = " + url);
                                int port = (int)item["port"];
                                QualityManager.CFDebug(" -----> port = " + port);
                                // Exchange is treated as disabled when the cluster entry lacks the
                                // flag.
                                if (item.ContainsKey("enableExchange"))
                                {
                                    QualityManager.enableExchange = (bool)item["enableExchange"];
                                }
                                else
                                {
                                    QualityManager.enableExchange = false;
                                }
                                Visitor.itemManager.GameServerUrl = "http://" + url + ":" + port;
                                NetWork(NetType.GameLogin);
                                break;
                            }
                        }
                    }
                    break;
                case NetType.GameLogin:
                    // firstCharged is optional; without it, FirstRecharge keeps its previous
                    // value.
                    if (jsonData.ContainsKey("firstCharged"))
                    {
                        Visitor.itemManager.FirstRecharge = (bool)jsonData["firstCharged"];
                    }
                    NetWork(NetType.RewardLogin);
                    break;
                case NetType.RewardLogin:  //  兑换领取
                    // Acts only when rs echoes the id sent with this request. It then either marks
                    // the user as logged in or, when isFormBillBoard is set, opens the login panel
                    // under the GUI root.
                    string rq1 = (string)jsonData["rs"];
                    if (rq1.Equals(requestId))
                    {
                        requestId = string.Empty;
                        if (!PublicStaticManage.isFormBillBoard)
                        {
                            PublicStaticManage.isLoggedIn = true;
                        }
                        else
                        {
                            GameObject go = NGUITools.AddChild(HierarchyManager.Instance.GUIroot, Resources.Load("Frame/Panel-Login") as GameObject);
                            go.SetActive(true);

                        }
                    }
                    break;
                case NetType.Exchange:
                    // As with RewardLogin, the reply is used only if rs matches the id sent with
                    // the Exchange request.
                    string rq2 = (string)jsonData["rs"];
                    if (rq2.Equals(requestId))
                    {
                        requestId = string.Empty;
                        infoLabel.gameObject.SetActive(true);

                        string exchangeDetails = (string)jsonData["exchangeDetails"];
                        // exchangeDetails is reduced to a flat comma list and read in groups of
                        // three: item id, count and an ignored third value. For example,
                        // [[5,100,""],[10,1,""]] becomes 5,100,,10,1, which splits into six parts
                        // and so two groups. The integer division drops a trailing partial group.
                        string _ed = exchangeDetails.Replace("[", string.Empty).Replace("]", string.Empty).Replace("\"\"", string.Empty).Replace("\"", string.Empty);
                        string[] _ed1 = _ed.Split(',');

                        string msg = Localization.instance.Get("lblInfoC3");
                        for (int i = 0; i < _ed1.Length / 3; i++)
                        {
                            msg += "\n";
                            int itemId = int.Parse(_ed1[i * 3]);
                            int count = int.Parse(_ed1[i * 3 + 1]);

                            // Ids 10, 11 and 12 are special. 10 unlocks the level; 11 and 12
                            // unlock the heroes at index 1 and 2 through Unlock with cash payment;
                            // each of the three also clears isUserExchangeCode.
                            if (itemId == 10)   //解锁
                            {
                                msg += "关卡解锁成功!";
                                Visitor.itemManager.IsUnlockLevel = true;
                                PublicStaticManage.isUserExchangeCode = false;

                            }
                            else if (itemId == 11)
                            {
                                msg += "拉蒂尼奥";
                                if (Visitor.Items.Heroes[1].IsLocked)
                                {
                                    Visitor.Items.Heroes[1].Unlock(DataCentral.PaymentMethod.ByCash, (JsonObject result) =>
                                    {
                                        if (result.ContainsKey("success"))
                                        {
                                            msg += "解锁成功!";
                                        }
                                        else
                                        {
                                            msg += "解锁失败!";
                                        }
                                    });
                                }
                                else
                                {
                                    msg += "已解锁!";
                                }


                                PublicStaticManage.isUserExchangeCode = false;

                            }
                            else if (itemId == 12)
                            {
                                msg += "奥利维亚.波莉";
                                if (Visitor.Items.Heroes[2].IsLocked)
                                {
                                    Visitor.Items.Heroes[2].Unlock(DataCentral.PaymentMethod.ByCash, (JsonObject result) =>
                                    {
                                        if (result.ContainsKey("success"))
                                        {
                                            msg += "解锁成功!";
                                        }
                                        else
                                        {
                                            msg += "解锁失败!";
                                        }
                                    });
                                }
                                else
                                {
                                    msg += "已解锁!";
                                }

                                PublicStaticManage.isUserExchangeCode = false;
                            }
                            else
                            {
                                // Any other id is treated as an ItemType. ExchangeCode may change
                                // count through ref, and the shown count is the value after the
                                // call. On ItemExchangeIsMax, the fixed message MSGS[28] is
                                // appended in white using NGUI color markup.
                                msg += DataCentral.LocalData.Items[itemId].Name;
                                EventResultID rt = Visitor.Items.ExchangeCode((ItemType)itemId, ref count);
                                msg = msg + " +" + count;
                                if (rt == EventResultID.ItemExchangeIsMax)
                                {
                                    msg = msg + "([FFFFFF]" + DataCentral.EventResult.MSGS[28] + "[-])";
                                }
                            }

                        }
                        // Pay data is saved once after all groups are applied, and then the whole
                        // summary replaces the label text.
                        PublicStaticManage.savePayData();
                        infoLabel.text = msg;

                    }

                    break;
                default:
                    break;
            }

        }
        else
        {
            // On failure, only Exchange reports to the user. The EXCHANGECODEKEY_MISSING message
            // maps to lblInfoC4 and anything else to lblInfoC5, each appended to the existing
            // label text.
            string msg = (string)obj["msg"];
            switch (currentNetType)
            {
                case NetType.QuickLogin:

                    break;
                case NetType.AutoLogin:

                    break;
                case NetType.GameLogin:

                    break;
                case NetType.RewardLogin:

                    break;
                case NetType.Exchange:
                    infoLabel.gameObject.SetActive(true);
                    if (msg.Equals("EXCHANGECODEKEY_MISSING") || msg.Equals("EXCHANGECODEKEY_MISSING"))
                    {
                        infoLabel.text = infoLabel.text + "\n" + Localization.instance.Get("lblInfoC4");
                    }
                    else
                    {
                        infoLabel.text = infoLabel.text + "\n" + Localization.instance.Get("lblInfoC5");
                    }
                    break;
            }

        }

        // After any RewardLogin reply that reached parseJson, a stored purchase receipt is passed
        // to the Iap component's Check, provided an object named Iap exists.
        if (netType == NetType.RewardLogin)
        {
            if (!string.IsNullOrEmpty(Visitor.itemManager.Receipt))
            {
                GameObject _iap = GameObject.Find("Iap");
                if (_iap != null)
                {
                    _iap.GetComponent<Iap>().Check(Visitor.itemManager.Receipt);
                }
            }
        }

    }

}

// The order follows urlArray: /quick_login, /auto_login, /login, /reward_login, /exchange, /clusters.
public enum NetType
{
    QuickLogin,
    AutoLogin,
    GameLogin,
    RewardLogin,
    Exchange,
    Clusters
}
