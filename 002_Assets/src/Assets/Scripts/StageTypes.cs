/*
 * Holds compile-time string constants for stage names and two tag names, each value matching its
 * field name lowercased.
 */
using UnityEngine;

public class StageTypes
{
	public const string TUJIAN = "tujian";

	public const string BREED = "breed";

	public const string PACKAGE = "package";

	public const string GENE = "gene";

	public const string FISH = "fish";

	public const string RUBBISH = "rubbish";

	public const string FISH_TAG = "fish_tag";

	public const string RUBBISH_TAG = "rubbish_tag";
}
