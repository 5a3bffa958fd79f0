// Stand-in for the RPG kit's components: the values that the scripts read and set.
using UnityEngine;

public class StatusC : MonoBehaviour {
	public int health, maxHealth, mana, maxMana, exp, maxExp, level, addAtk, addMatk;
}

public class PlayerInputControllerC : MonoBehaviour {
	public float stamina;
}

public class AttackTriggerC : MonoBehaviour {
	public GameObject mainModel;
}

public class CharacterMotorC : MonoBehaviour {
	public CharacterMotorMovement movement = new CharacterMotorMovement ();
}

public class CharacterMotorMovement {
	public float gravity;

	public override string ToString () {
		return "gravity " + gravity;
	}
}

public class PlayerMecanimAnimationC : MonoBehaviour {
	public Animator animator;
}

// Keeps what the shot is given.
public class BulletStatusC : MonoBehaviour {
	public int str, matk;
	public string shooterTag;
	public GameObject shooter;

	public void Setting (int str, int matk, string tag, GameObject shooter) {
		this.str = str;
		this.matk = matk;
		shooterTag = tag;
		this.shooter = shooter;
	}
}
