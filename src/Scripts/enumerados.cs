namespace enumerados
{
	//actions of a pin
	public enum testado
	{
		moveleft,
		moveright,
		movestraight,
		movedown,
		stop
	}

	//difficulty of a pin, from the easiest to the hardest
	public enum tdificultad
	{
		silly,
		veryeasy,
		easy,
		normal,
		hard,
		unleashed
	}

	public enum GameState
	{
		gameActive,
		gamePaused,
		rollFinished,
		gameFinished
	}

	public enum GlobalState
	{
		intro,
		playing
	}

	public enum SelectControlType
	{
		keyboard,
		joystick,
		ipad
	}

	public enum estadolanzamiento
	{
		iniciolanzamiento,
		disparo
	}

	public enum ItemType
	{
		acceleration,
		desacceleration,
		dynamite
	}

	public enum TriggerManager
	{
		checkPointTrigger,
		rampTrigger,
		finalTrigger,
		particleTrigger,
		nflScore,
		leftControlTRigger,
		rightControlTrigger,
		signsTrigger
	}

	public enum LoadVehicleControl
	{
		car1,
		car2
	}

	public enum PinSkinType
	{
	}

	//the buttons in the order of ControlManager's control set
	public enum DefinedButtons
	{
		airbutton01,
		airbutton02,
		airbutton03,
		movx,
		launch,
		down,
		up
	}
}
