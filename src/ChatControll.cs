/*
 * Each of the 39 button handlers appends a TextMeshPro sprite tag, " <sprite=N>" with N from 0 to
 * 38, to the end of the chat input field, so emoticons are inserted by clicking. The tag is stored
 * as plain text in the legacy InputField. It only becomes an image where the string is later drawn
 * by a TextMeshPro component whose sprite asset has an entry at index N.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChatControll : MonoBehaviour
{
    /// <summary>
    /// Input field that receives the tags; it must be assigned in the inspector, because every
    /// handler dereferences it.
    /// </summary>
    public InputField chat;
    /// <summary>
    /// The leading space keeps the tag apart from a word typed just before it; repeated clicks keep
    /// appending, and nothing here removes or limits the text.
    /// </summary>
    public void smile_0()
    {
        chat.text += " <sprite=0>";
    }
    public void smile_1()
    {
        chat.text += " <sprite=1>";
    }
    public void smile_2()
    {
        chat.text += " <sprite=2>";
    }
    public void smile_3()
    {
        chat.text += " <sprite=3>";
    }
    public void smile_4()
    {
        chat.text += " <sprite=4>";
    }
    public void smile_5()
    {
        chat.text += " <sprite=5>";
    }
    public void smile_6()
    {
        chat.text += " <sprite=6>";
    }
    public void smile_7()
    {
        chat.text += " <sprite=7>";
    }
    public void smile_8()
    {
        chat.text += " <sprite=8>";
    }
    public void smile_9()
    {
        chat.text += " <sprite=9>";
    }
    public void smile_10()
    {
        // The number in each method name is the sprite index it inserts; two-digit indices follow
        // the same pattern.
        chat.text += " <sprite=10>";
    }
    public void smile_11()
    {
        chat.text += " <sprite=11>";
    }
    public void smile_12()
    {
        chat.text += " <sprite=12>";
    }
    public void smile_13()
    {
        chat.text += " <sprite=13>";
    }
    public void smile_14()
    {
        chat.text += " <sprite=14>";
    }
    public void smile_15()
    {
        chat.text += " <sprite=15>";
    }
    public void smile_16()
    {
        chat.text += " <sprite=16>";
    }
    public void smile_17()
    {
        chat.text += " <sprite=17>";
    }
    public void smile_18()
    {
        chat.text += " <sprite=18>";
    }
    public void smile_19()
    {
        chat.text += " <sprite=19>";
    }
    public void smile_20()
    {
        chat.text += " <sprite=20>";
    }
    public void smile_21()
    {
        chat.text += " <sprite=21>";
    }
    public void smile_22()
    {
        chat.text += " <sprite=22>";
    }
    public void smile_23()
    {
        chat.text += " <sprite=23>";
    }
    public void smile_24()
    {
        chat.text += " <sprite=24>";
    }
    public void smile_25()
    {
        chat.text += " <sprite=25>";
    }
    public void smile_26()
    {
        chat.text += " <sprite=26>";
    }
    public void smile_27()
    {
        chat.text += " <sprite=27>";
    }
    public void smile_28()
    {
        chat.text += " <sprite=28>";
    }
    public void smile_29()
    {
        chat.text += " <sprite=29>";
    }
    public void smile_30()
    {
        chat.text += " <sprite=30>";
    }
    public void smile_31()
    {
        chat.text += " <sprite=31>";
    }
    public void smile_32()
    {
        chat.text += " <sprite=32>";
    }
    public void smile_33()
    {
        chat.text += " <sprite=33>";
    }
    public void smile_34()
    {
        chat.text += " <sprite=34>";
    }
    public void smile_35()
    {
        chat.text += " <sprite=35>";
    }
    public void smile_36()
    {
        chat.text += " <sprite=36>";
    }
    public void smile_37()
    {
        chat.text += " <sprite=37>";
    }
    /// <summary>
    /// Highest index offered; sprites past 38 in the asset cannot be inserted through these
    /// handlers.
    /// </summary>
    public void smile_38()
    {
        chat.text += " <sprite=38>";
    }

}
