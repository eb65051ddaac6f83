/*
 * Plain fields filled by EncapsulateGameVersion.encapsulate from the gameVersion JSON object.
 */
using UnityEngine;
using SimpleJSON;

public class GameVersion
{
    public string version_no;
    public string version_info;
    public string version_name;
    public string img_url;
    public string url;
    public string holidayType;
}
