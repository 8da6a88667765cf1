/*
 * Direction and DisableCondition share signs: -1 goes with reverse play, 1 with forward, and 0
 * with neither.
 */
namespace AnimationOrTween {

	public enum Direction {
		Reverse		= -1,
		Toggle		= 0,
		Forward		= 1,
	}

	public enum DisableCondition {
		DisableAfterReverse	= -1,
		DoNotDisable		= 0,
		DisableAfterForward	= 1,
	}

	public enum EnableCondition {
		DoNothing			= 0,
		EnableThenPlay		= 1,
		IgnoreDisabledState	= 2,
	}
}
