// Stand-in for NGUI's UISprite: keeps the sprite's name; nothing is drawn.
public class UISprite : UnityEngine.MonoBehaviour
{
	public string spriteName;
}
