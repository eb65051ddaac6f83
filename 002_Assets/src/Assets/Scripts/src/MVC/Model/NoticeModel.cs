/*
 * Notice dialog data held as a PureMVC proxy, plus a parser that builds a new NoticeModel from
 * JSON. parse(string) reads the fields at the top level, while parse(JSONNode) reads them under
 * "data".
 */
using System;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using SimpleJSON;

/**
 * 通知弹出框的数据模型
 */
public class NoticeModel : Proxy
{
    #region Constructors

    public NoticeModel() : base()
    {
        m_proxyName = NoticeModel_PROXY;
        m_data = this;
    }

    #endregion

    #region Properties

    public const string NoticeModel_PROXY = "NoticeModel_PROXY";
    public string title;
    public string text;
    public string button;
    public string link;

    #endregion
}

/**
 * 解析json字符串数据
 * 先解析jsonString数据，再转化为通知的数据
 */
public class ParseNoticeModel
{
    public static NoticeModel parse(string json)
    {
        JSONNode jsonNode = JSON.Parse(json);
        return toParse(jsonNode);
    }

    public static NoticeModel parse(JSONNode jsonNode)
    {
        return toParse(jsonNode["data"]);
    }

    private static NoticeModel toParse(JSONNode jsonNode)
    {
        // Each call creates a new instance and does not register it with the facade.
        NoticeModel noticeModel = new NoticeModel();
        noticeModel.title = jsonNode["title"].Value;
        // Turns the two-character text backslash-n into a real line break, so "a\\nb" shows on two
        // lines.
        noticeModel.text = jsonNode["text"].Value.Replace("\\n","\n");
        noticeModel.button = jsonNode["button"].Value;
        noticeModel.link = jsonNode["link"].Value;
        return noticeModel;
    }
}
