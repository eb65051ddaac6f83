/*
 * Language codes. The underscore forms are the values I18N.language takes as JSON column keys. The
 * hyphen forms are a second spelling of three of them.
 */
using UnityEngine;

public class LanguageType{
	
	public const string ZH_CN = "zh_CN";
	public const string ZH_TW = "zh_TW";
	public const string EN_US = "en_US";
    public const string ZH_HK = "zh_HK";


    public const string ZH_CN_LANGUAGE = "zh-CN";
    public const string ZH_TW_LANGUAGE = "zh-TW";
    public const string ZH_HK_LANGUAGE = "zh-HK";
}
