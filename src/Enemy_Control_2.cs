/*
 * Runs one enemy through an idle, search, attack, wait and death state machine each frame,
 * steering a NavMeshAgent toward the scene object named "PlayerTarget" and spawning an attack
 * prefab after a windup. Damage arrives through four message-style handlers that skip dead enemies
 * and pass into Hit or Hit_Knock. Those subtract hp, redraw the bar, show damage text and flash
 * the renderers. For bosses (Type_Monster 1), Check_Phase swaps in stats from Phase_Ability as hp
 * falls. On death, GetItems credits gold and experience and rolls each item drop separately. Each
 * GIVELV call builds on the current values, so repeated calls compound.
 */
using UnityEngine;
using System.Collections;
using JsonFx.Json;
using System;

public class Enemy_Control_2 : MonoBehaviour {

	public int Type_Monster; //Type_Monster이 1이면 보스, 몹일경우 0
	public bool Range_View;
	public int Lv;
	public int hp;
	int Max_hp;
	public int Damage;
	public float Speed;
	public float At_DelayAnimation; //때릴때 딜레이
	/// <summary>
	/// Minimum seconds between attack windups, measured by at_interval_pre.
	/// </summary>
	public float at_interval;
	public float at_aftertime; //후딜
	public int GetExp;
	public int GetGold;
	public int GemPersent;
	public int MedicPersent;
	public int BulletPersent;
	public int Block_GRAY_Persent;
	public int Block_GOLD_Persent;
	public int Box_Normal_Persent;
	public int Box_Magic_Persent;
	public int Key_Persent;
	public int SoulPersent;
	public GameObject SoulObject; // 소울 오브젝트
	/// <summary>
	/// Attack timer, added to in Update only while the state machine runs, so it pauses during
	/// knockback or when GameState is not 0.
	/// </summary>
	float at_interval_pre = 0;
	
	public float activedist; // 감지 거리
	public float attackdist; // 인식 거리
	public bool Immune_Knock; // 고정( 밀려남 면역 )
	public bool Tower;
	/// <summary>
	/// True for the 0.3 s of Knockback; Update skips the whole state machine while it is set.
	/// </summary>
	[HideInInspector] public bool Knockbacking;
	public Rigidbody ThisRigid;

	Color Color_Normal;
	public STATE_PHASE phase; // 보스 페이즈
	/// <summary>
	/// Index 0 feeds phase P1 and index 1 feeds phase P2, so a boss needs at least two entries.
	/// </summary>
	public PhaseAbilty[] Phase_Ability; // 능력치 리스트
	[System.Serializable]
	public class PhaseAbilty // 능력치 리스트 클래스
	{
		public float p_speed;
		public float p_at_interval;
		public float p_at_waittime;
		public float p_activedist;
		public float p_attackdist;
		public GameObject p_bim;
		public GameObject p_bim_range;
	}
	/// <summary>
	/// Update starts a new attack coroutine every frame in ATTACK state; this flag lets only one
	/// windup run at a time.
	/// </summary>
	bool ATTACKING;


	public GameObject HpBar_Par;
	public GameObject HpBar;
	public Animator playerani;

	public GameObject bim;
	public GameObject bim_pos;
	public GameObject bim_ranage;
	public GameObject Text_Pos; // Tap text
	
	public STATE_MON state = STATE_MON.IDLE;
	public enum STATE_MON 
	{
		SEARCH,
		ATTACK,
		DEATH,
		IDLE,
		WAIT,
	};

	public enum STATE_PHASE
	{
		P0,
		P1,
		P2
	};

	Transform target;
	float dist;
	NavMeshAgent navMeshAgent;
	/// <summary>
	/// Destroyed only on the first transition to DEATH, so the corpse stops colliding while its
	/// death animation plays.
	/// </summary>
	public Collider[] col;
	/// <summary>
	/// Start reads element 0's colour as the restore colour, so at least one entry is required.
	/// </summary>
	public GameObject[] rgbob;
	
	public AudioClip sfx_die;
	
