// Stand-in for the ColorPicker asset's picker component: holds a colour and raises onValueChanged when it is set.
using System;
using UnityEngine;
using UnityEngine.Events;

[Serializable] public class ColorChangedEvent : UnityEvent<Color> { }

public class ColorPicker : MonoBehaviour
{
	Color _color = Color.white;
	public ColorChangedEvent onValueChanged = new ColorChangedEvent();

	public Color CurrentColor
	{
		get { return _color; }
		set { _color = value; onValueChanged.Invoke(value); }
	}
}
