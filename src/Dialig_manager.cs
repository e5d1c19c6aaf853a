/*
 * Types a dialog string into a UI Text one character per interval, honouring
 * <color=#rrggbb>…</color> tags, and reports when the reader dismisses it. SetDialog or
 * SetDialogAsText loads the string and sets NowTexting. Update advances a 1-based cursor through
 * it, lets a mouse press reveal everything at once and shows the arrow at the end if one was
 * requested. Event code polls IsEndDialogDisp to learn of the dismissal.
 */
using UnityEngine;
using UnityEngine.UI;

public class Dialig_manager : MonoBehaviour
{
    private static string currentSentence = "";
    private static string AllSentence = "";
    private static float timeUntilDisplay = 0;
    private static int lastUpdateCharCount = 1;
    private static int CharCountToWrite = 0;
    private static bool ArrowClickEnd = false;
    private static string text_color = "ffffff";
    private static bool NowTexting = false;

    public GameObject Dialog;
    public GameObject DialogArrow;

    private const float intervalForCharDisplay = 0.05f;
    private static Text TextBuff;
    private static bool ArrowStatus;
    private static bool ReqArrow;

    // Start is called before the first frame update
    void Start()
    {
        DialogArrow.SetActive(false);
        TextBuff = Dialog.GetComponent<Text>();
        TextBuff.text = "";
        ReqArrow = false;
    }

    // Update is called once per frame
    void Update()
    {
        string get_OneChar = "";
        ArrowStatus = DialogArrow.activeSelf;
        if(NowTexting == true)
        {
            DialogArrow.SetActive(false);
            // Empty text has a count of 0, so the dialog finishes at once.
            if(CharCountToWrite >= lastUpdateCharCount)
            {
                // The test is strictly greater and the writing tick adds no time, so at 60 fps a
                // character appears about every fourth or fifth frame.
                if(timeUntilDisplay > intervalForCharDisplay)
                {
                    get_OneChar = currentSentence.Substring(lastUpdateCharCount - 1, 1);
                    if(get_OneChar == "<")
                    {
                        // "<color=#" is 8 characters, so the hex digits start 7 past the cursor
                        // and the whole tag is 15; the cursor jumps to the first visible
                        // character, which is written in this same tick.
                        if("c" == currentSentence.Substring(lastUpdateCharCount, 1))
                        {
                            text_color = currentSentence.Substring(lastUpdateCharCount + 7, 6);
                            lastUpdateCharCount = lastUpdateCharCount + 15;

                        }
                        // A "</color>" tag is 8 characters; ">" marks it so nothing is written
                        // this tick, and the text after it is white again.
                        if("/" == currentSentence.Substring(lastUpdateCharCount, 1))
                        {
                            text_color = "ffffff";
                            lastUpdateCharCount = lastUpdateCharCount + 8;
                            get_OneChar = ">";
                        }

                    }

                    if(get_OneChar != ">")
                    {
                        // Each character carries its own color tag, e.g.
                        // "<color=#ff0000>色</color>", so the partial text never has a tag left
                        // open.
                        TextBuff.text = TextBuff.text + "<color=#" + text_color + ">";
                        TextBuff.text = TextBuff.text + currentSentence.Substring(lastUpdateCharCount - 1, 1);
                        TextBuff.text = TextBuff.text + "</color>";
                        lastUpdateCharCount++;

                    }

                    timeUntilDisplay = 0;

                }
                else
                {
                    timeUntilDisplay += Time.deltaTime;
                }
            }
            else
            {
                if(ReqArrow == true)
                {
                    DialogArrow.SetActive(true);
                }
                else
                {
                    NowTexting = false;
                }

            }
            // A press, unless Get_ClickLock is set, shows the full string and moves the cursor
            // past its end, so typing stops on the next frame.
            if (Input.GetMouseButton(0) && Game_Common.Get_ClickLock == false)
            {
                if(ReqArrow == true)
                {
                    DialogArrow.SetActive(true);
                }
                text_color = "ffffff";
                TextBuff.text = AllSentence;
                lastUpdateCharCount = AllSentence.Length + 1;
            }
            // Texting ends only after release with the arrow shown, so the press that skipped the
            // typing cannot also dismiss the dialog: IsEndDialogDisp needs NowTexting false before
            // a press counts.
            if(!Input.GetMouseButton(0) && DialogArrow.activeSelf)
            {
                NowTexting = false;
                return;
            }
        }
        else
        {
            timeUntilDisplay = 0;
        }
    }

    public static void SetDialog(int dialogID, bool enableArrow = false)
    {

        string get_text;
        TextBuff.text = "";
        Dialig_manager_text.get_text(dialogID, out get_text);
        SetDialogAsText(get_text, enableArrow);

    }

    public static void SetDialogAsText(string texts, bool enableArrow = false)
    {
        TextBuff.text = "";
        if(enableArrow == true)
        {
            ReqArrow = true;
        }
        else
        {
            ReqArrow = false;
        }

        currentSentence = texts;
        AllSentence = texts;
        NowTexting = true;
        CharCountToWrite = currentSentence.Length;
        lastUpdateCharCount = 1;
    }
    
    public static bool IsEndDialogDisp()
    {
        bool EndDialogDisp = false;
        // A press while the arrow was showing and nothing is typing arms the flag; the later
        // release returns true once and disarms it.
        if(ArrowStatus == true && ArrowClickEnd == false && NowTexting == false && Game_Common.Get_ClickLock == false)
        {
            if(Input.GetMouseButton(0))
            {
                ArrowClickEnd = true;
            }
        }
        if(ArrowClickEnd == true && !Input.GetMouseButton(0))
        {
            ArrowClickEnd = false;
            EndDialogDisp = true;
        }
        
        return EndDialogDisp;
    }

}
