/*
 * Connects a Unity UI to the Facebook SDK so a player can initialise, log in, list friends, invite
 * friends, and send or ask for three in-game currencies (coins, pechanium and energy) through app
 * requests. At startup the code either logs in directly or initialises first and logs in from the
 * init callback. Every send or ask path fills the one shared FBData and FBRequest objects and
 * serialises the FBData to JSON in the data field before calling sendRequestToFacebook, so the
 * building step must come before the send. Fetched incoming requests are parsed into myRequests
 * and shown as cloned prefab rows. Accepting a row credits the local totals, may gift half back to
 * the sender, deletes the request on Facebook and redraws the list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Facebook.Unity;
using UnityEngine.UI;
using System;

public class PGSFacebook : MonoBehaviour
{
    public Button initButton;
    public Button loginButton;
    public Button inviteButton;
    public Button sendCoinButton;
    public Button sendPechaButton;
    public Button sendEnergyButton;
    public Button askCoinButton;
    public Button askPechaButton;
    public Button askEnergyButton;
    public Button getFriendListButton;
    public Button grabRequestButton;

    public Button deleteButton;

    public Text statusText;


    /// <summary>
    /// Ids of the incoming requests seen by ProcessRequest, kept without duplicates and never
    /// cleared on a refetch. It can therefore still hold ids that myRequests no longer lists, and
    /// DeleteLastRequest takes ids from its front.
    /// </summary>
    List<string> requestIds;

    string action_type;
    string objectId;
    string message = null;
    IEnumerable<string> to = null;
    IEnumerable<object> filters = null;
    IEnumerable<string> excludeIds = null;
    int? maxRecipients = null;
    /// <summary>
    /// JSON of the shared fbData that sendRequestToFacebook attaches. Each make...Request method
    /// and the accept handler overwrite it just before sending.
    /// </summary>
    string data = null;
    string title = null;
    FacebookDelegate<IAppRequestResult> callback;
    /// <summary>
    /// One request object reused by every outgoing request. A field that one builder sets, such as
    /// Filters or To, stays set for the next builder unless that builder overwrites it.
    /// </summary>
    FBRequest request;
    /// <summary>
    /// Shared payload reused by outgoing requests. ProcessRequest creates its own local FBData for
    /// each incoming request and does not touch this one.
    /// </summary>
    FBData fbData;
    /// <summary>
    /// Incoming requests from the last fetch. Panel rows and their button handlers refer to entries
    /// by index, so the order must match what showMyRequests last drew.
    /// </summary>
    List<FBRequest> myRequests;
    public GameObject reqPanel;
    /// <summary>
    /// Template row, kept inactive except while showMyRequests clones it, so that the clones start
    /// active.
    /// </summary>
    public GameObject reqPrefab;
    List<MyRequest> reqList;
    public Text coin, pecha, energy;
    /// <summary>
    /// Local balances, each starting at 20. Only the accept handler changes them, and updateUI
    /// displays them.
    /// </summary>
    int totalCoin = 20, totalPecha = 20, totalEnergy = 20;
    
    void Awake()
    {
        // Each button is wired once here, and each lambda only forwards to the matching method.
        initButton.onClick.AddListener(() => { InitializeFacebook(); });
        loginButton.onClick.AddListener(() => { Login(); });
        getFriendListButton.onClick.AddListener(() => { requestFriendListFromFacebook(); });
        inviteButton.onClick.AddListener(() => { InviteFriends(); });
        sendCoinButton.onClick.AddListener(() => { SendCoin(); });
        sendPechaButton.onClick.AddListener(() => { SendPechanium(); });
        sendEnergyButton.onClick.AddListener(() => { SendEnergy(); });
        askCoinButton.onClick.AddListener(() => { AskForCoin(); });
        askPechaButton.onClick.AddListener(() => { AskForPechanium(); });
        askEnergyButton.onClick.AddListener(() => { AskForEnergy(); });
        grabRequestButton.onClick.AddListener(() => { GrabRequest(); });
        deleteButton.onClick.AddListener(() => { DeleteLastRequest(); });
        // These objects must exist before any button can fire, because every send and fetch path
        // writes into them.
        request = new FBRequest();
        fbData = new FBData();
        requestIds = new List<string>();
        myRequests = new List<FBRequest>();
        reqList = new List<MyRequest>();
        reqPrefab.gameObject.SetActive(false);
    }

    void Start()
    {
        // When the SDK is already up, InitializeFacebook would do nothing, so Login is called
        // directly. Otherwise InitCallBack logs in after init finishes.
        if (FB.IsInitialized)
            Login();
        else
            InitializeFacebook();

    }
    void updateUI()
    {
        coin.text = ((int)(totalCoin)).ToString();
        pecha.text = ((int)(totalPecha)).ToString();
        energy.text = ((int)(totalEnergy)).ToString();
        // updateUI also rebuilds the request rows, so calling it after a list change refreshes
        // both the balances and the panel.
        showMyRequests();
    }
    void InitializeFacebook()
    {
        // The guard keeps FB.Init from running twice, for example when the init button is pressed
        // after Start has already begun initialisation.
        if (!FB.IsInitialized)
            FB.Init(InitCallBack);
    }

    public List<IProfile> GetFBFriends()
    {
        return null;
    }

    public List<IProfile> GetCoPlayers()
    {
        return null;
    }

    void Login()
    {
        // The user_friends permission is what lets the /me/friends call return friends.
        var permission = new List<string>() { "public_profile", "email", "user_friends" };
        FB.LogInWithReadPermissions(permission, AuthCallback);
    }

    void requestFriendListFromFacebook()
    {
        // Asks for at most 100 friends with only id, gender and first name. APICallback reads only
        // the data list of this one response.
        var query  = "/me/friends?fields=id,gender,first_name&limit=100";
        FB.API(query, HttpMethod.GET, APICallback );
    }
    private void APICallback(IResult result)
    {
        Debug.Log("GetFriendsCallback");

        // On error the status text keeps its previous value, and only the log shows the problem.
        if (result.Error != null)
        {
            Debug.LogError(result.Error);
            //something went wrong
            return;
        }

        Debug.Log(result.RawResult);
        string printString = string.Empty;
        object data;


        // If the response has no data list, printString stays empty and the status line is
        // cleared.
        if (result.ResultDictionary.TryGetValue("data", out data))
        {
            List<object> output = (List<object>)data;

            int length = output.Count;
            Debug.Log("Found friends on FB, _friendCount ... " + length);

            List<string> TotalFBFriendList = new List<string>();
            for (int index = 0; index < length; index++)
            {
                // Each entry is cast to a dictionary, and a missing key comes back as an empty
                // string from getDataValueForKey.
                string user_id = getDataValueForKey((Dictionary<string, object>)output[index], "id");
                string first_name = getDataValueForKey((Dictionary<string, object>)output[index], "first_name");
                Debug.Log(index + "/" + length + " " + user_id + " " + first_name);
                // Entries are appended with no separator, so the status shows them run together,
                // for example "0/2 id1 A1/2 id2 B".
                printString += index + "/" + length + " " + user_id + " " + first_name;

                TotalFBFriendList.Add(user_id);
            }
        }
        statusText.text = printString;


    }

    /// <summary>
    /// Returns the value for key cast to string, or an empty string when the key is absent. A
    /// non-string value would make the cast throw.
    /// </summary>
    private string getDataValueForKey(Dictionary<string, object> dict, string key)
    {
        object outData;
        if (dict.TryGetValue(key, out outData))
            return (string)outData;
        return string.Empty;
    }

   /// <summary>
   /// Static, so the cached list is shared by every PGSFacebook instance.
   /// </summary>
   static List<object> friends;
   void CacheFriends(List<object> newFriends)
    {
        friends = newFriends;
        printFriendsId();
    }

    /// <summary>
    /// Treats each cached item as an object array of id strings, flattens every inner string into
    /// one list, and joins the list with " , ", which leaves a trailing separator.
    /// </summary>
    void printFriendsId()
    {
        string friendString = string.Empty;
        List<string> friends_id = new List<string>();
        foreach (var item in friends)
        {
            object[] inner = (object[])item;
            foreach (var i in inner)
            {

                friends_id.Add((string)i);
            }
        }
        for (int i = 0; i < friends_id.Count; i++)
        {

            friendString += friends_id[i] + " , ";
        }
        statusText.text = friendString;
    }

    void InviteFriends()
    {
        // An invite carries an action that is neither TURN nor ASKFOR and has no currency, so
        // showMyRequests builds an empty notification text for it.
        fbData.Action_type = OGActionType.SEND.ToString();
        fbData.Currency = null;
        fbData.CurrencyValue = null;

        // Clearing To, Filters and MaxRecipients undoes whatever an earlier gift or ask left on
        // the shared request.
        request.To = null;
        request.Filters = null;
        request.MaxRecipients = null;
        request.Message = "Come and Play cricker career";
        request.Title = "Select to send invite";
        request.Data = fbData;


        // This method uses a local data string, so the data field read by sendRequestToFacebook is
        // left unchanged. The callback shows this JSON rather than the request result.
        string data = JsonUtility.ToJson(request.Data);
        statusText.text = data;
        FB.AppRequest(
                    request.Message,
                    request.To,
                    request.Filters,
                    request.ExcludeIds,
                    request.MaxRecipients,
                    data,
                    request.Title,
                   result =>
                   {
                       statusText.text = data;
                   });

    }

    void inviteRequestCallback(IAppRequestResult result)
    {
        statusText.text = result.RawResult;
    }



    void SendCoin()
    {
        // Each Send or Ask method must build before sending. sendRequestToFacebook reads only
        // request and the data field, so calling it alone resends whatever was built last.
        makeCoinRequest();
        sendRequestToFacebook();
    }
    void SendPechanium()
    {
        makePechaniumRequest();
        sendRequestToFacebook();
    }
    void SendEnergy()
    {
        makeEnergyRequest();
        sendRequestToFacebook();
    }
    void AskForCoin()
    {
        makeAskForCoinRequest();
        sendRequestToFacebook();
    }
    void AskForPechanium()
    {
        makeAskForPechaniumRequest();
        sendRequestToFacebook();
    }
    void AskForEnergy()
    {
        makeAskForEnergyRequest();
        sendRequestToFacebook();
    }

    void makeCoinRequest()
    {
        // Amounts differ per action. Sending gives 20 coins, 2 pechanium or 7 energy, and asking
        // requests 20 coins, 3 pechanium or 5 energy.
        int gift = 20;
        // TURN marks a gift, and the receiver's accept handler adds CurrencyValue straight to the
        // matching total.
        fbData.Action_type = OGActionType.TURN.ToString();
        fbData.Currency = Currency.COIN.ToString();
        fbData.CurrencyValue = gift.ToString();

        // Filters limit the request to app users. To is not touched here, and the accept handler
        // resets it to null after its targeted send.
        request.Filters = new List<object> { "app_users" };
        request.Message = "Here are" + gift.ToString() + " coins for you";
        request.Title = "You got some gift!";
        request.Data = fbData;

        data = JsonUtility.ToJson(request.Data);
    }
    void makePechaniumRequest()
    {
        int gift = 2;
        fbData.Action_type = OGActionType.TURN.ToString();
        fbData.Currency = Currency.PECHANIUM.ToString();
        fbData.CurrencyValue = gift.ToString();

        request.Filters = new List<object> { "app_users" };
        request.Message = "Here are" + gift.ToString() + " pechanium for you";
        request.Title = "You got some gift!";
        request.Data = fbData;

        data = JsonUtility.ToJson(request.Data);
    }
    void makeEnergyRequest()
    {
        int gift = 7;
        fbData.Action_type = OGActionType.TURN.ToString();
        fbData.Currency = Currency.ENERGY.ToString();
        fbData.CurrencyValue = gift.ToString();

        request.Filters = new List<object> { "app_users" };
        request.Message = "Here are" + gift.ToString() + " energy for you";
        request.Title = "You got some gift!";
        request.Data = fbData;

        data = JsonUtility.ToJson(request.Data);
    }

    //ask
    void makeAskForCoinRequest()
    {
        int gift = 20;
        // ASKFOR tells the receiver's accept handler to send back half of the asked amount.
        fbData.Action_type = OGActionType.ASKFOR.ToString();
        fbData.Currency = Currency.COIN.ToString();
        fbData.CurrencyValue = gift.ToString();

        request.Filters = new List<object> { "app_users" };
        request.Message = "ask for " + gift.ToString() + " coins";
        request.Title = "asked for coins";
        request.Data = fbData;

        data = JsonUtility.ToJson(request.Data);
    }
    void makeAskForPechaniumRequest()
    {
        int gift = 3;
        fbData.Action_type = OGActionType.ASKFOR.ToString();
        fbData.Currency = Currency.PECHANIUM.ToString();
        fbData.CurrencyValue = gift.ToString();

        request.Filters = new List<object> { "app_users" };
        request.Message = "ask for " + gift.ToString() + " pechanium";
        request.Title = "asked for pechanium";
        request.Data = fbData;

        data = JsonUtility.ToJson(request.Data);
    }
    void makeAskForEnergyRequest()
    {
        int gift = 5;
        fbData.Action_type = OGActionType.ASKFOR.ToString();
        fbData.Currency = Currency.ENERGY.ToString();
        fbData.CurrencyValue = gift.ToString();

        request.Filters = new List<object> { "app_users" };
        request.Message = "ask for " + gift.ToString() + " energy";
        request.Title = "asked for energy";
        request.Data = fbData;

        data = JsonUtility.ToJson(request.Data);
    }

    /// <summary>
    /// Sends the prepared message, recipients, filters, data JSON and title through FB.AppRequest.
    /// The callback puts the raw result into the status text.
    /// </summary>
    void sendRequestToFacebook()
    {
        FB.AppRequest(
           request.Message,
               request.To,
               request.Filters,
               request.ExcludeIds,
               request.MaxRecipients,
               data,
              request.Title,
              result =>
              {
                  statusText.text = result.RawResult.ToString();
              });

    }

    void sendRequestToSpecifiedPersons()
    {
        
    }

    void SendGift()
    {
        int gift = 20;
        fbData.Action_type = OGActionType.TURN.ToString();
        fbData.Currency = Currency.COIN.ToString();
        fbData.CurrencyValue = gift.ToString();

        request.Message = "Here are  some coins for you";
        request.Title = "You got some gift!";
        request.Data = fbData;
        
        string data = JsonUtility.ToJson(request.Data);
        statusText.text = data;
        FB.AppRequest(
                    request.Message,
                    request.To,
                    request.Filters,
                    request.ExcludeIds,
                    request.MaxRecipients,
                    data,
                    request.Title,
                   result =>
                   {
                       statusText.text = result.RawResult.ToString();
                   });

    }

    void giftRequestCallback(IAppRequestResult result)
    {
        statusText.text = result.RawResult;
    }

    void ChallengeFriends()
    {
        
    }

    void GrabRequest()
    {
        // No extra query parameters are passed, and the response goes to ProcessRequest.
        IDictionary<string, string> query = null;
        FB.API("/me/apprequests", HttpMethod.GET, ProcessRequest,query);
    }

    void ProcessRequest(IGraphResult result)
    {
        
        // Clearing first makes myRequests mirror only this response, which keeps the indices used
        // by the row buttons in step with the list.
        myRequests.Clear();
        reqList.Clear();
        // Each entry must have id, message, created_time, a from object with name and id, and
        // data. A missing key makes the dictionary lookup throw.
        var dict = result.ResultDictionary["data"] as List<object>;
        string data = string.Empty;

        foreach (var item in dict)
        {
            Dictionary<string, object> userData = item as Dictionary<string, object>;
            string reqid = userData["id"] as string;
            string message = userData["message"] as string;
            string created_time = userData["created_time"] as string;
            Dictionary<string, object> nameDict = userData["from"] as Dictionary<string, object>;
            string name = nameDict["name"] as string;
            string uid = nameDict["id"] as string;

            // The data field holds the JSON written by the sender's builder, and JsonUtility turns
            // it back into an FBData.
            string dataInString = userData["data"] as string;

            FBData fbData = new FBData();
            fbData = JsonUtility.FromJson<FBData>(dataInString);

            FBRequest req = new FBRequest();
            req.RequestId = reqid;
            req.Message = message;
            req.created_time = created_time;
            req.FromID = uid;
            req.FromName = name;
            req.Data = fbData;

            myRequests.Add(req);
            // requestIds grows across fetches, and the Contains check stops a refetch from adding
            // the same id twice.
            if (!requestIds.Contains(reqid))
            {
                requestIds.Add(reqid);
            }
        }
        // The count shown here is immediately overwritten by printRequests.
        data += myRequests.Count;
        statusText.text = data; ;
        printRequests();
        showMyRequests();
    }
    void printRequests()
    {
        string printString = string.Empty;
        for (int i = 0; i < myRequests.Count; i++)
        {
            // Each request becomes a block of labelled lines followed by blank lines.
            printString += "from: " + myRequests[i].FromName + "\n"
                + "reqid:" + myRequests[i].RequestId + "\n"
                + "action_type: " + myRequests[i].Data.Action_type + "\n"
                + "currency_type: " + myRequests[i].Data.Currency + "\n"
                + "value: " + myRequests[i].Data.CurrencyValue + "\n"
                + "message: " + myRequests[i].Message + "\n"
                + "created_time: " + myRequests[i].created_time + "\n"
                + "\n\n";
        }

        statusText.text = printString;
    }

    void DeleteLastRequest()
    {
        // Nothing is deleted when the list is empty.
        if (requestIds.Count == 0)
            return;
        // Takes the first stored id, which is the earliest one ProcessRequest added. It drops that
        // id locally right after issuing the DELETE, without waiting for a response.
        string id = requestIds[0];
        FB.API("/" + id, HttpMethod.DELETE);
        requestIds.Remove(id);
    }

    void DeleteRequest(string requestId)
    {
        string id = requestId;
        // Issues a Graph DELETE on the request id with no callback. Local lists are not changed
        // here.
        FB.API("/" + id, HttpMethod.DELETE, null);
    }

    void InitCallBack()
    {
        if (FB.IsInitialized)
        {
            // Disabling the button prevents a second init, and login then starts automatically.
            initButton.interactable = false;
            statusText.text = "Facebook Initialized";
            Login();
        }
        else
        {
            statusText.text = "FB Init Failed";
        }
    }

    void AuthCallback(ILoginResult result)
    {
        // Success is judged from FB.IsLoggedIn rather than from the result object.
        if (FB.IsLoggedIn)
        {
            loginButton.interactable = false;
            statusText.text = "Login Succeeded";
        }
        else
        {
            statusText.text = "Login Failed";
        }
    }

    void showMyRequests()
    {
        // Child 0 is skipped and kept. Rows from earlier draws are only deactivated, not
        // destroyed, so they stay under the panel.
        for (int i = 1; i < reqPanel.transform.childCount; i++)
        {
            reqPanel.transform.GetChild(i).gameObject.SetActive(false);
        }
        // The template is activated so that Instantiate produces active clones, and it is
        // deactivated again at the end.
        reqPrefab.gameObject.SetActive(true);
        for (int i = 0; i < myRequests.Count; i++)
        {
            GameObject req = Instantiate(reqPrefab);
            req.transform.SetParent(reqPanel.transform, false);

            string notification = string.Empty;
            // Action and currency choose the text. Any currency other than COIN or PECHANIUM is
            // shown as energy, and an action that is neither TURN nor ASKFOR leaves the text
            // empty.
            if (myRequests[i].Data.Action_type == OGActionType.TURN.ToString())
            {
                if(myRequests[i].Data.Currency == Currency.COIN.ToString())
                {
                    notification = myRequests[i].FromName + " has sent you " + myRequests[i].Data.CurrencyValue + " coins ";
                }
                else if (myRequests[i].Data.Currency == Currency.PECHANIUM.ToString())
                {
                    notification = myRequests[i].FromName + " has sent you " + myRequests[i].Data.CurrencyValue + " pechanium ";
                }
                else
                {
                    notification = myRequests[i].FromName + " has sent you " + myRequests[i].Data.CurrencyValue + " energy ";
                }
            }
            if (myRequests[i].Data.Action_type == OGActionType.ASKFOR.ToString())
            {
                if (myRequests[i].Data.Currency == Currency.COIN.ToString())
                {
                    notification = myRequests[i].FromName + " has asked for " + myRequests[i].Data.CurrencyValue + " coins ";
                }
                else if (myRequests[i].Data.Currency == Currency.PECHANIUM.ToString())
                {
                    notification = myRequests[i].FromName + " has asked for " + myRequests[i].Data.CurrencyValue + " pechanium ";
                }
                else
                {
                    notification = myRequests[i].FromName + " has asked for " + myRequests[i].Data.CurrencyValue + " energy ";
                }
            }

            req.GetComponent<MyRequest>().notification.text = notification;

            
            {
                Button b = req.GetComponent<MyRequest>().accept;
                // Index i is passed into a helper so each row's handler keeps its own copy rather
                // than the shared loop variable, which would hold the final count by click time.
                AddListenerAccept(b, i);
            }
            {
                Button b = req.GetComponent<MyRequest>().cancel;
                AddListenerCancel(b, i);
            }
            
        }
        reqPrefab.gameObject.SetActive(false);

    }
    void AddListenerAccept(Button b, int i)
    {
        // Looks up the request by the captured index at click time, so it relies on myRequests not
        // having changed since this row was drawn.
        b.onClick.AddListener(() => {
            statusText.text = "Accepted Pressed------" + i;
            // TURN credits the full value, so a gift of 7 energy raises totalEnergy by 7.
            if (myRequests[i].Data.Action_type == OGActionType.TURN.ToString())
            {
                if (myRequests[i].Data.Currency == Currency.COIN.ToString())
                {
                    totalCoin += int.Parse(myRequests[i].Data.CurrencyValue);
                }

                else if (myRequests[i].Data.Currency == Currency.PECHANIUM.ToString())
                {
                    totalPecha += int.Parse(myRequests[i].Data.CurrencyValue);

                }

                else
                {
                    totalEnergy += int.Parse(myRequests[i].Data.CurrencyValue);

                }
            }
             if (myRequests[i].Data.Action_type == OGActionType.ASKFOR.ToString())
            {
                if (myRequests[i].Data.Currency == Currency.COIN.ToString())
                {

                    // An ask sends half the asked amount, rounded up, back to the asker as a TURN
                    // gift and also adds that amount to the local total. Asking for 20 coins gives
                    // 10, 3 pechanium gives ceil(1.5) = 2, and 5 energy gives 3.
                    int half = Mathf.CeilToInt(int.Parse(myRequests[i].Data.CurrencyValue)*0.5f);
                    totalCoin += Mathf.CeilToInt(int.Parse(myRequests[i].Data.CurrencyValue)*0.5f);
                    {
                        fbData.Action_type = OGActionType.TURN.ToString();
                        fbData.Currency = Currency.COIN.ToString();
                        fbData.CurrencyValue = half.ToString();

                        // To targets only the asker, and Filters and ExcludeIds are cleared so
                        // that nothing else narrows the recipients.
                        request.To = new List<string> { myRequests[i].FromID };
                        request.Filters = null;
                        request.ExcludeIds = null;
                        request.Message = "Here are" + half.ToString() + " coins for you";
                        request.Title = "You got some gift!";
                        request.Data = fbData;

                       data = JsonUtility.ToJson(request.Data);
                        sendRequestToFacebook();
                        // To is reset after sending so that later gifts and asks, which never set
                        // To, are not sent to this asker.
                        request.To = null;

                        

                    }

                }

                else if (myRequests[i].Data.Currency == Currency.PECHANIUM.ToString())
                {
                    int half = Mathf.CeilToInt(int.Parse(myRequests[i].Data.CurrencyValue) * 0.5f);

                    totalPecha += Mathf.CeilToInt(int.Parse(myRequests[i].Data.CurrencyValue) * 0.5f);
                    {
                        fbData.Action_type = OGActionType.TURN.ToString();
                        fbData.Currency = Currency.PECHANIUM.ToString();
                        fbData.CurrencyValue = half.ToString();

                        request.To = new List<string> { myRequests[i].FromID };
                        request.Filters = null;
                        request.ExcludeIds = null;
                        request.Message = "Here are" + half.ToString() + " pechanium for you";
                        request.Title = "You got some gift!";
                        request.Data = fbData;

                        data = JsonUtility.ToJson(request.Data);
                        sendRequestToFacebook();
                        request.To = null;


                    }


                }

                else
                {
                    int half = Mathf.CeilToInt(int.Parse(myRequests[i].Data.CurrencyValue) * 0.5f);

                    totalEnergy += Mathf.CeilToInt(int.Parse(myRequests[i].Data.CurrencyValue) * 0.5f);
                    {
                        fbData.Action_type = OGActionType.TURN.ToString();
                        fbData.Currency = Currency.ENERGY.ToString();
                        fbData.CurrencyValue = half.ToString();

                        request.To = new List<string> { myRequests[i].FromID };
                        request.Filters = null;
                        request.ExcludeIds = null;
                        request.Message = "Here are" + half.ToString() + " energies for you";
                        request.Title = "You got some gift!";
                        request.Data = fbData;

                        data = JsonUtility.ToJson(request.Data);
                        sendRequestToFacebook();
                        request.To = null;


                    }
                }
            }
            // The request is deleted on Facebook and removed from myRequests. updateUI then
            // redraws all rows, so the remaining buttons get fresh indices that match the shifted
            // list.
            DeleteRequest(myRequests[i].RequestId);
            myRequests.RemoveAt(i);
            updateUI();
        });

    }
    void AddListenerCancel(Button b, int i)
    {
        b.onClick.AddListener(() => {
            // Cancel only deletes the request on Facebook. The row stays, and myRequests keeps the
            // entry until the next fetch or accept.
            DeleteRequest(myRequests[i].RequestId);
        });

    }
}
