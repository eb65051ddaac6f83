/// <summary>
/// Fixed text codes for holiday kinds, compared as plain strings.
/// </summary>
public class HolidayTypes{
	public const string NR_DAY  = "NR";
	public const string FW_DAY  = "FW";
	public const string TS_DAY  = "TS";
	public const string NEW_YEAR  = "NEW_YEAR";
}
