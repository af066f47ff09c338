/*
 * Serializable dialogue data: a name plus sentences edited in multi-line text areas.
 */
using UnityEngine;

[System.Serializable]
public class ObjectDialogue
{

    public string name;

    [TextArea(3, 10)]
    public string[] sentences;

}
