// Stand-in for the NGUI widgets the scripts use: a label, a sprite and a position tween.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = string.Empty;
}

public class UISprite : MonoBehaviour
{
}

public class TweenPosition : MonoBehaviour
{
    public Vector3 to;

    // Moves its object to the tween's end position.
    public void PlayForward()
    {
        transform.position = to;
    }
}
