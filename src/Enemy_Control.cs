/*
 * Drives one enemy through a state machine that runs every frame. IDLE waits until the target is
 * within activedist, SEARCH chases it over the NavMesh until it is within attackdist, ATTACK fires
 * a bim projectile every at_interval seconds, and DEATH stops the agent. Damage messages go to Hit
 * or Hit_Knock. These lower hp, update the bar and flash the renderers red. On death they award
 * GetGold, lower the survival count and destroy the object six seconds later. While Knockbacking
 * is set, Update skips all state logic.
 */
using UnityEngine;
using System.Collections;

public class Enemy_Control : MonoBehaviour {

	public int Lv;
	public int hp;
	/// <summary>
	/// The starting hp, recorded in Start; SetHpBar divides the current hp by it.
	/// </summary>
	private int Max_hp;
	
	public float Speed;
	public float At_DelayAnimation;
	public float at_interval;
	public float at_aftertime;

	public int ItemNum;
	public int ItemPersent;
	
	public int GetGold;
	
	/// <summary>
	/// Seconds since the last shot; Update adds deltaTime on every frame that is not spent in
	/// knockback.
	/// </summary>
	private float at_interval_pre;
	
	public float activedist;
	public float attackdist;

	public bool Immune_Knock;

	public bool Tower;
	
	[HideInInspector]
	public bool Knockbacking;
	
	public Rigidbody ThisRigid;
	
	public enum STATE_MON 
	{ SEARCH, ATTACK, DEATH , IDLE };
	
	
	public GameObject HpBar_Par;
	public GameObject HpBar;
	
	public Animator playerani;
	
	public GameObject bim;
	
	public GameObject bim_pos;

	public GameObject Text_Pos;
	
	public STATE_MON state;

	private Transform target;
	
	private float dist;
	
	private NavMeshAgent navMeshAgent;
	
	public Collider[] col;
	
	public GameObject[] rgbob;
	
	public AudioClip sfx_die;
	
	/// <summary>
	/// Set on the killing hit; after that, every damage handler ignores further hits.
	/// </summary>
	private bool Death;
	
	
	void SetHpBar()
	{
		HpBar_Par.SetActive(true);
		// Example: 30 of 120 hp gives an x scale of 0.25 for the bar.
		float hprate = (float)hp/(float)Max_hp;
		
		HpBar.transform.localScale = new Vector3(hprate, 1f, 1f);
	}

	// Use this for initialization
	void Start () {
		if(Game_Script.GameMode == 0){
		}

		Death = false;
		
		at_interval_pre = 0;
		Max_hp = hp;
		// An object named PlayerTarget must exist in the scene; all distance checks and facing use
		// it.
		target = GameObject.Find("PlayerTarget").transform;
		navMeshAgent = gameObject.GetComponent<NavMeshAgent>();
		ThisRigid = gameObject.GetComponent<Rigidbody>();
		navMeshAgent.speed = Speed;
		
	}
	
	void GETDAMAGE (DamagePackage pack){
		if(!Death)
		{
			// A type of "head" marks a headshot, which only changes the effects spawned on a
			// killing hit.
			if(pack.type == "head")
			{
				Hit((int)pack.Damage,true);
			}else{
				Hit((int)pack.Damage,false);
			}
		}
	}
	