	/// <summary>
	/// Set by the killing hit; all four damage entry points check it, while Hit and Hit_Knock
	/// themselves do not.
	/// </summary>
	bool Death;

	/// <summary>
	/// Scales stats linearly with level, truncating each gain: hp gains 7.5% per level and the
	/// other values 2%. With hp 200 and Lv 4, hp becomes 200 + (int)60 = 260 and Max_hp becomes
	/// 260. With gold 50, gold becomes 50 + (int)4 = 54. MedicPersent and BulletPersent are not
	/// scaled.
	/// </summary>
	public void GIVELV(int getlv_)
	{
		Lv = getlv_;
		hp = hp + (int)(Lv * hp * 0.075f);
		Max_hp = hp;
		GetGold = GetGold + (int)(Lv * GetGold * 0.02f);
		GetExp = GetExp + (int)(Lv * GetExp * 0.02f);
		GemPersent = GemPersent + (int)(Lv * GemPersent * 0.02f);
		Block_GRAY_Persent = Block_GRAY_Persent + (int)(Lv * Block_GRAY_Persent * 0.02f);
		Block_GOLD_Persent = Block_GOLD_Persent + (int)(Lv * Block_GOLD_Persent * 0.02f);
		Box_Normal_Persent = Box_Normal_Persent + (int)(Lv * Box_Normal_Persent * 0.02f);
		Box_Magic_Persent = Box_Magic_Persent + (int)(Lv * Box_Magic_Persent * 0.02f);
		SoulPersent = SoulPersent + (int)(Lv * SoulPersent * 0.02f);
		Key_Persent = Key_Persent + (int)(Lv * Key_Persent * 0.02f);
	}

	void Check_Phase()
	{
		float hprate = (float)hp / (float)Max_hp;
		// Phases only advance: P0 to P1 in the middle band, and P0 or P1 to P2 at 0.3 or below. The
		// ratio is read before this hit's damage is subtracted, so with Max_hp 1000 a hit from 700
		// down to 600 switches on the following hit, not this one.
		if (hprate <= 0.65f && hprate > 0.3f && phase == STATE_PHASE.P0)
		{
			phase = STATE_PHASE.P1;
			SetAbilityChange();
		}

		else if (hprate <= 0.3f && hprate > 0 && phase != STATE_PHASE.P2)
		{
			phase = STATE_PHASE.P2;
			SetAbilityChange();
		}
	}

	/// <summary>
	/// Overwrites the live fields, so search() and the next attack() use the new distances, timings
	/// and prefabs at once.
	/// </summary>
	void SetAbilityChange() // 구간별 능력치 클래스를 받아옴
	{
		switch (phase)
		{
			case STATE_PHASE.P1: // 2구간
				Speed = 	Phase_Ability[0].p_speed;
				// The agent keeps its own speed, so changing Speed alone would not change
				// movement.
				navMeshAgent.speed = Speed;
				at_interval = 	Phase_Ability[0].p_at_interval;
				At_DelayAnimation = 		Phase_Ability[0].p_at_waittime;
				activedist = 	Phase_Ability[0].p_activedist;
				attackdist = 	Phase_Ability[0].p_attackdist; 
            
				bim = 		Phase_Ability[0].p_bim;
				bim_ranage = 	Phase_Ability[0].p_bim_range; 
				break; 

			case STATE_PHASE.P2: // 3구간
				Speed = Phase_Ability[1].p_speed;
				navMeshAgent.speed = Speed;
				at_interval = 	Phase_Ability[1].p_at_interval; 
				At_DelayAnimation = 		Phase_Ability[1].p_at_waittime; 
				activedist = 	Phase_Ability[1].p_activedist;
				attackdist = 	Phase_Ability[1].p_attackdist; 
            
				bim = 		Phase_Ability[1].p_bim;
				bim_ranage = 	Phase_Ability[1].p_bim_range; 
				break; 
		}
	}
    
    

