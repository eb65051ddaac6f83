/*
 * Loads a JSON table from Resources "json/string". Strings are looked up by the key "<index>" or
 * "<label>" under the column for I18N.language, and each {i} is replaced by replaces[i]. Any
 * exception, such as a missing key or running before init, yields "<key:N/A>".
 */
using UnityEngine;
using System;
using SimpleJSON;
using SCM.Lib;

public class I18N {
	
	//json的缓存
	public static JSONClass _jsonData;
	public static string language = LanguageType.EN_US;
	
	private I18N() {} 
	
	public static void init(){
        UnityEngine.Object json = Resources.Load("json/string");
        _jsonData = JSON.Parse(json.ToString()).AsObject;
	}
	
	public static string text(int index , params string[] replaces){
		try {
			string target = (string)_jsonData ["<" + index + ">"] [I18N.language];
			for (int i = 0 ; i < replaces.Length ; i++) {
				// For example, "{0} m" with replaces ["12"] becomes "12 m".
				target = target.Replace ("{" + i + "}" , replaces [i]);
			}
			return target;
		} catch(Exception e) {
			return "<" + index + ":N/A>";	
		}
	}
	
	public static string text(string label , params string[] replaces){
		try {
			string target = (string)_jsonData ["<" + label + ">"] [I18N.language];
			for (int i = 0 ; i < replaces.Length ; i++) {
				target = target.Replace ("{" + i + "}" , replaces [i]);
			}
			return target;
		} catch(Exception e) {
			return "<" + label + ":N/A>";
		}
	}
}
