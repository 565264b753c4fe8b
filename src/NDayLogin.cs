/*
 * One tile in the daily login reward row. CheckClaim styles it by comparing its day with the saved
 * "dayLogin": earlier days show a check, the equal day is highlighted as Today and sends its
 * sprite and amount to NDailyLogin, and later days stay plain. Claim stamps the check and flies
 * coins to targetPos, crediting the amount to CoreData as they arrive.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class NDayLogin : MonoBehaviour
{
    public Text amountText;
    public Text dayText;
    public Image check;
    public Image bg;

    public Image i_coin;
    public GameObject coinPrefab;
    public GameObject startPos;
    public GameObject targetPos;

    public int amount;
    public int day;
    public bool isClaim = false;
    Color bgColor;

    void Start()
    {
        // Captured before CheckClaim can recolour the tile, so a claimed tile can restore it.
        bgColor = bg.color;
        Deploy(amount, day);
    }

    private void AddCoin(int coinSplit)
    {
        CoreData.instance.SavePlayerCoin(CoreData.instance.GetPlayerCoin() + coinSplit);
        MapScene.Instance.UpdateCoinAmountLabel();
    }

    private void Save()
    {
        PlayerPrefs.Save();
    }

    public NDayLogin Deploy(int amount, int day)
    {
        this.amount = amount;
        this.day = day;
        amountText.text = amount.ToString();
        dayText.text = "Day " + day;

        // Day 6 is labelled "Day 6+".
        if (day == 6)
        {
            dayText.text = "Day " + day + "+";
        }

        CheckClaim();
        return this;
    }

    public void CheckClaim()
    {
        if (day < PlayerPrefs.GetInt("dayLogin", 1))
        {
            isClaim = true;
            check.gameObject.SetActive(true);
            // A tile that was today before the claim goes back to its own label and colour.
            dayText.text = "Day " + day;
            bg.color = bgColor;
        }
        else if (day == PlayerPrefs.GetInt("dayLogin", 1))
        {           
            dayText.text = "Today";
            bg.color = HexToColor("1EFF0052");
            check.gameObject.SetActive(false);
            // Relies on NDailyLogin.Instance, which that class sets in its Awake.
            NDailyLogin.Instance.SetCurrentDay(i_coin.sprite, this.amount);
        }
        else
        {
            check.gameObject.SetActive(false);
        }
    }

    public void Claim()
    {
        AnimationStamp();
        AnimationCollectCoin();
    }

    public void AnimationStamp()
    {
        check.gameObject.SetActive(true);
        check.gameObject.transform.localScale = Vector3.zero;
        // Scales the mark from zero to 1.4 in 0.25 s, then settles it back to 1 with an overshoot
        // ease.
        LeanTween.scale(check.gameObject.GetComponent<RectTransform>(), Vector3.one * 1.4f, 0.25f)
            .setOnComplete(() =>
            {
                LeanTween.scale(check.gameObject.GetComponent<RectTransform>(), Vector3.one, 0.25f).setEaseOutBack();
            });
    }

    public void AnimationCollectCoin()
    {
        // Two coin runs carry the amount: the first half of it, e.g. 25 → round(12.5) = 12 (Unity
        // rounds halves to even), and the second what is left, 13.
        int firstHalf = Mathf.RoundToInt(amount * 0.5f);
        int count = 10;
        int count2 = 10;

        // Each run spreads its share over ten coins: for 12, coinSplit is 1 and remainder 2, so
        // two coins add 2 and eight add 1, 12 in all; the second half, 13, gives three coins of 2
        // and seven of 1.
        int coinSplit = firstHalf / count;
        int remainder = firstHalf % count;
        int coinSplit2 = (amount - firstHalf) / count2;
        int remainder2 = (amount - firstHalf) % count2;

        RunCoinTimer(remainder, coinSplit, count);

        RunCoinTimer(remainder2, coinSplit2, count2);
        // These two runs pass isFakeCoin, so their coins only animate and credit nothing.
        RunCoinTimer(remainder, coinSplit, count, true);
        RunCoinTimer(remainder, coinSplit, count, true);
    }

    private void RunCoinTimer(int remainder, int coinSplit, int count, bool isFakeCoin = false)
    {
        int maxCount = count;
        // KJTime.Add receives the spawn action, 0.1 and maxCount; each spawned coin gets a random
        // scale of 0.6 to 1.2 and an offset of up to 100 on each axis from startPos.
        KJTime.Add(() =>
        {
            GameObject coin = Instantiate(coinPrefab);
            coin.transform.SetParent(startPos.transform);
            coin.transform.localScale = Vector3.one;
            coin.GetComponent<Canvas>().overrideSorting = true;
            coin.GetComponent<Canvas>().sortingOrder = 10;

            float rateScale = UnityEngine.Random.Range(0.6f, 1.2f);

            coin.transform.localScale = new Vector2(coin.transform.localScale.x * rateScale, coin.transform.localScale.y * rateScale);

            coin.transform.localPosition = Vector3.zero;
            coin.transform.localPosition = new Vector2(
            coin.transform.localPosition.x + UnityEngine.Random.Range(0, 100),
            coin.transform.localPosition.y + UnityEngine.Random.Range(0, 100));
           
            LeanTween.move(coin, targetPos.transform.position, 0.4f).setOnComplete(() =>
            {
                if (!isFakeCoin)
                {
                    // remainder is captured by the closure, so the first coins to arrive each take
                    // one extra until it is spent.
                    if (remainder > 0)
                    {
                        AddCoin(coinSplit + 1);
                        remainder--;
                    }
                    else
                    {
                        AddCoin(coinSplit);
                    }
                }

                maxCount--;
                // Every arrival, fake or not, saves PlayerPrefs.
                Save();
                Destroy(coin);
            });
        }, 0.1f, maxCount);
    }

    Color HexToColor(string hex)
    {
        // Only the first six hex digits are read, as red, green and blue; alpha is always 255.
        byte red = byte.Parse(hex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
        byte green = byte.Parse(hex.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
        byte blue = byte.Parse(hex.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
        return new Color32(red, green, blue, 255);
    }
}
