/*
 * Shows a dialogue one sentence at a time, typing one letter per frame into dialogueText, and
 * loads the next scene by build index once the queue runs out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DialogueManager : MonoBehaviour
{
    private Queue<string> sentences;
    public Text nameText;
    public Text dialogueText;

    // Start is called before the first frame update
    void Start()
    {
        // The queue is created here, so StartDialogue must not run before Start.
        sentences = new Queue<string>();
    }

    public void StartDialogue(ObjectDialogue dialogue)
    {

            nameText.text = dialogue.name;
            sentences.Clear();

            foreach (string sentence in dialogue.sentences)
            {
                sentences.Enqueue(sentence);
            }

            DisplayNextSentence();

    }

    public void DisplayNextSentence()
    {
        if (sentences.Count == 0)
        {
            EndDialogue();
            return;
        }
        string sentence = sentences.Dequeue();
        // Stops the previous typing coroutine so that a half-typed sentence does not keep adding
        // letters to the new one.
        StopAllCoroutines();
        StartCoroutine(TypeSentence(sentence));
        }

    IEnumerator TypeSentence(string sentence)
    {
        dialogueText.text = "";
        foreach (char letter in sentence.ToCharArray())
        {
            dialogueText.text += letter;
            yield return null;
        }
    }

    void EndDialogue()
    {
        Debug.Log("End of conversation.");
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }
}
