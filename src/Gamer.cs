/*
 * Holds the player's reputation, gold and magic as public counters; the Change methods add a
 * signed delta, Reset restores the start values, and Set overwrites all three at once.
 */
using UnityEngine;

public class Gamer : MonoBehaviour
{
    public int reputation;
    public int gold;
    public int magic;
    public int startReputation;
    public int startGold;
    public int startMagic;

    public void ChangeReputation(int deltaReputation)
    {
        reputation += deltaReputation;
    }
    public void ChangeMoney(int deltaMoney)
    {
        gold += deltaMoney;
    }

    public void ChangeMagic(int deltaMagic)
    {
        magic += deltaMagic;
    }

    /// <summary>
    /// Copies each start value over its current counter, discarding every earlier change.
    /// </summary>
    public void Reset()
    {
        gold = startGold; 
        reputation = startReputation;
        magic = startMagic;
    }
    public void Set(int reputation, int gold, int magic)
    {
        this.reputation = reputation;
        this.gold = gold;
        this.magic = magic;
    }
}
