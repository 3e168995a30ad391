/*
 * Declares four empty TurnBaseState subclasses, Player1 to Player4, whose behaviour all comes from
 * TurnBaseState.
 */
using UnityEngine;

namespace AssemblyCSharp
{
public class Player1TurnState : TurnBaseState
{
	public Player1TurnState()
	{
	}
}

public class Player2TurnState : TurnBaseState
{
	public Player2TurnState()
	{
	}
}

public class Player3TurnState : TurnBaseState
{
	public Player3TurnState()
	{
	}
}

public class Player4TurnState : TurnBaseState
{
	public Player4TurnState()
	{
	}
}
}