	/// <summary>
	/// Scales the bar on x by the remaining ratio. For example, hp 150 of 200 gives 0.75. A killing
	/// hit can make the ratio negative, but the death branch then hides the parent.
	/// </summary>
	void SetHpBar()
	{
		HpBar_Par.SetActive(true);
		float hprate = (float)hp / (float)Max_hp;
		HpBar.transform.localScale = new Vector3(hprate, 1f, 1f);
	}

	/// <summary>
	/// Max_hp is taken from hp here. If GIVELV ran first, this repeats the value it already set.
	/// </summary>
	void Start () 
	{
		if (Game_Script.GameMode == 0) // GameMode 0 일반 모드일 시
		{
		}
		
		
		ATTACKING = false;
		Death = false;
	
		at_interval_pre = 0.0f;
		Max_hp = hp;
		// Requires an object with this exact name in the scene; otherwise reading .transform
		// throws.
		target = GameObject.Find("PlayerTarget").transform;
			
		navMeshAgent = transform.gameObject.GetComponent<NavMeshAgent>();

		ThisRigid = transform.gameObject.GetComponent<Rigidbody>();

		Color_Normal = rgbob[0].GetComponent<Renderer>().material.color;

		navMeshAgent.speed = Speed;
	}

	/// <summary>
	/// "head" only matters on a killing hit, where it adds the headshot effect and counter. Damage
	/// is truncated to int.
	/// </summary>
	void GETDAMAGE(DamagePackage pack) // 감지된 태크에 따라 데미지를 넣어줌(밀치는 힘 없을 시)
	{
		if (!Death)
		{
			if (pack.type == "head")
			{
				Hit((int)pack.Damage, true);	
			}
			else
			{
				Hit((int)pack.Damage, false);
			}
		}
	}

	/// <summary>
	/// Same as GETDAMAGE but also forwards the pack's knock power.
	/// </summary>
	void GETDAMAGE_Knock(DamagePackage pack) // 감지된 태크에 따라 데미지를 넣어줌(밀치는 힘 있을 시)
	{
		if (!Death)
		{
			if (pack.type == "head")
			{
				Hit_Knock((int)pack.Damage, true, pack.KnockPower_dp);   
			}
			else
			{
				Hit_Knock((int)pack.Damage, false, pack.KnockPower_dp);
			}
		}
	}

	void Update () 
	{
	
		if (!Knockbacking  && Game_Script.GameState == 0)
		{
			dist = Vector3.Distance(transform.position, target.position);
			at_interval_pre += Time.deltaTime;
			switch (state)
			{
				case STATE_MON.IDLE:
					idle();
					break;
				case STATE_MON.SEARCH:
					search();
					break;
				case STATE_MON.ATTACK:
					// A coroutine starts every frame here; the ATTACKING flag and the interval
					// check inside attack() keep all but one from doing anything.
					StartCoroutine ("attack");
					break;
				case STATE_MON.DEATH:
					death();
					break;
				// Nothing runs in WAIT; the attack coroutine sets state back to SEARCH after
				// at_aftertime.
				case STATE_MON.WAIT:

				break;
			}
		}
		else
		{
		}
	}


