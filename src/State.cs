/*
 * Defines one story node as a data asset: its text, parallel arrays of follow-up nodes and answer
 * labels, the resource cost needed to enter it, and the resource changes applied on entry. Callers
 * read the costs and arrays through getters, while UpdatePlayersResources pushes the changes into
 * a Gamer.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "State")]
public class State : ScriptableObject
{
    
    [TextArea(14, 10)] 
    [SerializeField] string storyText; 
    [SerializeField] State[] nextStates;
    [SerializeField] string[] answerTexts;
    [SerializeField] int deltaReputation; //reputationの変動値
    [SerializeField] int deltaMoney; //所持金の変動値
    [SerializeField] int deltaMagic; //魔力の変動値
    [SerializeField] int costReputation; //必要なreputation
    [SerializeField] int costGold; //必要な所持金
    [SerializeField] int costMagic; 

    public string GetStateStory()
    {
        return storyText;
    }
    /// <summary>
    /// Replaces both arrays with one-element arrays holding the given state and a fixed answer
    /// label, so any choices this asset had before are discarded.
    /// </summary>
    public void SetNextState(State state)
    {
        nextStates = new State[1];
        nextStates[0] = state;
        answerTexts = new string[1];
        answerTexts[0] = "Эх, придется выбрать что-то другое.";
    }
    public State[] GetNextStates()
    {
        return nextStates; 
    }
    public string[] GetAnswerTexts()
    {
        return answerTexts;
    }
    public void UpdatePlayersResources(Gamer gamer) {
        gamer.ChangeReputation(deltaReputation);
        gamer.ChangeMoney(deltaMoney);
        gamer.ChangeMagic(deltaMagic);
        // A negative counter is raised back to zero by adding its own magnitude; for example, gold
        // 3 with deltaMoney -5 gives -2, then adding 2 gives 0.
        if (gamer.reputation < 0)
        {
            int debt = -gamer.reputation;
            gamer.ChangeReputation(debt);
        }
        if (gamer.gold < 0)
        {
            int debt = -gamer.gold;
            gamer.ChangeMoney(debt);
        }
        if (gamer.magic < 0)
        {
            int debt = -gamer.magic;
            gamer.ChangeMagic(debt);
        }
    }
    public int GetReputationCosts()
    {
        return costReputation;
    }
    public int GetGoldCosts()
    {
        return costGold;
    }
    public int GetMagicCosts()
    {
        return costMagic;
    }
}
