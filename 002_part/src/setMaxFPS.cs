using UnityEngine;

public class setMaxFPS : MonoBehaviour
{
    /// <summary>
    /// Applied in Awake so the cap holds from the first frame.
    /// </summary>
    public int MaxFPS;
    // Use this for initialization
    void Awake()
    {
        // This sets a maximum fps that prevents the game from speeding up on
        // higher spec machines.
        Application.targetFrameRate = MaxFPS;
    }
}