	/// <summary>
	/// The timer resets at the start of the windup and again after both waits. With at_interval 2,
	/// At_DelayAnimation 0.5 and at_aftertime 1, the second reset comes at 1.5 s, so the next
	/// windup starts no earlier than 3.5 s.
	/// </summary>
	IEnumerator attack ()
	{
		
	
			
		if (at_interval_pre >= at_interval && ATTACKING == false)
		{
				ATTACKING = true;
				// Pins the agent in place for the windup.
				navMeshAgent.destination = gameObject.transform.position;
				if (Tower == false)
					transform.LookAt(new Vector3(target.transform.position.x, transform.position.y, target.position.z), Vector3.up);
				at_interval_pre = 0.0f; // 여기를 0으로 해주지 않으면 맞기 전에 계속 isAttack 메서드를 호출하여 공격적인 AI가 됩니다.   
				if (Tower == false)
					playerani.SetTrigger("Attack_E");
				if (Range_View == true && Death == false)
					bim_ranage.SetActive(true);
				// Kept so the range marker shown here is hidden even if SetAbilityChange replaces
				// bim_ranage during the wait.
				GameObject shown_range = bim_ranage; // a phase change in the windup swaps bim_ranage
				yield return new WaitForSeconds(At_DelayAnimation);

				if (Range_View == true)
					shown_range.SetActive(false);
				if (state != STATE_MON.DEATH) // 챕터4 - 직업 '사제'에 대한 예외 처리코드.
				{
					GameObject bimob_ins_ = Instantiate(bim, bim_pos.transform.position, bim_pos.transform.rotation) as GameObject;
					// The spawned attack receives this enemy's Damage. DontRequireReceiver lets
					// prefabs without GetDamageInt spawn without error.
					bimob_ins_.SendMessage("GetDamageInt", Damage, SendMessageOptions.DontRequireReceiver);
					state = STATE_MON.WAIT; // 공격후 잠깐 대기함.
					playerani.SetBool ("idle", true);
					playerani.SetBool ("run", false);
				}
				// Another coroutine may have set DEATH during either wait, so the state is checked
				// before returning to SEARCH.
				yield return new WaitForSeconds(at_aftertime);
				at_interval_pre = 0.0f;
				ATTACKING = false;
				if (state != STATE_MON.DEATH)
					state = STATE_MON.SEARCH;
		} 
		else if (at_interval_pre < at_interval && dist < attackdist) 
		{
			playerani.SetBool ("idle", true);
			playerani.SetBool ("run", false);
			if (Tower == false)
				transform.LookAt(new Vector3(target.transform.position.x, transform.position.y, target.position.z), Vector3.up);
		} 
		else if (at_interval_pre < at_interval && dist >= attackdist) 
		{
			playerani.SetBool ("idle", false);
			playerani.SetBool ("run", true);
        } 
			else
		{
			if (Tower == false)
				transform.LookAt(new Vector3(target.transform.position.x, transform.position.y, target.position.z), Vector3.up);
		}


	}

	/// <summary>
	/// Becomes active once the target is within activedist. Towers change state but skip the
	/// animator flags.
	/// </summary>
	void idle()
	{
		if (dist <= activedist && Game_Script.GameState == 0) 
		{
			if (Tower == false){
				playerani.SetBool ("idle", false);
				playerani.SetBool ("run", true);
			}
			state = STATE_MON.SEARCH;
		}
		else 
		{
			if (Tower == false){
				playerani.SetBool ("idle", true);
				playerani.SetBool ("run", false);
			}
		}
	}

	/// <summary>
	/// Chases while dist is at or above attackdist. Towers never get a destination, so they only
	/// switch to ATTACK once the target comes close.
	/// </summary>
	void search () 
	{
		
		if (dist >= attackdist)
		{
			if (Tower == false){		
				navMeshAgent.destination = target.position;
			}
			playerani.SetBool ("idle", false);
			playerani.SetBool ("run", true);
		} 
		else
		{
			state = STATE_MON.ATTACK;
			// Stops the chase so the attack starts from where the enemy stands.
			navMeshAgent.destination = gameObject.transform.position;
		}
	}

	/// <summary>
	/// Update calls this every frame while in DEATH; the enabled check makes every call after the
	/// first do nothing.
	/// </summary>
	void death()
	{
		if (navMeshAgent.isActiveAndEnabled == true)
		{
			navMeshAgent.destination = gameObject.transform.position;
			navMeshAgent.enabled = false;
		}
		
	}

	/// <summary>
	/// The body is made non-kinematic so the force can act, then kinematic again after 0.3 s. Power
	/// 500 pushes with (0, 0, -500) in local space, backward from the way the enemy faces.
	/// </summary>
	IEnumerator Knockback (int getknockpower_) 
	{
		Knockbacking = true;
		ThisRigid.isKinematic = false;
		ThisRigid.AddRelativeForce(0, 0, getknockpower_ * -1);
		yield return new WaitForSeconds(0.3f);
		Knockbacking = false;
		ThisRigid.isKinematic = true;
	}

