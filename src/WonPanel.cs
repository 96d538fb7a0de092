/*
 * LoadInformation writes the DTO's diamond reward into the Reward label and then activates the
 * panel.
 */
using UnityEngine;
using Midelio;

public class WonPanel : MonoBehaviour
{
    [HideInInspector] public string AmountXp;

    [HideInInspector] public string AmountCoins;

    public UILabel Reward;
  

  
    public int CoinPercentageOffset = 10;

    public void LoadInformation(StoryDTO dto)
    {
        this.Reward.text = dto.DiamondsReward.ToString();
        this.gameObject.SetActive(true);
    }
}
