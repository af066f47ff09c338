/*
 * Passes this object's dialogue to the first DialogueManager found in the scene.
 */
using UnityEngine;

public class NPC : MonoBehaviour
{
    public ObjectDialogue dialogue;

    public void TriggerDialogue()
    {
        FindObjectOfType<DialogueManager>().StartDialogue(dialogue);
    }

}
