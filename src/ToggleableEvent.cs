/*
 * Declares a generic type with ToggledOn and ToggledOff events that use custom accessors, plus
 * lists for the active and pending handlers of each event.
 */
using System;
using System.Collections.Generic;

public class ToggleableEvent<T>
{
	private readonly List<Action<T>> _toggledOnHandlers;

	private readonly List<Action<T>> _toggledOffHandlers;

	private readonly List<Action<T>> _pendingToggledOnHandlers;

	private readonly List<Action<T>> _pendingToggledOffHandlers;

	public event Action<T> ToggledOn
	{
		add
		{
		}
		remove
		{
		}
	}

	public event Action<T> ToggledOff
	{
		add
		{
		}
		remove
		{
		}
	}
}
