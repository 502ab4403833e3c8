/*
 * Drives Program.Play with typed choices and compares whole screens or the active scene name. The
 * constructor loads the opening and builds it with an empty line, so each test starts at the title
 * screen, where "1" enters the game.
 */
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Plays the scenes that example/ builds by typed choices, as a player does. One class, since the
/// scene state is static.
/// </summary>
public class GameTests
{
    const string Start = "Вы у ворот замка.\nРепутация: 1\nЗолото: 5\nМагия: 3\n"
        + "1. На рынок\n2. В башню\n3. Уйти\n";
    /// <summary>
    /// Reputation is 1 + 2 = 3, and gold, 5 − 20, shows 0.
    /// </summary>
    const string Market = "На рынке вы потратили всё золото, зато вас запомнили.\nРепутация: 3\nЗолото: 0\n"
        + "Магия: 3\n1. К воротам\n2. В башню\n";

    public GameTests()
    {
        SceneManager.LoadScene("opening");
        Program.Play("");
    }

    [Fact]
    public void PlayLoadsTheGameScene()
    {
        Program.Play("1");
        Assert.Equal("game", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void GameStartsAtTheStartingState()
    {
        Assert.Equal(Start, Program.Play("1"));
    }

    [Fact]
    public void ChoiceAppliesItsDeltasClampedAtZero()
    {
        Program.Play("1");
        Assert.Equal(Market, Program.Play("1"));
        // The market has only two buttons, so "3" is out of range and the screen stays the same.
        Assert.Equal(Market, Program.Play("3"));
    }

    [Fact]
    public void UnaffordableChoiceShowsOopsAndReturnsWithoutApplyingAgain()
    {
        Program.Play("1");
        Program.Play("1");
        // With 0 gold, the tower's cost of 1 can't be paid. The oops screen keeps the values and
        // shows a single button.
        Assert.Equal("На это у вас не хватает сил.\nРепутация: 3\nЗолото: 0\nМагия: 3\n"
            + "1. Эх, придется выбрать что-то другое.\n", Program.Play("2"));
        // That button returns to the market without applying the market's deltas a second time.
        Assert.Equal(Market, Program.Play("1"));
    }

    [Fact]
    public void LeavingTheStartingStateResetsTheResources()
    {
        Program.Play("1");
        Program.Play("1");
        Program.Play("1");
        // Gate, market, gate, market: back at the gate the values return to 1, 5 and 3, so the
        // second market screen matches the first.
        Assert.Equal(Market, Program.Play("1"));
    }

    [Fact]
    public void GoAwayLoadsTheOpening()
    {
        Program.Play("1");
        // Choice 3 at the gate leads to goAway, which brings back the opening scene.
        Assert.Equal("Приключение в замке\n1. Играть\n", Program.Play("3"));
        Assert.Equal("opening", SceneManager.GetActiveScene().name);
    }
}
