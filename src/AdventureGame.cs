using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Drives the story: moves between State assets, applies their resource changes to the Gamer and
/// redraws the text, stats and up to three choice buttons.
/// </summary>
public class AdventureGame : MonoBehaviour
{
    [SerializeField] State startingState;
    [SerializeField] State oops;
    [SerializeField] Gamer gamer;
    [SerializeField] Text textComponent1;
    [SerializeField] Button firstButton;
    [SerializeField] Button secondButton;
    [SerializeField] Button thirdButton;
    [SerializeField] Text reputation;
    [SerializeField] Text gold;
    [SerializeField] Text magic;
    [SerializeField] State goAway;
    State prevState;
    State state;

    // Start is called before the first frame update
    void Start()
    {
        firstButton.onClick.AddListener(FirstClicked);
        secondButton.onClick.AddListener(SecondClicked);
        thirdButton.onClick.AddListener(ThirdClicked);
        ManageState(startingState);
    }

    private void FirstClicked()
    {
        ManageState(state.GetNextStates()[0]);
    }
    private void SecondClicked()
    {
        ManageState(state.GetNextStates()[1]);
    }
    private void ThirdClicked()
    {
        ManageState(state.GetNextStates()[2]);
    }

    /// <summary>
    /// A state whose cost exceeds any current resource is not entered; the oops state is shown
    /// instead with a single choice leading back to the current state, whose cost is not checked
    /// again.
    /// </summary>
    private void ManageState(State nextState)
    {
        // Resources reset only when leaving the starting state, before the next state's cost is
        // checked, so each playthrough begins from the start values.
        if(state == startingState)
        {
            gamer.Reset();
        }
        if (nextState == prevState || !(nextState.GetMagicCosts() > gamer.magic
            || nextState.GetReputationCosts() > gamer.reputation
            || nextState.GetGoldCosts() > gamer.gold))
        {
            // Returning from oops to the remembered state redraws it without applying its resource
            // changes a second time.
            if (nextState == prevState)
            {
                prevState = null;
                state = nextState;
            }
            else if (nextState == goAway)
            {
                // Reaching goAway leaves this scene, so the UI update below runs against a scene
                // being replaced.
                SceneManager.LoadScene("opening");
            }
            else
            {
                state = nextState;
                state.UpdatePlayersResources(gamer);
            }
        }
        else
        {
            prevState = state;
            // This rewrites the oops asset's choices at runtime, replacing whatever was set on it.
            oops.SetNextState(prevState);
            state = oops;
        }
        UpdateUi();
    }
    private void UpdateUi()
    {
        textComponent1.text = state.GetStateStory();
        reputation.text = gamer.reputation.ToString();
        gold.text = gamer.gold.ToString();
        magic.text = gamer.magic.ToString();
        // Buttons beyond the number of next states are hidden, so a click can never index past the
        // array.
        int nextStatesCount = state.GetNextStates().Length;
        //ここでUIが作られる
        firstButton.gameObject.SetActive(nextStatesCount >= 1);
        secondButton.gameObject.SetActive(nextStatesCount >= 2);
        thirdButton.gameObject.SetActive(nextStatesCount >= 3);
        if (nextStatesCount >= 1)
        {
            firstButton.GetComponentInChildren<Text>().text = state.GetAnswerTexts()[0];
        }
        if (nextStatesCount >= 2)
        {
            secondButton.GetComponentInChildren<Text>().text = state.GetAnswerTexts()[1];
        }
        if (nextStatesCount >= 3)
        {
            thirdButton.GetComponentInChildren<Text>().text = state.GetAnswerTexts()[2];
        }
    }
}
