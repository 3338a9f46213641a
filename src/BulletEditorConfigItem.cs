/*
 * Holds one bullet's configuration as two groups of fields, Attack* and Explore*, each with
 * offsets, scales, rotations and a sound name, plus fly speed, hit colour and extra parameters.
 * Each underscore field has a property of the same name that reads and writes it with no checks.
 * GetOrder builds a new name/type table, but it lists only 27 of the 35 underscore fields: the six
 * rotation fields and the two sound names are left out. The two EffectEditorConfigItem references
 * and CurActionStep are not listed either.
 */
using System;

[Serializable]
public class BulletEditorConfigItem : BaseProtocol
{
	public int _BulletId;
	/// <summary>
	/// Starts as the non-empty name "EmptyEffect" rather than null, so an instance that is never
	/// filled in still carries a resource name. _ExploreRes below has the same default.
	/// </summary>
	public string _BulletResName = "EmptyEffect";
	public float _BulletShowTime;
	public float _AttackEffectLastTime;
	public float _AttackScaleX;
	public float _AttackScaleY;
	public float _AttackScaleZ;
	/// <summary>
	/// Scale has a fourth W component alongside X, Y and Z, and GetOrder lists all four for both
	/// the attack and explosion scales.
	/// </summary>
	public float _AttackScaleW;
	/// <summary>
	/// The attack rotation fields have no GetOrder row. They start at 0 and hold only what code
	/// assigns, and the explosion rotations are the same.
	/// </summary>
	public float _AttackRotationX;
	public float _AttackRotationY;
	public float _AttackRotationZ;
	/// <summary>
	/// Starts as an empty string, so reading it gives "" rather than null until something else is
	/// assigned. It has no GetOrder row, and neither does _ExploreSoundName.
	/// </summary>
	public string _AttackSoundName = string.Empty;
	/// <summary>
	/// Declared as int but listed in GetOrder as "Int32", which is the same type under its
	/// framework name. HurtPosition is listed the same way, while HitColor is listed as "int".
	/// </summary>
	public int _AttackTargetPosition;
	public float _AttackX;
	public float _AttackY;
	public float _AttackZ;
	public int _HurtPosition;
	/// <summary>
	/// Object reference with no initializer, so it is null until assigned. Neither this nor
	/// BulletExploreEffect appears in GetOrder.
	/// </summary>
	public EffectEditorConfigItem BulletAttackEffect;	
	//攻击Effect	
	public string _ExploreRes = "EmptyEffect";
	public float _ExploreLastTime;
	/// <summary>
	/// Listed in GetOrder between ExploreLastTime and ExploreDelayTime, the same position it has
	/// among the field declarations.
	/// </summary>
	public float _FlySpeed;
	public float _ExploreDelayTime;
	public float _ExploreX;
	public float _ExploreY;
	public float _ExploreZ;
	public float _ExploreScaleX;
	public float _ExploreScaleY;
	public float _ExploreScaleZ;
	public float _ExploreScaleW;
	public float _ExploreRotationX;
	public float _ExploreRotationY;
	public float _ExploreRotationZ;
	public string _ExploreSoundName = string.Empty;
	public int _HitColor;
	public float _ColorLastTime;
	//爆炸Effect
	public EffectEditorConfigItem BulletExploreEffect;
	//超级打击专用
	public int CurActionStep = 0;
	//额外参数
	public string _ExtParams = string.Empty;

	/// <summary>
	/// Each call allocates a new array. Each row is a property name with a type string, and the
	/// rows follow field declaration order with the omitted fields skipped. For example,
	/// AttackScaleW is followed directly by AttackTargetPosition because the three rotation fields
	/// between them have no rows.
	/// </summary>
	public string[,] GetOrder()
	{
		return new string[,]{
			{"BulletId","int"},
			{"BulletResName","string"},
			{"BulletShowTime","float"},
			{"AttackEffectLastTime","float"},
			{"AttackScaleX","float"},
			{"AttackScaleY","float"},
			{"AttackScaleZ","float"},
			{"AttackScaleW","float"},
			{"AttackTargetPosition","Int32"},
			{"AttackX","float"},
			{"AttackY","float"},
			{"AttackZ","float"},
			{"HurtPosition","Int32"},
			{"ExploreRes","string"},
			{"ExploreLastTime","float"},
			{"FlySpeed","float"},
			{"ExploreDelayTime","float"},
			{"ExploreX","float"},
			{"ExploreY","float"},
			{"ExploreZ","float"},
			{"ExploreScaleX","float"},
			{"ExploreScaleY","float"},
			{"ExploreScaleZ","float"},
			{"ExploreScaleW","float"},
			{"HitColor","int"},
			{"ColorLastTime","float"},
			{"ExtParams","string"},
		};
	}

