/*
 * Holds folder prefixes under Resources: callers append an asset name, such as kSkillIconPath plus
 * an icon name, and pass the result to ResourceManager.Load. The two currency entries are complete
 * asset paths, not prefixes.
 */
using UnityEngine;

public class ResourcePath {
	public static string kCreatureIconPath = "Sprites/Creatures/Icon/";
	public static string kSkillIconPath = "Sprites/Skill/";
	public static string kCreaturePortraitPath = "Sprites/Creatures/Portrait/";
	public static string kUIPath = "Prefabs/UI/";
	public static string kUISpritePath = "Sprites/UI/";
	public static string kAchievementIconPath = "Sprites/Achivement/";
	public static string kDungeonField = "Sprites/Dungeon/";
	
	public static string kCurrencyGold = "Sprites/Currency/chamenu_icon00";
	public static string kCurrencyCash = "Sprites/Currency/chamenu_icon01";
}
