/*
 * Checks dialogue flow and menu buttons against a simulated Unity host that advances one frame at
 * a time through Host.Run. Dialogue and Npc build the two sides of a conversation: the manager
 * with its name and sentence Text fields, and an NPC carrying a named list of sentences. Scene
 * changes are read from the active scene's build index, and the sound objects made by Counted are
 * tallied with Count.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Level
{
    static DialogueManager Dialogue()
    {
        var manager = new GameObject("DialogueManager").AddComponent<DialogueManager>();
        manager.nameText = manager.gameObject.AddComponent<Text>();
        manager.dialogueText = new GameObject("Sentence").AddComponent<Text>();
        // Runs one frame so the manager is set up before any NPC triggers it; the no-manager case
        // in the second test relies on the manager being created only here.
        Host.Run();
        return manager;
    }

    static NPC Npc(params string[] sentences)
    {
        var npc = new GameObject("NPC").AddComponent<NPC>();
        npc.dialogue = new ObjectDialogue { name = "Gallina", sentences = sentences };
        return npc;
    }

    [Fact]
    public void TheDialogueTypesALetterAFrameTheNextSentenceStopsTheTypingAndAfterTheLastTheNextSceneLoads()
    {
        var manager = Dialogue();
        Npc("Hola", "Adios").TriggerDialogue();
        Assert.Equal("Gallina", manager.nameText.text);
        Assert.Equal("H", manager.dialogueText.text);
        // One letter appears per frame: "H" at the trigger, then two more frames add "o" and "l".
        Host.Run(2);
        Assert.Equal("Hol", manager.dialogueText.text);
        manager.DisplayNextSentence();
        Host.Run(10);
        Assert.Equal("Adios", manager.dialogueText.text);
        manager.DisplayNextSentence();
        Host.Run();
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void ADialogueWithNoSentencesEndsAtOnceAndWithNoDialogueManagerTriggerDialogueThrows()
    {
        // No DialogueManager exists yet, so triggering is expected to throw.
        Assert.Throws<NullReferenceException>(() => Npc("Hola").TriggerDialogue());
        Dialogue();
        Npc().TriggerDialogue();
        Host.Run();
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void MenuAndLevelEndButtonsMoveThroughTheScenesWithTheirSounds()
    {
        Host.NewScene(13);
        var menu = new GameObject("Menu").AddComponent<MainMenu>();
        menu.Sound = Counted("Sound");
        var replay = menu.gameObject.AddComponent<Replay>();
        (replay.sonidoR, replay.sonidoGH, replay.sonidoNext, replay.sonidoPhone) = (Counted("R"), Counted("GH"), Counted("Next"), Counted("Phone"));
        var steps = new (Action button, int scene)[]
        {
            (menu.BackToMenu, 7), (menu.PlayTheGame, 8), (replay.GoHome2, 3), (replay.GoHome, 2), (replay.ReplayLevel, 2)
        };
        foreach (var (button, scene) in steps)
        {
            button();
            Host.Run();
            Assert.Equal(scene, SceneManager.GetActiveScene().buildIndex);
        }
        // Unity's overloaded equality reports a destroyed object as null, so the menu has not
        // survived the scene loads.
        Assert.True(menu == null);
        replay.Next();
        replay.Phone();
        menu.QuitGame();
        Assert.True(Host.quit);
        Assert.Equal((3, 1, 2, 1, 1), (Count("Sound"), Count("R"), Count("GH"), Count("Next"), Count("Phone")));
    }
}
