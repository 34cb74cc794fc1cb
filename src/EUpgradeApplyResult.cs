/// <summary>
/// Upgrade outcomes; SUCCESS is zero and each failure is a distinct power of two.
/// </summary>
public enum EUpgradeApplyResult
{
	SUCCESS = 0,
	ALREADY_OWNED = 1,
	UPGRADE_EXPIRED = 2,
	UPGRADE_BLOCKED = 4,
	NOT_ENOUGHT_UPGRADE_POINTS = 8,
	NOT_ENOUGHT_MONEY = 16,
	THIS_UPGRADE_CANT_BE_APPLIED_TO_THIS_VIKING = 32,
	UNDETERMINED_ERROR = 64
}
