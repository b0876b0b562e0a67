using UnityEngine;

/// <summary>
/// The rolling notice: GGLabel's text runs right to left and starts again once it has passed.
/// NetworkConnections.GetNotice writes the text.
/// </summary>
public class NoticeRoll : MonoBehaviour
{
    public static NoticeRoll instance;

    public UILabel GGLabel;

    // Pixels a second, and the width taken for one character of the text.
    private float speed = 60f;
    private float charWidth = 24f;

    private Vector3 startPoint;

    void Awake()
    {
        instance = this;
        startPoint = GGLabel.transform.localPosition;
    }

    void Update()
    {
        GGLabel.transform.localPosition += Vector3.left * speed * Time.deltaTime;
        if (startPoint.x - GGLabel.transform.localPosition.x > GGLabel.text.Length * charWidth)
        {
            GGLabel.transform.localPosition = startPoint;
        }
    }
}
