/*
 * Reads the gameVersion object under the given node into a new static GameVersion, replacing the
 * previous one; the JSON key holiday_type fills holidayType.
 */
using UnityEngine;
using SimpleJSON;

public class EncapsulateGameVersion {

	public static GameVersion gameVersion;

	public  static void encapsulate(JSONNode jsonNode)
	{
		jsonNode = jsonNode["gameVersion"];
		gameVersion = new GameVersion();
		gameVersion.version_info=jsonNode["version_info"].Value;
        gameVersion.version_name = jsonNode["version_name"].Value;
        gameVersion.img_url = jsonNode["img_url"].Value;
        gameVersion.url = jsonNode["url"].Value;
        gameVersion.holidayType = jsonNode["holiday_type"].Value;
	}
}