    /// <summary>
    /// Differs from Hit by starting Knockback unless immune, by always using EF_Ingame[1] and only
    /// on a headshot kill, and by not hiding the range marker on death.
    /// </summary>
    void Hit_Knock (int damage, bool head_, int knockpower_)
    {

        if (Immune_Knock == false)
            StartCoroutine("Knockback", knockpower_);

        if (state == STATE_MON.IDLE)
        {
            if (Tower == false)
            {
                playerani.SetBool("idle", false);
                playerani.SetBool("run", true);
            }
            state = STATE_MON.SEARCH;
        }

        // The phase is checked before subtracting, so it reflects hp from before this hit.
        if (Type_Monster == 1)
            Check_Phase();

        hp -= damage;

        if (PlayerPrefs.GetInt("QUALITY2") == 0) // 텍스트 띄우기
        { // 중간 설정 이상으로 셋팅하면 텍스트 출력
            // Effect text index 1 is used when QUALITY3 is 0, and index 3 otherwise.
            int TEX = 1;
            if (PlayerPrefs.GetInt("QUALITY3") == 0) // 텍스트가 중간일 때
                TEX = 1; // 중간 텍스트로 변경
            else
                TEX = 3; // 기본일 때 높은 텍스트 변경
            // Jitters the text up to 0.2 on x and y so stacked hits do not overlap exactly.
            Vector3 rand = new Vector3(UnityEngine.Random.Range(-0.2f, 0.2f), UnityEngine.Random.Range(-0.2f, 0.2f), 0.0f);
            GameObject INSOB = Instantiate(EffectManager_Ingame.instance.EffectText[TEX], Text_Pos.transform.position + rand, transform.rotation) as GameObject;
            INSOB.SendMessage("SetDamageText", damage);
        }

        SetHpBar();

        if (hp <= 0)
        {
            Death = true;
            GetItems();
            if (head_ == true)
            {
                Instantiate(EffectManager_Ingame.instance.EF_Ingame[1], transform.position, transform.rotation);
                Instantiate(EffectManager_Ingame.instance.EffectText[2]);
                Game_Script.instance.headshot++;
            }
            playerani.SetTrigger("Death_E");
            // The six-second delay leaves time for the death animation and drops.
            Destroy(gameObject, 6.0f);
            if (Tower == false)
            {
                ThisRigid.isKinematic = true;
            }
            if (state != STATE_MON.DEATH)
            {
                for (int i = 0; i < col.Length; i++)
                {
                    Destroy(col[i]);
                }
            }
            HpBar_Par.SetActive(false);
            state = STATE_MON.DEATH;

            if (PlayerPrefs.GetInt("EFFECT_") == 0)
                GetComponent<AudioSource>().PlayOneShot(sfx_die);
        }

        StartCoroutine("Damaged_RGB");
    }

    void OnHit_Bomb(int dam_)
    {
        if (!Death)
        {
            Hit(dam_,false);
        }
    }

    /// <summary>
    /// The array carries damage at [0] and knock power at [1], for example {30, 400}.
    /// </summary>
    void OnHit_Bomb_Knock(int[] dam_)
    {
        if (!Death)
        {
            Hit_Knock(dam_[0],false, dam_[1]);
        }
    }

