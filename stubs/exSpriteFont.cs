// Stand-in for the sprite plug-in's text component: holds the text it would draw.
using UnityEngine;

public class exSpriteFont : Component {
	public string text;

	internal override string Shows() { return text; }
}