	void GETDAMAGE_Knock (DamagePackage pack){
		if(!Death)
		{
			if(pack.type == "head")
			{
				Hit_Knock((int)pack.Damage,true,pack.KnockPower_dp);
			}else{
				Hit_Knock((int)pack.Damage,false,pack.KnockPower_dp);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		// During knockback the distance, the shot timer and the state machine all pause.
		if(!Knockbacking){
			dist = Vector3.Distance (transform.position, target.position);

			at_interval_pre += Time.deltaTime;

			switch(state)
			{
			case STATE_MON.IDLE:
				idle();
				break;
			case STATE_MON.SEARCH:
				search();
				break;		
			case STATE_MON.ATTACK:
				// While ATTACK holds, this coroutine is started again every frame. It fires only
				// once at_interval_pre reaches at_interval; otherwise it just turns to face the
				// target.
				StartCoroutine("attack");
				break;		
			case STATE_MON.DEATH:
				death();
				break;			
			}

		}else{
		}
	}

	IEnumerator attack()
	{
		if(at_interval_pre >= at_interval)
		{
			// Halts the agent by setting its destination to where it stands.
			navMeshAgent.destination = gameObject.transform.position;

			if(!Tower){
				transform.LookAt (new Vector3 (target.transform.position.x, transform.position.y, target.position.z), Vector3.up);
			}


			// The timer is reset before the wait, so attack coroutines started during the delay
			// find the interval unmet and only turn to face the target.
			at_interval_pre = 0f;
				
			if(!Tower){
				playerani.SetBool("attack",true);
			}
				
			// The shot waits At_DelayAnimation seconds after the attack animation starts; a death
			// during the wait cancels it.
			yield return new WaitForSeconds(At_DelayAnimation);
				
			if(state != STATE_MON.DEATH)
			{
				Instantiate(bim,bim_pos.transform.position,transform.rotation);

				if(!Tower){
					playerani.SetBool("attack",false);
				}
					
				// A GameState of 0 resumes the chase; any other value parks the enemy in IDLE.
				if(Game_Script.GameState == 0){
							state = STATE_MON.SEARCH;
				}else{
					state = STATE_MON.IDLE;
				}

			}
		}else{
			if(!Tower){
				transform.LookAt (new Vector3 (target.transform.position.x, transform.position.y, target.position.z), Vector3.up);
			}
		}
		
	}
	
	void idle()
	{
		// The enemy wakes only while GameState is 0 and the target is within activedist.
		if(dist <= activedist && Game_Script.GameState == 0)
		{
							if(!Tower){
								playerani.SetBool("idle", false);
								playerani.SetBool("run", true);
							}

							state = STATE_MON.SEARCH;
		}else{
							if(!Tower){
								playerani.SetBool("idle", true);
								playerani.SetBool("run", false);
							}
		}
	}
	
	void search()
	{
		// Example: with an attackdist of 5, a target 7 away keeps the chase going, while at 4 the
		// enemy stops and switches to ATTACK.
		if(dist >= attackdist)
		{
					
			if(!Tower){
				transform.LookAt (new Vector3 (target.transform.position.x, transform.position.y, target.position.z), Vector3.up);
			}


			navMeshAgent.destination = target.position;
		}else{
			state = STATE_MON.ATTACK;
			navMeshAgent.destination = gameObject.transform.position;
		}
	}
	
	void death()
	{
		if(!Tower){
			playerani.SetBool("death", true);
		}
		
		// Checked so the destination is set only on an active agent; once the agent is disabled,
		// later frames skip this block.
		if(navMeshAgent.isActiveAndEnabled){
			navMeshAgent.destination = gameObject.transform.position;
			navMeshAgent.enabled = false;
		}
	}
	
	/// <summary>
	/// Turns physics on for 0.3 seconds and pushes the enemy backward along its own z axis by the
	/// knock power, then makes the body kinematic again.
	/// </summary>
	IEnumerator Knockback(int getknockpower_){
		Knockbacking = true;
		ThisRigid.isKinematic = false;
		ThisRigid.AddRelativeForce(0, 0, (-1)*getknockpower_);
		yield return new WaitForSeconds(0.3f);
		Knockbacking = false;
		ThisRigid.isKinematic = true;
		
		
	}
	
	void Hit_Knock(int damage, bool head_, int knockpower_)
	{
		if(!Immune_Knock){
			// Enemies with Immune_Knock still take the damage but are not pushed.
			StartCoroutine("Knockback",knockpower_);
		}
			
		
		// Any hit wakes an idle enemy into SEARCH, even outside activedist.
		if(state == STATE_MON.IDLE)
		{
			if(!Tower){
				playerani.SetBool("idle", false);
				playerani.SetBool("run", true);
			}

			state = STATE_MON.SEARCH;
		}
			
		hp -= damage;
		SetHpBar();
			
		if(hp <= 0)
		{
			if(head_){
				Instantiate(EffectManager_Ingame.instance.EF_Ingame[1],transform.position, transform.rotation);
				Instantiate(EffectManager_Ingame.instance.EffectText[2]);
			}
				
			Destroy(gameObject,6f);
				
			Death = true;

			if(Game_Script.GameMode == 1){
				SurvivalMode.NowMonsterNumber--;
			}

			if(!Tower){
				ThisRigid.isKinematic = true;
			}
				
			// Colliders are destroyed on the move into DEATH, so the body stops registering hits.
			if(state != STATE_MON.DEATH)
			{
				for(int i=0;i<col.Length;i++)
				{
					Destroy(col[i]);
				}
			}

			HpBar_Par.SetActive(false);

			state = STATE_MON.DEATH;
				
			if(PlayerPrefs.GetInt("EFFECT_") == 0 ){
				GetComponent<AudioSource>().PlayOneShot(sfx_die);
			}
			// Added once per kill, because the message handlers drop all hits after Death is set.
			Game_Script.GetGold += GetGold;
		}
			
		StartCoroutine("Damaged_RGB");
			
	}
	
	
	
	void OnHit_Bomb(int dam_)
	{
		if(!Death)
		{
			Hit(dam_,false);
		}
	}
	
	//[0] dam [1] knockpower
	void OnHit_Bomb_Knock(int[] dam_)
	{
		if(!Death)
		{
			Hit_Knock(dam_[0],false,dam_[1]);
			
		}
	}
	
	void Hit(int damage, bool head_)
	{
		if(state == STATE_MON.IDLE)
		{
			if(!Tower){
				playerani.SetBool("idle", false);
				playerani.SetBool("run", true);
			}

			state = STATE_MON.SEARCH;
		}
			
		hp -= damage;
		SetHpBar();
			
		// A QUALITY2 of 0 spawns a floating damage number at Text_Pos and passes it the damage
		// through SetDamageText.
		if(PlayerPrefs.GetInt("QUALITY2")  == 0){
			GameObject newText = (GameObject)Instantiate(EffectManager_Ingame.instance.EffectText[1],Text_Pos.transform.position, transform.rotation);
			newText.SendMessage("SetDamageText",damage);
		}
			
		if(hp <= 0)
		{
			if(head_){
				Instantiate(EffectManager_Ingame.instance.EffectText[2]);
			}
				
			// QUALITY3 picks the death effect: 0 uses effect 1, any other value uses effect 7.
			if(PlayerPrefs.GetInt("QUALITY3") == 0){
				Instantiate(EffectManager_Ingame.instance.EF_Ingame[1],transform.position, transform.rotation);
			}else{
				Instantiate(EffectManager_Ingame.instance.EF_Ingame[7],transform.position, transform.rotation);
			}
				
			Death = true;
			Destroy(gameObject,6f);

			if(Game_Script.GameMode == 1){
				SurvivalMode.NowMonsterNumber--;
			}
				
			if(!Tower){
				ThisRigid.isKinematic = true;
			}
				
			if(state != STATE_MON.DEATH)
			{
				for(int i=0;i<col.Length;i++)
				{
					Destroy(col[i]);
				}
			}

			HpBar_Par.SetActive(false);

			state = STATE_MON.DEATH;
				
			if(PlayerPrefs.GetInt("EFFECT_") == 0 ){
				GetComponent<AudioSource>().PlayOneShot(sfx_die);
			}
			Game_Script.GetGold += GetGold;
		}
			
		StartCoroutine("Damaged_RGB");
			
	}
	

	

	/// <summary>
	/// Tints every renderer in rgbob red for 0.2 seconds, then sets them to white.
	/// </summary>
	IEnumerator Damaged_RGB()
	{
		for(int i=0;i<rgbob.Length;i++)
		{
			rgbob[i].GetComponent<Renderer>().material.color = Color.red;
		}
			
		yield return new WaitForSeconds(0.2f);
			
		for(int i=0;i<rgbob.Length;i++)
		{
			rgbob[i].GetComponent<Renderer>().material.color = Color.white;
		}
	}
	
}