	/// <summary>
	/// Like every property in this class, this one has no validation. Any value passes straight to
	/// the field, so assigning null to BulletResName or ExploreRes replaces their "EmptyEffect"
	/// default with null.
	/// </summary>
	public int BulletId
	{
		set { _BulletId = value; }
		get { return _BulletId; }
	}

	public string BulletResName
	{
		set { _BulletResName = value; }
		get { return _BulletResName; }
	}

	public float BulletShowTime
	{
		set { _BulletShowTime = value; }
		get { return _BulletShowTime; }
	}

	public float AttackEffectLastTime
	{
		set { _AttackEffectLastTime = value; }
		get { return _AttackEffectLastTime; }
	}

	public float AttackScaleX
	{
		set { _AttackScaleX = value; }
		get { return _AttackScaleX; }
	}

	public float AttackScaleY
	{
		set { _AttackScaleY = value; }
		get { return _AttackScaleY; }
	}

	public float AttackScaleZ
	{
		set { _AttackScaleZ = value; }
		get { return _AttackScaleZ; }
	}

	public float AttackScaleW
	{
		set { _AttackScaleW = value; }
		get { return _AttackScaleW; }
	}

	public float AttackRotationX
	{
		set { _AttackRotationX = value; }
		get { return _AttackRotationX; }
	}

	public float AttackRotationY
	{
		set { _AttackRotationY = value; }
		get { return _AttackRotationY; }
	}

	public float AttackRotationZ
	{
		set { _AttackRotationZ = value; }
		get { return _AttackRotationZ; }
	}

	public string AttackSoundName
	{
		set { _AttackSoundName = value; }
		get { return _AttackSoundName; }
	}

	public int AttackTargetPosition
	{
		set { _AttackTargetPosition = value; }
		get { return _AttackTargetPosition; }
	}

	public float AttackX
	{
		set { _AttackX = value; }
		get { return _AttackX; }
	}

	public float AttackY
	{
		set { _AttackY = value; }
		get { return _AttackY; }
	}

	public float AttackZ
	{
		set { _AttackZ = value; }
		get { return _AttackZ; }
	}

	public int HurtPosition
	{
		set { _HurtPosition = value; }
		get { return _HurtPosition; }
	}

	public string ExploreRes
	{
		set { _ExploreRes = value; }
		get { return _ExploreRes; }
	}

	public float ExploreLastTime
	{
		set { _ExploreLastTime = value; }
		get { return _ExploreLastTime; }
	}

	public float FlySpeed
	{
		set { _FlySpeed = value; }
		get { return _FlySpeed; }
	}

	public float ExploreDelayTime
	{
		set { _ExploreDelayTime = value; }
		get { return _ExploreDelayTime; }
	}

	public float ExploreX
	{
		set { _ExploreX = value; }
		get { return _ExploreX; }
	}

	public float ExploreY
	{
		set { _ExploreY = value; }
		get { return _ExploreY; }
	}

	public float ExploreZ
	{
		set { _ExploreZ = value; }
		get { return _ExploreZ; }
	}

	public float ExploreScaleX
	{
		set { _ExploreScaleX = value; }
		get { return _ExploreScaleX; }
	}

	public float ExploreScaleY
	{
		set { _ExploreScaleY = value; }
		get { return _ExploreScaleY; }
	}

	public float ExploreScaleZ
	{
		set { _ExploreScaleZ = value; }
		get { return _ExploreScaleZ; }
	}

	public float ExploreScaleW
	{
		set { _ExploreScaleW = value; }
		get { return _ExploreScaleW; }
	}

	public float ExploreRotationX
	{
		set { _ExploreRotationX = value; }
		get { return _ExploreRotationX; }
	}

	public float ExploreRotationY
	{
		set { _ExploreRotationY = value; }
		get { return _ExploreRotationY; }
	}

	public float ExploreRotationZ
	{
		set { _ExploreRotationZ = value; }
		get { return _ExploreRotationZ; }
	}
	
	/// <summary>
	/// Assigning null here, or to AttackSoundName, removes the empty-string default and makes later
	/// reads return null.
	/// </summary>
	public string ExploreSoundName
	{
		set { _ExploreSoundName = value; }
		get { return _ExploreSoundName; }
	}
	
	public int HitColor
	{
		set { _HitColor = value; }
		get { return _HitColor; }
	}
	
	public float ColorLastTime
	{
		set { _ColorLastTime = value; }
		get { return _ColorLastTime; }
	}
	
	/// <summary>
	/// ExtParams is the last GetOrder row and the last field declared, and it starts as an empty
	/// string.
	/// </summary>
	public string ExtParams
	{
		set { _ExtParams = value; }
		get { return _ExtParams; }
	}
}
