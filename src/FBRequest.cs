/*
 * Plain data holders describe a request and an optional payload that can be turned into JSON.
 * FBRequest keeps the message, sender, recipient list, filters, excluded ids, recipient cap and
 * title in private fields, each reached only through a get/set property. FBData keeps an action
 * type, a currency and a currency value, all as strings. getData hands the attached FBData to
 * Unity's JsonUtility and returns the JSON text.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Each property only reads or writes its public field, so both routes change the same value, and
/// the field names become the JSON keys in getData.
/// </summary>
public class FBData
{
    public string action_type;
    public string currency;
    public string currencyValue;

    public  string Action_type
    {
        get
        {
            return action_type;
        }
        set
        {
            action_type = value;
        }
    }

    public string Currency
    {
        get
        {
            return currency;
        }
        set
        {
            currency = value;
        }
    }

    public string CurrencyValue
    {
        get
        {
            return currencyValue;
        }
        set
        {
            currencyValue = value;
        }
    }
}


public class FBRequest
{
    private string requestId;
    private string message;
    private string fromID;
    private string fromName;
    private IEnumerable<string> to;
    private IEnumerable<object> filters;
    private IEnumerable<string> excludeIds;
    /// <summary>
    /// Nullable so that null can mean no cap was given, unlike zero.
    /// </summary>
    private int? maxRecipients;
    private FBData data;
    private string title;

    public string created_time;

    /// <summary>
    /// Message and title start as empty strings, while requestId, fromID, fromName and created_time
    /// keep their default of null.
    /// </summary>
    public FBRequest()
    {
        this.message = string.Empty;
        this.to = null;
        this.filters = null;
        this.excludeIds = null;
        this.maxRecipients = null;
        this.title = string.Empty;
        this.data = null;
    }

    public string RequestId
    {
        get
        {
            return this.requestId;
        }
        set
        {
            this.requestId = value;
        }
    }

    public string Message
    {
        get
        {
            return this.message;
        }
        set
        {
            this.message = value;
        }
    }
    public string FromID
    {
        get
        {
            return this.fromID;
        }
        set
        {
            this.fromID = value;
        }
    }
    public string FromName
    {
        get
        {
            return this.fromName;
        }
        set
        {
            this.fromName = value;
        }
    }

    public IEnumerable<string> To
    {
        get
        {
            return this.to;
        }
        set
        {
            this.to = value;
        }
    }

    public IEnumerable<object> Filters
    {
        get
        {
            return this.filters;
        }
        set
        {
            this.filters = value;
        }
    }

    public IEnumerable<string> ExcludeIds
    {
        get
        {
            return this.excludeIds;
        }
        set
        {
            this.excludeIds = value;
        }
    }

    public int? MaxRecipients
    {
        get
        {
            return this.maxRecipients;
        }

        set
        {
            this.maxRecipients = value;
        }
    }


    public FBData Data
    {
        get
        {
            return this.data;
        }
        set
        {
            this.data = value;
        }
    }


    /// <summary>
    /// Serializes only the FBData payload, with keys action_type, currency and currencyValue, and
    /// leaves out every other request field.
    /// </summary>
    public string getData()
    {

        return JsonUtility.ToJson(data);
    }


    public string Title
    {
        get
        {
            return this.title;
        }
        set
        {
            this.title = value;
        }
    }


}
