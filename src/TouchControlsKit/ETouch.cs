/*
 * Enumerations for the touch-control code. Three use -1 for an absent or disabled value, and
 * EActionEvent and EAxisType are stored as bytes.
 */
namespace TouchControlsKit
{
	public enum EActionEvent : byte
	{
		Down, 
		Press, 
		Up, 
		Click
	}
	
	public enum EArrowType
	{
		none = -1, 
		UP = 0, 
		DOWN = 1, 
		LEFT = 2, 
		RIGHT = 3
	}
	
	public enum EAxisType : byte
	{
		Horizontal, 
		Vertical
	}
	
	public enum ETouchPhase
	{
		Began = 0, 
		Moved = 1, 
		Stationary = 2, 
		Ended = 3, 
		NoTouch = -1
	}
	
	public enum EUpdateMode
	{
		Normal, 
		Late, 
		Fixed, 
		OFF = -1
	}
}
