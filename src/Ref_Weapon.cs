/// <summary>
/// One row of weapons.csv: the weapon's base stats and the prefab indices it shoots with.
/// </summary>
public class Ref_Weapon {

	public int W_DAMAGE;
	public int W_DAMAGE_PLUS;
	public int W_HEAD_PERSENT;
	public int W_HEAD_DAMAGE;
	public int W_DOUBLE_PERSENT;
	public int W_BULLET;
	public int W_PASS_PERSENT;
	public float W_RELOADTIME;
	public float W_AT_SPEED;
	public int W_BULLET_INDEX;
	public int W_GUNFIRE_INDEX;
	public int W_BULLET_EMPTY_INDEX;
	public float W_BULLET_X_POS;
}