    /// <summary>
    /// The same hit flow without knockback. On a kill it picks the death effect by QUALITY3 and
    /// also hides the attack range marker.
    /// </summary>
    void Hit (int damage, bool head_)
    {
       
        

		if (state == STATE_MON.IDLE) 
		{
			if (Tower == false){
			playerani.SetBool ("idle", false);
			playerani.SetBool ("run", true);
			}
			state = STATE_MON.SEARCH;
		}

		if (Type_Monster == 1)
			Check_Phase();
		hp -= damage;
		SetHpBar();

		if (PlayerPrefs.GetInt("QUALITY2") == 0) // 텍스트 띄우기
		{ // 중간 설정 이상으로 셋팅하면 텍스트 출력
			int TEX = 1;
			if(PlayerPrefs.GetInt("QUALITY3") == 0) // 텍스트가 중간일 때
				TEX = 1; // 중간 텍스트로 변경
			else
				TEX = 3; // 기본일 때 높은 텍스트 변경

			Vector3 rand = new Vector3(UnityEngine.Random.Range(-0.2f, 0.2f), UnityEngine.Random.Range(-0.2f, 0.2f), 0.0f);
			GameObject INSOB = Instantiate(EffectManager_Ingame.instance.EffectText[TEX], Text_Pos.transform.position + rand, transform.rotation) as GameObject;
			INSOB.SendMessage("SetDamageText", damage);
		}

		if (hp <= 0)
		{
			Death = true;
  			GetItems();
  			if (head_ == true)
            {
                Instantiate(EffectManager_Ingame.instance.EffectText[2]);
                Game_Script.instance.headshot++;
            }

  			playerani.SetTrigger("Death_E");

			// 캐릭터 피격 이펙트
			if (PlayerPrefs.GetInt("QUALITY3") == 0)
				Instantiate(EffectManager_Ingame.instance.EF_Ingame[1], transform.position, transform.rotation); // 낮은 퀄리티
			else
				Instantiate(EffectManager_Ingame.instance.EF_Ingame[7], transform.position, transform.rotation);

  			
  			// 6초뒤 캐릭터 사라지게됨
  			Destroy(gameObject, 6.0f);
  			if (Game_Script.GameMode == 1){

  			}
			if (Tower == false)
			{	
				ThisRigid.isKinematic = true;
			}
  			if (state != STATE_MON.DEATH)
  			{
				for (int i = 0; i < col.Length; i++) 
				{
					Destroy(col[i]);
				}
  			}
  			HpBar_Par.SetActive(false);
  			state = STATE_MON.DEATH;

			if (PlayerPrefs.GetInt("EFFECT_") == 0)
				GetComponent<AudioSource> ().PlayOneShot (sfx_die);

			if (Range_View == true)
  				bim_ranage.SetActive(false);
		}
		StartCoroutine("Damaged_RGB");
	}

	/// <summary>
	/// Tints every renderer red when QUALITY3 is 0, otherwise gray, then restores the colour cached
	/// in Start after 0.2 s. Overlapping hits each restore after their own delay.
	/// </summary>
	IEnumerator Damaged_RGB () 
	{
		for (int i = 0; i < rgbob.Length; i++)
		{
			if (PlayerPrefs.GetInt("QUALITY3") == 0)
			{
				rgbob[i].GetComponent<Renderer>().material.color = Color.red;
			}
			else
			{
				rgbob[i].GetComponent<Renderer>().material.color = Color.gray;
			}
		}
		yield return new WaitForSeconds(0.2f);
		for (int i = 0; i < rgbob.Length; i++)
		{
			rgbob[i].GetComponent<Renderer>().material.color = Color_Normal;
		}
	}

