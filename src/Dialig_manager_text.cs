/*
 * Holds the dialog strings by ID, already wrapped in the color tags Dialig_manager parses;
 * get_text gives false and "" for an ID at or past the count.
 */
using UnityEngine;

static public class Dialig_manager_text
{
	private static string[] DialogText =
	{
		"<color=#ffffff>このテキストはサンプルです。\nこの行から改行されます。\n</color>",
        "<color=#ffffff>一部の文字は、</color><color=#ff0000>色を変える</color><color=#ffffff>ことができます</color>\n",
        "<color=#ffffff>ゲームは完成していないので、ここまでです\n</color>",
        "<color=#ffffff>完成をお楽しみに！\n</color>"
        
	};

    /// <summary>
    /// Must stay below DialogText, because static initializers run in text order.
    /// </summary>
    private static int DialogText_Num = DialogText.Length; 

    public static bool get_text(int id, out string text)
    {
        bool status = false;
        if(id >= DialogText_Num)
        {
            status = false;
            text = "";

        }
        else
        {
            status = true;
            text = DialogText[id];
        }

        return status;
    }




}
