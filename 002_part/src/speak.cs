/*
 * Types a localized message into TextUI one character at a time after the player enters this
 * trigger. Once the message is fully typed, it clears the text after three seconds and destroys
 * its own object. Update calls Timer each frame until wrote becomes true, and after that it starts
 * the clearing coroutine.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class speak : MonoBehaviour
{

    public string textIta;
    public string textEng;
    public float speed = 1;
    private bool countUp = true;
    private bool wrote;
    private int i;
    private float myTimer;
    private bool isCounting;
    public Text TextUI;
    public bool collide;
    public bool canSpeak;

    // Use this for initialization
    void Start()
    {
        // Turns each two-character sequence backslash-n in the entered text into a real line
        // break.
        textIta = textIta.Replace("\\n", "\n");
        textEng = textEng.Replace("\\n", "\n");
    }


    // Update is called once per frame
    void Update()
    {
        if (wrote)
        {
            StartCoroutine(asyncClearText());
        }

        if (!wrote)
        {
            if (canSpeak)
            {
                switch (PlayerPrefs.GetString("language setting"))
                {
                    case "ita":
                        Timer(textIta);
                        break;

                    default:
                        Timer(textEng);
                        break;
                }
            }
        }
    }


    void OnTriggerEnter(Collider other)
    {
        // The entry only counts while TextUI is empty, so the player can't start this message
        // while another one is showing.
        if (other.CompareTag("Player") && TextUI.text.Equals(string.Empty))
        {
            collide = true;
            canSpeak = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player") && TextUI.text.Equals(string.Empty))
        {
            collide = false;
        }
    }

    IEnumerator asyncClearText()
    {
        yield return new WaitForSeconds(3);
        TextUI.text = string.Empty;
        Destroy(gameObject);
    }

    void Timer(string text)
    {
        if (myTimer < 0f)
        {
            myTimer = 0f;
        }

        // Count DOWN
        if (isCounting && !countUp)
        {
            myTimer -= Time.deltaTime;
        }

        // Count UP
        if (isCounting && countUp)
        {
            myTimer += Time.deltaTime;
        }

        // The first call only sets this flag, so myTimer starts growing from the next frame.
        isCounting = true;

        // With speed 1, one character is added each time more than one second has built up, and
        // then the timer resets to zero.
        if (!wrote && myTimer > speed)
        {
            TextUI.text += text[i];
            // This flag is set on the last index, so Update stops calling Timer and starts the
            // clearing step.
            if (i == (text.Length - 1))
            {
                wrote = true;
            }
            i++;
            myTimer = 0f;
        }
        else if (wrote)
        {
            myTimer = 0f;
            isCounting = false;
        }
    }
}