	void GetItems ()
	{
		InGame_MapManager.instance.KillMon();  // 킬수 획득
		// A boss raid sets no kill goal, so the boss's death passes the clear check, which starts
		// Game_Clear once.
		if (Type_Monster == 1 && Game_Script.GameMode == 3)
			InGame_MapManager.instance.gameObject.SendMessage("CheckGameClear");

		Game_Script.GetGold += GetGold;
		Game_Script.instance.getexp += GetExp;

		// Each drop uses its own roll from 0 to 9999, since the integer Range excludes its
		// maximum.
		int gem = UnityEngine.Random.Range(0, 10000);
		int Block_GRAY = UnityEngine.Random.Range(0, 10000);
		int Block_GOLD = UnityEngine.Random.Range(0, 10000);
		int Box_Normal = UnityEngine.Random.Range(0, 10000);
		int Box_Magic = UnityEngine.Random.Range(0, 10000);
		int Soul = UnityEngine.Random.Range(0, 10000);
		int Medic = UnityEngine.Random.Range(0, 10000);
		int Bullet = UnityEngine.Random.Range(0, 10000);
		int KEY =  UnityEngine.Random.Range(0, 10000);
		// A Persent value counts as a percentage scaled to the 10000 roll. For example, 25 becomes
		// 2500, which passes for rolls 0 through 2500, so 2501 of 10000 rolls succeed.
		int Persen = 100;
		// Drops spread up to 1.5 on x and z and from 0 to 1.5 upward from the enemy's position.
		float Mult = 1.5f;
		if (GemPersent * Persen >= gem)
		{
			Vector3 rand = new Vector3(UnityEngine.Random.Range(-Mult, Mult), UnityEngine.Random.Range(0.0f, Mult), UnityEngine.Random.Range(-Mult, Mult));
			Instantiate (EffectManager_Ingame.instance.Object_Item[1], transform.position + rand, transform.rotation);
		}
		if (Block_GRAY_Persent * Persen >= Block_GRAY)
		{
			Vector3 rand = new Vector3(UnityEngine.Random.Range(-Mult, Mult), UnityEngine.Random.Range(0.0f, Mult), UnityEngine.Random.Range(-Mult, Mult));
			Instantiate (EffectManager_Ingame.instance.Object_Item[2], transform.position + rand, transform.rotation);
		}
		if (Block_GOLD_Persent * Persen >= Block_GOLD)
		{
			Vector3 rand = new Vector3(UnityEngine.Random.Range(-Mult, Mult), UnityEngine.Random.Range(0.0f, Mult), UnityEngine.Random.Range(-Mult, Mult));
			Instantiate (EffectManager_Ingame.instance.Object_Item[3], transform.position + rand, transform.rotation);
		}
		if (Box_Normal_Persent * Persen >= Box_Normal)
		{
			Vector3 rand = new Vector3(UnityEngine.Random.Range(-Mult, Mult), UnityEngine.Random.Range(0.0f, Mult), UnityEngine.Random.Range(-Mult, Mult));
			Instantiate (EffectManager_Ingame.instance.Object_Item[4], transform.position + rand, transform.rotation);
		}
		if (Box_Magic_Persent * Persen >= Box_Magic)
		{
			Vector3 rand = new Vector3(UnityEngine.Random.Range(-Mult, Mult), UnityEngine.Random.Range(0.0f, Mult), UnityEngine.Random.Range(-Mult, Mult));
			Instantiate (EffectManager_Ingame.instance.Object_Item[5], transform.position + rand, transform.rotation);
		}
		if (SoulPersent * Persen >= Soul)
		{
			// The soul roll can pass and still spawn nothing if no SoulObject is assigned.
			if (SoulObject != null)
			{
				Vector3 rand = new Vector3(UnityEngine.Random.Range(-Mult, Mult), UnityEngine.Random.Range(0.0f, Mult), UnityEngine.Random.Range(-Mult, Mult));
				Instantiate(SoulObject, transform.position + rand, transform.rotation);
			}
		}
		if (BulletPersent * Persen >= Bullet)
		{
			Vector3 rand = new Vector3(UnityEngine.Random.Range(-Mult, Mult), UnityEngine.Random.Range(0.0f, Mult), UnityEngine.Random.Range(-Mult, Mult));
			Instantiate (EffectManager_Ingame.instance.Object_Item[6], transform.position + rand, transform.rotation);
		}
		if (MedicPersent * Persen >= Medic)
		{
			Vector3 rand = new Vector3(UnityEngine.Random.Range(-Mult, Mult), UnityEngine.Random.Range(0.0f, Mult), UnityEngine.Random.Range(-Mult, Mult));
			Instantiate (EffectManager_Ingame.instance.Object_Item[7], transform.position + rand, transform.rotation);
		}
		if (Key_Persent * Persen >= KEY)
		{
			Vector3 rand = new Vector3(UnityEngine.Random.Range(-Mult, Mult), UnityEngine.Random.Range(0.0f, Mult), UnityEngine.Random.Range(-Mult, Mult));
			Instantiate (EffectManager_Ingame.instance.Object_Item[8], transform.position + rand, transform.rotation);
		}
	}


}
