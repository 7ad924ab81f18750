using UnityEngine;
using UnityEngine.UI;



public class HealthBar1 : MonoBehaviour
{
    public Image hpBar;
    public Image mpBar;
    public Text hpText;
    public Text mpText;


    GameObject player;
    StatusC stat;
    // Use this for initialization
    void Start()
    {
        if (!player)
        { player = GameObject.FindWithTag("Player"); }

        stat = player.GetComponent<StatusC>();
    }

    // Update is called once per frame
    void Update()
    {
        int maxHP = stat.maxHealth;
        float curHP = stat.health;
        int maxMP = stat.maxMana;
        float curMP = stat.mana;

        // calculate hp, a fraction between 0 - 1
        float hpPct = curHP / maxHP;
        float mpPct = curMP / maxMP;

        // calculate the health percentage that the bar is filled to in that frame
        //scale can never be greater than one

        if (hpPct > hpBar.fillAmount)
        {
            // Moves 1 fill per real second, ignoring Time.timeScale, so the bar still animates
            // while paused. At 60 fps that is about 0.017 per frame.
            hpBar.fillAmount += 1f * Time.unscaledDeltaTime;
            if (hpBar.fillAmount > hpPct)
            {
                // Clamp stops the overshoot so the bar settles exactly on the target instead of
                // oscillating.
                hpBar.fillAmount = hpPct;
            }
        }

        if (hpPct < hpBar.fillAmount)
        {
            hpBar.fillAmount -= 1f * Time.unscaledDeltaTime;
            if (hpBar.fillAmount < hpPct)
            {
                hpBar.fillAmount = hpPct;
            }
        }


        if (mpBar.fillAmount <= 1f)
        { mpBar.fillAmount = mpPct; }
        

        if (hpText)
        {
            hpText.text = curHP.ToString() + "/" + maxHP.ToString();
        }

        if (mpText)
        {
            // Mana is floored so fractional values display as whole numbers.
            mpText.text = Mathf.FloorToInt(curMP).ToString() + "/" + maxMP.ToString();
        }


    }

}
