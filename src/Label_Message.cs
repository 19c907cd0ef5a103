/*
 * Writes a given message into the assigned UILabel.
 */
using UnityEngine;

public class Label_Message : MonoBehaviour {

    public UILabel Label_This;

    public void SetLabelMessage( string message_)
    {
        // Concatenating with the empty string turns a null message into empty text.
        Label_This.text =string.Empty + message_;
    }
}
