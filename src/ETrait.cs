/// <summary>
/// Viking traits; NONE is 0, the rest numbered in declaration order.
/// </summary>
public enum ETrait
{
	NONE = 0,
	EAGER,
	GREEDY,
	BEEFY,
	SMART,
	LUCKY,
	VIOLENT,
	TALENTED,
	VETERAN,
	VAMPIRE,
	GENIOUS,
	CAPITALIST,
	MASTER,
	GIFTED,
	DRUNKARD,
	EXALTED,
	LEGENDARY,
	DESTINED,
	THORK_TRAIT,
	PLUTO_TRAIT,
	VAL_TRAIT
}
