using System;
using System.Collections.Generic;

/// <summary>
/// What the back key does: the newest action added runs. An action takes itself off with
/// RemoveAction when what it closes is closed.
/// </summary>
public class BackButton
{
	public static Stack<Action> actions = new Stack<Action>();

	public static void AddAction(Action action)
	{
		actions.Push(action);
	}

	public static void RemoveAction()
	{
		if (actions.Count > 0) actions.Pop();
	}
}
