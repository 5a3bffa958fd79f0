using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Fills the health, power and stamina images each frame from the player's components, and heals 40
/// on potion pickup.
/// </summary>
public class NewHealthBarC : MonoBehaviour
{
	public Image health;
	private float maxHp;
	public Image power;
	public Image stamina;
	private double healthChange = 0;
	
	public GUIStyle textStyle;
	public GUIStyle hpTextStyle;
	
	public GameObject player; // player object, used to get the values from stats
	public Vector2 maxHpBarPosition = new Vector2(20,20);
	public Vector2 hpBarPosition = new Vector2(152,48); // HP bar position
	public Vector2 mpBarPosition = new Vector2(152,71);  // MP bar position
	public Vector2 expBarPosition = new Vector2(152,94); // EXP level bar position
	public Vector2 levelPosition = new Vector2(24,86);   // level number
	public int maxHpBarWidth = 310;  // width of the HP bar
	public int maxHpBarHeigh = 115; // only set this one to scale whole GUI
	public int barHeight = 19;       // height of the hp bars
	public int expBarHeight = 8;     // height of the experience bar
	public float barMultiply = 1.6f;  // for maxHp>100 - Multiplies the hp bar
	private float hptext = 100;       // to check in ongui whether the hp bar finished drawing already

	void Start(){
		maxHp = player.GetComponent<StatusC>().maxHealth;
	}
    /// <summary>
    /// Awake runs before Start, so the tag lookup fills player before Start reads maxHealth.
    /// </summary>
    void Awake()
    {
		// no player selected in inspector?... look for player gameobject
		if(!player) player = GameObject.FindWithTag("Player");
		// With the default multiplier this is 100 * 1.6 = 160.
		hptext = 100 * barMultiply;
    }

    /// <summary>
    /// Health never exceeds maxHealth. For example, health 90, max 100 and amount 40 gives 100.
    /// </summary>
    public void increaseHealth(int amount)
    {
        if (player.GetComponent<StatusC>().health + amount < player.GetComponent<StatusC>().maxHealth)
        {
			player.GetComponent<StatusC>().health += amount;
		}
		else
		{
			player.GetComponent<StatusC>().health = player.GetComponent<StatusC>().maxHealth;
		}
	}

	void Update(){
		// A getTime of 50 gives a fill of 0.5. Image.fillAmount clamps to the 0 to 1 range.
		power.fillAmount = (float)(player.GetComponent<QuestProgress>().getTime() / 100d);
		// Health is divided by a fixed 200, so 100 health fills half the bar.
		healthChange = player.GetComponent<StatusC>().health / 200d;
		health.fillAmount = (float)healthChange;
		// Below 0.08, which is under 16 health, the bar shows empty.
		if (health.fillAmount < 0.08) {
			health.fillAmount = 0f;
		}
		stamina.fillAmount = player.GetComponent<PlayerInputControllerC>().stamina / 100f;
	}
	// just the ongui part
	void OnGUI(){
		// no player in scene
		if(!player) return;
		// read from stats
		
		float maxhp = player.GetComponent<StatusC>().maxHealth;
		// For example, health 50 of 100 with barMultiply 1.6 gives 80.
		float hp = player.GetComponent<StatusC>().health * 100 / maxhp * barMultiply;
		float maxmp = player.GetComponent<StatusC>().maxMana;
		float mp = player.GetComponent<StatusC>().mana * 100 / maxmp * barMultiply;
		float maxexp = player.GetComponent<StatusC>().maxExp;
		float exp = player.GetComponent<StatusC>().exp * 100 / maxexp * barMultiply;
		float level = player.GetComponent<StatusC>().level;
		int intHp =player.GetComponent<StatusC>().health;
		int intMp = player.GetComponent<StatusC>().mana;
		
		

	}
	
	
	void OnTriggerEnter(Collider other) {
		// Matching by name lets both a placed potion and an instantiated copy, which Unity names
		// with "(Clone)", heal the player.
		if (other.gameObject.name == "PotionC" || other.gameObject.name == "PotionC(Clone)") {
			increaseHealth (40);
		}
	}
}
