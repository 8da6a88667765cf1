using UnityEngine;
using System;


/// <summary>
/// General variables access.
/// </summary>
public static class AS_SniperKit {
	
	
	/// <summary>
	/// Environment setup.
	/// </summary>
	public static AS_Environment Environment;
}


/// <summary>
/// Control mode enumerator.
/// </summary>
public enum ControlMode {
	
	/// <summary>
	/// Starts at 1, so touch is 2.
	/// </summary>
	simple	= 1,
	touch,
}


/// <summary>
/// Values 0 to 8 cover a three-by-three grid of screen regions.
/// </summary>
public enum TouchPosition {
	
	Top				= 0,
	Middle			= 1,
	Bottom			= 2,
	TopLeft			= 3,
	TopRight		= 4,
	MiddleLeft		= 5,
	MiddleRight		= 6,
	BottomLeft		= 7,
	BottomRight		= 8
}
