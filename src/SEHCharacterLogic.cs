using System.Collections;
using UnityEngine;

/// <summary>
/// The state of the running pet: death, the power-up in use and its time left, the rocket and
/// cannon, paragliding, the big ball, fights, and the counts that missions and achievements read.
/// </summary>
public class SEHCharacterLogic : MonoBehaviour
{
    public enum RocketStatue
    {
        None,
        Fly
    }

    public enum CannonStatue
    {
        None,
        Shoot
    }

    public RocketStatue pRocketStatue { get; set; }
    public CannonStatue pCannonStatue { get; set; }

    public bool pIsDie { get; set; }
    public bool pIsFight { get; set; }

    /// <summary>
    /// The power-up in use, empty when none.
    /// </summary>
    public string pCurPropName { get; set; } = string.Empty;
    public float pTimerLeftPercent { get; set; }
    public float pSpecialLeft { get; set; }

    public bool pIsParagliding { get; set; }
    public int pParaglidingCount { get; set; }
    public int pParaglidingTotalCount { get; set; }

    public bool pIsBigBoll { get; set; }
    public int pBigBollCount { get; set; }
    public int pBigBollTotalCount { get; set; }

    public bool pIsCannon { get; set; }
    public int pCannonCount { get; set; }
    public int pCannonTotalCount { get; set; }

    public bool IsPlayerDie() { return pIsDie; }
    public bool IsUsePropFun() { return pCurPropName != string.Empty && pTimerLeftPercent > 0f; }
    public string GetCurPropName() { return pCurPropName; }
    public bool IsParagliding() { return pIsParagliding; }
    public bool isUseBigBoll() { return pIsBigBoll; }
    public bool IsUseCannon() { return pIsCannon; }
    public bool IsBehaviorStatusFight() { return pIsFight; }

    /// <summary>
    /// The seconds a boost start flies.
    /// </summary>
    public float RocketTime = 3f;

    /// <summary>
    /// The boost start: the pet takes off on a rocket and lands RocketTime seconds later.
    /// </summary>
    public void CallRocket()
    {
        pRocketStatue = RocketStatue.Fly;
        StartCoroutine(RocketFly());
    }

    IEnumerator RocketFly()
    {
        yield return new WaitForSeconds(RocketTime);
        pRocketStatue = RocketStatue.None;
    }

    public void ResetParaglidingInfo() { pParaglidingCount = 0; }
    public void ResetBigBollInfo() { pBigBollCount = 0; }
    public void ResetCannonInfo() { pCannonCount = 0; }
}
