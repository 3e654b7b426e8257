/*
 * Plays one pooled floating number or status icon. SetDamage hides every child and shows the
 * single text or icon that fits the kind and source of the number, and Play then places the object
 * at the target and starts the animation. While it runs, Update turns the object to match the main
 * camera each frame. Elapsed time divided by duration drives the position curves plus a random
 * drift, a scale curve, and a gradient color on all child renderers. When normalized time reaches
 * 1, the object restores the pose saved at start and hands itself back to DamageNumManager, except
 * in the DamageNumberEditor scene.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using Util;
using Gradient = UnityEngine.Gradient;

public class DamageAnimationController : MonoBehaviour
{

	private TextMesh hurt_Damage;
	private TextMesh normal_Damage;
	private TextMesh recovery_Damage;
	private TextMesh spe_Damage;
	private TextMesh exp_Number;
	private TextMesh silver_Number;
	private TextMesh practice_Number;
	private TextMesh energy_Number;

	/// <summary>
	/// Status icon children. SetDamage shows one of them alone for the matching control effect.
	/// </summary>
	private GameObject xy;
	private GameObject cm;
	private GameObject mh;
	private GameObject ds;
	private GameObject jl;

	/// <summary>
	/// Its rotation orients the drift offsets and its position anchors follow mode. While it is
	/// null, offsets stay in world axes.
	/// </summary>
	private Camera camera;
	/// <summary>
	/// Pool key remembered so the finished object goes back to the list it was taken from.
	/// </summary>
	private DamageNumManager.Type type;

	[HideInInspector]
	public bool isStart;

	public float duration;

	public Gradient gradient;

	public AnimationCurve x;
	[Range(-3, 3)]
	public float random_X;
	public AnimationCurve y;
	[Range(-1, 1)]
	public float random_Y;

	public AnimationCurve scaleCurve;
	public float scaleValue;

	/// <summary>
	/// Seconds since the animation started. Each Do method divides it by duration and clamps it to
	/// 0..1.
	/// </summary>
	float dt;
	/// <summary>
	/// Random drift values chosen in Preview. end_X and end_Y are the drift reached at normalized
	/// time 1.
	/// </summary>
	float start_X, end_X, start_Y, end_Y;
	Vector3 cur_Pos;
	Vector3 cur_Scale;

	[Header("是否播放暴击动画")]
	public bool isCrit;
	[Header("是否跟随摄像机")]
	public bool isFollowCamera;
	/// <summary>
	/// Base x scales of the two damage texts, cached in Awake so SetCrit scales from the prefab
	/// size and not from a size it already changed.
	/// </summary>
	private float hurtScale;
	private float normalScale;

	/// <summary>
	/// Pose captured in Preview and restored by OnReset before the object goes back to the pool.
	/// </summary>
	private Vector3 postion;
	private Quaternion rotation;
	private Vector3 old_scale;

	[HideInInspector]
	public bool isMoveComplete;
	[HideInInspector]
	public bool isScaleComplete;
	[HideInInspector]
	public bool isAlphaComplete;

	/// <summary>
	/// Camera position minus spawn point, taken in Play. Follow mode subtracts it from the current
	/// camera position, which keeps the spawn point fixed relative to the camera.
	/// </summary>
	private Vector3 offsetPos;
	private long targetID;

	private void Awake()
	{
		normal_Damage = transform.Find("Normal_Damage").GetComponent<TextMesh>();
		hurt_Damage = transform.Find("Hurt_Damage").GetComponent<TextMesh>();
		recovery_Damage = transform.Find("Recovery_Damage").GetComponent<TextMesh>();
		spe_Damage = transform.Find("Spe_Damage").GetComponent<TextMesh>();
		exp_Number = transform.Find("Exp_Number").GetComponent<TextMesh>();
		silver_Number = transform.Find("Silver_Number").GetComponent<TextMesh>();
		practice_Number = transform.Find("Practice_Number").GetComponent<TextMesh>();
		// Energy_Number is looked up with a null-conditional, so prefabs without that child still
		// initialize here.
		energy_Number = transform.Find("Energy_Number")?.GetComponent<TextMesh>();

		xy = transform.Find("xy").gameObject;
		cm = transform.Find("cm").gameObject;
		mh = transform.Find("mh").gameObject;
		ds = transform.Find("ds").gameObject;
		jl = transform.Find("jl").gameObject;

		hurtScale = hurt_Damage.transform.localScale.x;
		normalScale = normal_Damage.transform.localScale.x;

		if (Game.CameraContrller.instance != null)
		{
			//伤害飘字专用摄像机
			camera = Game.CameraContrller.instance.damageCamera;
		}

		// Falls back to any object tagged HUDCamera. When neither source exists, camera stays null
		// and offsets are not rotated.
		if (camera == null)
		{
			GameObject cam = GameObject.FindWithTag("HUDCamera");
			if (cam != null)
			{
				camera = cam.GetComponent<Camera>();
			}
		}

		isStart = false;
	}
	void Update()
	{
		// Faces the number the same way as the main camera every frame, even before Play.
		transform.rotation = Camera.main.transform.rotation;

		if (isStart)
		{
			// dt only advances while isStart is set, so a stopped object keeps its time at zero.
			dt += Time.deltaTime;
			DoMove();
			DoScale();
			DoAlpha();
		}

		if (SceneManager.GetActiveScene().name == "DamageNumberEditor")
		{
			return;
		}

		if (isMoveComplete && isScaleComplete && isAlphaComplete)
		{
			isMoveComplete = false;
			isScaleComplete = false;
			isAlphaComplete = false;
		}
	}

	void DoAlpha()
	{
		// Renderers are gathered every frame, so the text chosen by SetDamage is included. Hidden
		// children are left out because GetComponentsInChildren without arguments skips inactive
		// objects.
		Renderer[] rs = GetComponentsInChildren<Renderer>();

		float dt = Mathf.Clamp01(this.dt / duration);

		// The gradient color, alpha included, replaces each material color, so a fade-out is set
		// at the gradient's right end.
		Color color = gradient.Evaluate(dt);
		foreach (var item in rs)
		{
			item.material.color = color;
		}
	}

	void DoScale()
	{
		float dt = Mathf.Clamp01(this.dt / duration);
		float value = scaleCurve.Evaluate(dt);
		// Example: scaleValue 2 and a curve value of 1.5 at this time give a uniform scale of 3.
		transform.localScale = value * Vector3.one * scaleValue;
	}

	void DoMove()
	{
		float dt = Mathf.Clamp01(this.dt / duration);

		// Offset is the curve value plus a linear drift toward end_X. For example, duration 1, dt
		// 0.25, end_X 2 and x(0.25) = 0.5 give 0.5 + 0.5 = 1.
		float x_X = x.Evaluate(dt) + Mathf.Lerp(0, end_X, dt);
		float y_Y = y.Evaluate(dt) + Mathf.Lerp(0, end_Y, dt);
		// Follow mode rebuilds the spawn point from the current camera position, so the number
		// travels with the camera. Otherwise it is anchored at cur_Pos from Preview.
		if (isFollowCamera && camera != null)
		{
			transform.position = camera.transform.position - offsetPos + WorldToHudCameraPos(new Vector3(x_X, y_Y, 0));
		}
		else
		{
			transform.position = cur_Pos + WorldToHudCameraPos(new Vector3(x_X, y_Y, 0));
		}
		// Clamp01 returns exactly 1 once dt reaches duration, so this equality ends the animation
		// on the first frame past the end.
		if (dt == 1)
		{
			isStart = false;
			// Time and pose are reset before pooling so the next Play starts from zero.
			this.dt = 0;
			OnReset();
			if (SceneManager.GetActiveScene().name == "DamageNumberEditor")
			{
				return;
			}

			DamageNumManager.Instance.RecoverNumberPool(type, gameObject);
		}

	}

	Vector3 Vector3Random(Vector3 min, Vector3 max)
	{
		return new Vector3()
		{
			x = Random.Range(min.x, max.x),
			y = Random.Range(min.y, max.y),
			z = Random.Range(min.z, max.z)
		};
	}

	/// <summary>
	/// Rotating by the camera keeps the x/y offset in the camera's view plane. Without a camera,
	/// the offset uses world x and y.
	/// </summary>
	Vector3 WorldToHudCameraPos(Vector3 target)
	{
		if (camera == null)
		{
			return target;
		}
		return camera.transform.rotation * target;
	}

	/// <summary>
	/// Saves the current pose for OnReset, picks drift ends uniformly within ±random_X and
	/// ±random_Y, and starts the clock. cur_Pos is the anchor when follow mode is off.
	/// </summary>
	public void Preview()
	{
		postion = transform.position;
		rotation = transform.rotation;
		old_scale = transform.localScale;

		start_X = Random.Range(-random_X, random_X);
		end_X = Random.Range(-random_X, random_X);
		start_Y = Random.Range(-random_Y, random_Y);
		end_Y = Random.Range(-random_Y, random_Y);
		cur_Pos = transform.position;
		cur_Scale = Vector3.one * scaleValue;
		isStart = true;
	}


	/// <summary>
	/// Must run before Play, because it chooses which child is visible and what it reads. Every
	/// child, icons included, is hidden first so a reused object carries nothing over.
	/// </summary>
	public void SetDamage(DamageNumManager.Type type, string value, bool isSelf, int hurtType)
	{
		this.type = type;

		foreach (Transform trans in transform)
		{
			trans.gameObject.SetActive(false);
		}

		isCrit = false;

		if (type == DamageNumManager.Type.Normal)//怪物伤害
		{
			// Numbers not from the local side and not on a pet use the normal and special texts.
			// The else branch uses the hurt text.
			if (!isSelf && !Game.PetManager.Instance.HasPet(targetID))//不是自己的伤害
			{
				isCrit = hurtType == 1;

				switch ((ProtoMessage.Damage_Type)hurtType)
				{
					case ProtoMessage.Damage_Type.normal:
						normal_Damage.gameObject.SetActive(true);
						normal_Damage.text = value;
						break;
					case ProtoMessage.Damage_Type.dodge:
						normal_Damage.gameObject.SetActive(true);
						// int.Parse throws if value is not an integer. A zero value shows the
						// dodge marker alone.
						normal_Damage.text = "s" + (int.Parse(value) == 0 ? string.Empty : value);
						break;
					case ProtoMessage.Damage_Type.parry:
						normal_Damage.gameObject.SetActive(true);
						normal_Damage.text = "g" + value;
						break;
					case ProtoMessage.Damage_Type.rift:
						spe_Damage.gameObject.SetActive(true);
						spe_Damage.text = "c" + value;
						break;
					case ProtoMessage.Damage_Type.crit:
						normal_Damage.gameObject.SetActive(true);
						normal_Damage.text = value;
						isCrit = true;
						SetCrit(false);
						break;
					case ProtoMessage.Damage_Type.vertigo:
						xy.SetActive(true);
						break;
					case ProtoMessage.Damage_Type.silence:
						cm.SetActive(true);
						break;
					case ProtoMessage.Damage_Type.confused:
						mh.SetActive(true);
						break;
					case ProtoMessage.Damage_Type.@fixed:
						ds.SetActive(true);
						break;
					case ProtoMessage.Damage_Type.notreat:
						jl.SetActive(true);
						break;
				}
			}
			else//自己的伤害
			{
				switch ((ProtoMessage.Damage_Type)hurtType)
				{
					case ProtoMessage.Damage_Type.dodge:
						spe_Damage.gameObject.SetActive(true);
						spe_Damage.text = "s" + (int.Parse(value) == 0 ? string.Empty : value);
						break;
					case ProtoMessage.Damage_Type.parry:
						spe_Damage.gameObject.SetActive(true);
						spe_Damage.text = "g" + value;
						break;
					case ProtoMessage.Damage_Type.vertigo:
						xy.SetActive(true);
						break;
					case ProtoMessage.Damage_Type.silence:
						cm.SetActive(true);
						break;
					case ProtoMessage.Damage_Type.confused:
						mh.SetActive(true);
						break;
					case ProtoMessage.Damage_Type.@fixed:
						ds.SetActive(true);
						break;
					case ProtoMessage.Damage_Type.notreat:
						jl.SetActive(true);
						break;
					default:
						isCrit = hurtType == 1;
						// A zero value leaves the text empty. When hurtType is 1, SetCrit(true)
						// adds the crit marker.
						hurt_Damage.text = int.Parse(value) == 0 ? string.Empty : value;
						if (isCrit) SetCrit(true);
						hurt_Damage.gameObject.SetActive(true);
						break;
				}
			}
		}
		else
		{
			switch (type)
			{
				case DamageNumManager.Type.RecoveryHP:
					// Recovery numbers appear only for the local side. Otherwise the object stays
					// blank but still animates.
					if (isSelf)
					{
						recovery_Damage.gameObject.SetActive(true);
						recovery_Damage.text = value;
					}
					break;
				case DamageNumManager.Type.Exp:
					exp_Number.gameObject.SetActive(true);
					exp_Number.text = value;
					break;
				case DamageNumManager.Type.Silver:
					silver_Number.gameObject.SetActive(true);
					silver_Number.text = value;
					break;
				case DamageNumManager.Type.Practice:
					practice_Number.gameObject.SetActive(true);
					practice_Number.text = value;
					break;

				case DamageNumManager.Type.Energy:
					energy_Number.gameObject.SetActive(true);
					energy_Number.text = value;
					break;
				default:
					break;
			}
		}
	}

	/// <summary>
	/// Sets the spawn point and records the camera offset used in follow mode. Preview then saves
	/// this spawn pose and starts.
	/// </summary>
	public void Play(Vector3 target, long targetID)
	{
		this.targetID = targetID;
		transform.position = target;
		if (camera != null)
		{
			offsetPos = camera.transform.position - target;
		}
		Preview();
	}

	/// <summary>
	/// isSelf picks the hurt text or the normal text. With isCrit, the text gets a leading marker
	/// and its cached base scale. Without it, the text is enlarged to 1.2 times that base, e.g.
	/// base 0.5 becomes 0.6.
	/// </summary>
	void SetCrit(bool isSelf)
	{
		if (isSelf)
		{
			hurt_Damage.text = (isCrit ? "b" : "") + hurt_Damage.text ;
			hurt_Damage.transform.localScale = isCrit ? Vector3.one * hurtScale : Vector3.one * (hurtScale * 1.2f);
		}
		else
		{
			normal_Damage.text = (isCrit ? "b" : "") + normal_Damage.text ;
			normal_Damage.transform.localScale = isCrit ? Vector3.one * normalScale : Vector3.one * (normalScale * 1.2f);

		}
	}

	/// <summary>
	/// Detaches from any parent and restores the pose saved in Preview. The near-instant DOTween
	/// fade brings every active child material back to full alpha after the gradient's final color.
	/// </summary>
	public void OnReset()
	{
		transform.SetParent(null);
		transform.position = postion;
		transform.rotation = rotation;
		transform.localScale = old_scale;
		Renderer[] rs = GetComponentsInChildren<Renderer>();
		foreach (var r in rs)
		{
			r.material.DOFade(1, 0.01f).SetEase(Ease.Linear);
		}
	}

}
