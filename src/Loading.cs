/*
 * Animates a loading label by cycling its trailing dots every 20 frames. Each enable restarts the
 * cycle at one dot.
 */
using UnityEngine;
public class Loading : MonoBehaviour
{
    /// <summary>
    /// UILabel控件；
    /// </summary>
    public UILabel loadLabel;
    /// <summary>
    /// 控制文本闪烁；
    /// </summary>
    int blinkStep = 0;
    void OnEnable()
    {
        blinkStep = 0;
        Cut();
    }
    void Update()
    {
        // At 60 fps this is about three steps a second.
        if (Time.frameCount%20 == 0)
        {
            Cut();
        }
    }
    /// <summary>
    /// 控制闪烁方法；
    /// </summary>
    void Cut()
    {
        // The cycle shows one, two and three dots, then none, then starts again.
        switch (blinkStep)
        {
            case 0:
                loadLabel.text = "Loading.";
                blinkStep = 1;
                break;
            case 1:
                loadLabel.text = "Loading..";
                blinkStep = 2;
                break;
            case 2:
                loadLabel.text = "Loading...";
                blinkStep = 3;
                break;
            case 3:
                loadLabel.text = "Loading";
                blinkStep = 0;
                break;
        }
    }
}
