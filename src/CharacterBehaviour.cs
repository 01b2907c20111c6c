/*
 * Drives a character's Animator from enum settings chosen in the inspector: a calm activity when
 * started or reset, and a scripted reaction when alerted. Start caches the Animator and fills
 * MovementOfCharacter, which maps each animation name to the numeric ID written to that group's
 * float parameter (Stand_ID, Walk_ID, Run_ID, Death_ID, Shoot_ID or Trigger_ID). State changes go
 * through SetCurrentMovement, which first calls resetAll to clear the previous group's bool and ID
 * and then raises the new ones. Alert reactions are coroutines that chain these changes with
 * WaitForSeconds delays, and _BeEasy and most _Alerted branches stop running coroutines before
 * switching. During play, the A and N keys call _Alerted and _BeEasy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Behave
{
}
public class CharacterBehaviour : MonoBehaviour
{
    public enum kind
    {
        Civilian, Soldier
    }
    public enum standing
    {
        Talking_1, Talking_2, Listening, LookAround,
        Claping, HandsUp, KneelDown, HostageDown, HostageGun, Thinking, Cheering
    }

    public enum walking
    {
        Walk, WalkCarryBox, WalkPhone, WalkWithGun
    }

    public enum running
    {
        RunNormal, RunCarryBox, RunWithGun,RunHandBack
    }
    public enum shooting
    {
        ShootOnce, ShootBurst,ShootAdditive, ShootBurstLong, ShootGrenade
    }

    public enum death
    {
        DeadLeft, DeadRight, DeadBurst
    }
    public enum hit
    {
        HitLeft, HitRight, HitFront
    }
    /// <summary>
    /// A combined list of animation names. setupIDS keys RunNormal, RunHandBack and the shooting,
    /// death and hit names from their own enums, not from this one.
    /// </summary>
    public enum Movement
    {
        Talking_1, Talking_2, Listening, LookAround,Claping,
        HandsUp, KneelDown, HostageDown, HostageGun, Thinking, Cheering, 
        Walk, WalkCarryBox, WalkPhone, WalkWithGun, 
        RunCarryBox, RunWithGun, ShootOnce, ShootBurst,ShootAdditive, ShootBurstLong, ShootGrenade
    }
    public enum InitialActivity
    {
        Standing,Walking,Running,Discussion,Walk_Discuss,Walk_Discus_Walk
    }

    /// <summary>
    /// With None, _Alerted sets Alert and changes nothing else.
    /// </summary>
    public enum OnAlertActivity
    {
        None, Run_Away, Alert_Run_Away, Alert_Run_Hide_Run,Alert_Handsup,Alert_Handsup_Down,Alert_Run_Hitting_Dead, Alert_HandsUp_Dead
    }
    /// <summary>
    /// Start replaces this with the Animator on this GameObject when there is one.
    /// </summary>
    public Animator Anim;
    public bool Alert;
    public kind TypeOfCharacter;
    public InitialActivity Initial_Activity;
    public OnAlertActivity OnAlert_Activity;

    [Header("Settings")]
    public standing Stand;
    public walking Walk;
    public running Run;
    public hit Trigger;
    public death Death;


    [Header("Controls")]
    public float walkSpeed;
    public float runSpeed;
    /// <summary>
    /// OA_standDelay and OA_runDelay are the waits, in seconds, between the steps of the alert
    /// coroutines.
    /// </summary>
    public float runDelay, walkDelay, standDelay, OA_walkDelay, OA_standDelay, OA_runDelay;

    /// <summary>
    /// Maps an animation name, which is an enum value's ToString, to the ID for its group's float
    /// parameter. IDs restart at 0 in each group, so the same number means different clips under
    /// Stand_ID and Run_ID. For example, Stand = HandsUp gives the key "HandsUp" and ID 2.
    /// </summary>
    public Dictionary<string, int> MovementOfCharacter = new Dictionary<string, int>();

    /// <summary>
    /// Dictionary.Add throws when a key is already present, so this must run only once per
    /// component; Start is its only caller.
    /// </summary>
    private void setupIDS()
    {
        MovementOfCharacter.Add(Movement.Claping.ToString(), 6);
        MovementOfCharacter.Add(Movement.HandsUp.ToString(), 2);
        MovementOfCharacter.Add(Movement.HostageDown.ToString(), 4);
        MovementOfCharacter.Add(Movement.HostageGun.ToString(), 5);
        MovementOfCharacter.Add(Movement.KneelDown.ToString(), 3);
        MovementOfCharacter.Add(Movement.Listening.ToString(), 0);
        MovementOfCharacter.Add(Movement.LookAround.ToString(), 1);
        MovementOfCharacter.Add(Movement.RunCarryBox.ToString(), 0);
        MovementOfCharacter.Add(Movement.RunWithGun.ToString(), 1);
        // RunHandBack and RunNormal are absent from Movement, so they are keyed from the running
        // enum; RunNormal keeps ID 0.
        MovementOfCharacter.Add(running.RunHandBack.ToString(), 2);
        MovementOfCharacter.Add(running.RunNormal.ToString(), 0);
        MovementOfCharacter.Add(Movement.Talking_1.ToString(), 8);
        MovementOfCharacter.Add(Movement.Talking_2.ToString(), 7);
        MovementOfCharacter.Add(Movement.Walk.ToString(), 0);
        MovementOfCharacter.Add(Movement.WalkCarryBox.ToString(), 1);
        MovementOfCharacter.Add(Movement.WalkPhone.ToString(), 3);
        MovementOfCharacter.Add(Movement.WalkWithGun.ToString(), 2);
        MovementOfCharacter.Add(shooting.ShootOnce.ToString(), 0);
        MovementOfCharacter.Add(shooting.ShootGrenade.ToString(), 4);
        MovementOfCharacter.Add(shooting.ShootBurstLong.ToString(), 3);
        MovementOfCharacter.Add(shooting.ShootAdditive.ToString(), 1);
        MovementOfCharacter.Add(shooting.ShootBurst.ToString(), 2);
        MovementOfCharacter.Add(Movement.Thinking.ToString(), 9);
        MovementOfCharacter.Add(death.DeadLeft.ToString(), 0);
        MovementOfCharacter.Add(death.DeadRight.ToString(), 1);
        MovementOfCharacter.Add(death.DeadBurst.ToString(), 2);
        MovementOfCharacter.Add(hit.HitLeft.ToString(), 1);
        MovementOfCharacter.Add(hit.HitRight.ToString(), 2);
        MovementOfCharacter.Add(hit.HitFront.ToString(), 0);
        MovementOfCharacter.Add(Movement.Cheering.ToString(), 10);


    }

    private void Start()
    {
        // Without an Animator, the dictionary is never filled and no initial state is applied.
        if (GetComponent<Animator>())
        {
            Anim = GetComponent<Animator>();
            setupIDS();
            _BeEasy();
        }
        else
            Debug.LogError("Animation Not Found! ~AldeVia");
    }
    
    
    /// <summary>
    /// Callers pass the result of TryGetValue as the bool. A name missing from the dictionary
    /// therefore lowers the flag and writes ID 0 instead of throwing.
    /// </summary>
    void SetCurrentMovement(string AnimName,bool boolOfAnim,string IDName, int ID)
    {
        resetAll();
        Anim.SetBool(AnimName,boolOfAnim);
        Anim.SetFloat(IDName, ID);
    }
    /// <summary>
    /// It does not call resetAll, so the current looping state stays raised while the triggered
    /// clip plays.
    /// </summary>
    void setTrigger(string TriggerName, int ID)
    {
        Anim.SetTrigger(TriggerName);
        Anim.SetFloat("Trigger_ID", ID);
    }

    /// <summary>
    /// Only the first raised flag is cleared, checked in the order Stand, Walk, Run, Dead, Shoot.
    /// If two flags were ever raised together, one call would leave the later one set. Trigger_ID
    /// is zeroed in every case.
    /// </summary>
    void resetAll()
    {
        if (Anim.GetBool("CanStand"))
        {
            Anim.SetBool("CanStand", false);
            Anim.SetFloat("Stand_ID", 0);
        }
        else if (Anim.GetBool("CanWalk"))
        {
            Anim.SetBool("CanWalk", false);
            Anim.SetFloat("Walk_ID", 0);
        }
        else if (Anim.GetBool("CanRun"))
        {
            Anim.SetBool("CanRun", false);
            Anim.SetFloat("Run_ID", 0);
        }
        else if (Anim.GetBool("CanDead"))
        {
            Anim.SetBool("CanDead", false);
            Anim.SetFloat("Death_ID", 0);
        }
        else if(Anim.GetBool("CanShoot"))
        {
            Anim.SetBool("CanShoot", false);
            Anim.SetFloat("Shoot_ID", 0);
        }
        Anim.SetFloat("Trigger_ID",0);
    }

    /// <summary>
    /// _Standing, _Walking and _Running stop any alert coroutine, then apply the animation chosen
    /// by Stand, Walk or Run.
    /// </summary>
    void _Standing()
    {
        StopAllCoroutines();
        int _ID = 0;
        // The same lookup runs again inside the call below; that second lookup fills _ID and also
        // supplies the bool.
        MovementOfCharacter.TryGetValue(Stand.ToString(), out _ID);
        SetCurrentMovement("CanStand",MovementOfCharacter.TryGetValue(Stand.ToString(), out _ID),"Stand_ID",_ID);
    }
    void _Walking()
    {
        walker();
        StopAllCoroutines();
        int _ID = 0;
        MovementOfCharacter.TryGetValue(Walk.ToString(), out _ID);
        SetCurrentMovement("CanWalk", MovementOfCharacter.TryGetValue(Walk.ToString(), out _ID), "Walk_ID", _ID);
    }
    void _Running()
    {
        runner();
        StopAllCoroutines();
        int _ID = 0;
        MovementOfCharacter.TryGetValue(Run.ToString(), out _ID);
        SetCurrentMovement("CanRun", MovementOfCharacter.TryGetValue(Run.ToString(), out _ID), "Run_ID", _ID);
    }
    /// <summary>
    /// The Run_Away alert reuses the calm running state directly, with no look-around first.
    /// </summary>
    void _RunAway()
    {
        _Running();
    }

    void walker()
    {
        
    }
    void runner()
    {
        
    }
    
    void stoper()
    {
        
    }

    /// <summary>
    /// Looks around for OA_standDelay seconds, then switches to the Run animation and stays
    /// running.
    /// </summary>
    IEnumerator Alert_Run_Away()
    {
        stoper();
        int _ID = 0;
        MovementOfCharacter.TryGetValue(Movement.LookAround.ToString(), out _ID);
        SetCurrentMovement("CanStand", MovementOfCharacter.TryGetValue(Movement.LookAround.ToString(), out _ID), "Stand_ID", _ID);
        yield return new WaitForSeconds(OA_standDelay);
        MovementOfCharacter.TryGetValue(Run.ToString(), out _ID);
        // Logs whether the Run name has an ID.
        print(MovementOfCharacter.TryGetValue(Run.ToString(), out _ID));
        runner();
        SetCurrentMovement("CanRun", MovementOfCharacter.TryGetValue(Run.ToString(), out _ID), "Run_ID", _ID);
        StopCoroutine(Alert_Run_Away());

    }
    /// <summary>
    /// Looks around, runs for OA_runDelay, then requests "Hide". setupIDS never adds "Hide", so
    /// CanStand is set false with Stand_ID 0. After another OA_standDelay the coroutine starts a
    /// new run of itself, so the cycle repeats until StopAllCoroutines is called, for example by
    /// _BeEasy or a later _Alerted.
    /// </summary>
    IEnumerator Alert_Run_Hide_Run()
    {      
        int _ID = 0;
        MovementOfCharacter.TryGetValue(Movement.LookAround.ToString(), out _ID);
        SetCurrentMovement("CanStand", MovementOfCharacter.TryGetValue(Movement.LookAround.ToString(), out _ID), "Stand_ID", _ID);
        stoper();
        yield return new WaitForSeconds(OA_standDelay);
        MovementOfCharacter.TryGetValue(Run.ToString(), out _ID);
        SetCurrentMovement("CanRun", MovementOfCharacter.TryGetValue(Run.ToString(), out _ID), "Run_ID", _ID);
        runner();
        yield return new WaitForSeconds(OA_runDelay);
        stoper();
        MovementOfCharacter.TryGetValue("Hide", out _ID);
        SetCurrentMovement("CanStand", MovementOfCharacter.TryGetValue("Hide", out _ID), "Stand_ID", _ID);
        yield return new WaitForSeconds(OA_standDelay);
        StopCoroutine(Alert_Run_Hide_Run());
        StartCoroutine(Alert_Run_Hide_Run());

    }
    /// <summary>
    /// Looks around for OA_standDelay, then holds HandsUp (Stand_ID 2) with no further change.
    /// </summary>
    IEnumerator Alert_Handsup()
    {
        int _ID = 0;
        stoper();
        MovementOfCharacter.TryGetValue(Movement.LookAround.ToString(), out _ID);
        SetCurrentMovement("CanStand", MovementOfCharacter.TryGetValue(Movement.LookAround.ToString(), out _ID), "Stand_ID", _ID);
        yield return new WaitForSeconds(OA_standDelay);
        MovementOfCharacter.TryGetValue(Movement.HandsUp.ToString(), out _ID);
        SetCurrentMovement("CanStand", MovementOfCharacter.TryGetValue(Movement.HandsUp.ToString(), out _ID), "Stand_ID", _ID);
      
        StopCoroutine(Alert_Handsup());

    }
    /// <summary>
    /// Looks around, then raises hands, holding each for OA_standDelay, then plays the Death
    /// animation. Death_ID comes from the Death setting; for example, DeadRight gives 1.
    /// </summary>
    IEnumerator Alert_Handsup_dead()
    {
        int _ID = 0;
        stoper();
        MovementOfCharacter.TryGetValue(Movement.LookAround.ToString(), out _ID);
        SetCurrentMovement("CanStand", MovementOfCharacter.TryGetValue(Movement.LookAround.ToString(), out _ID), "Stand_ID", _ID);
        yield return new WaitForSeconds(OA_standDelay);
        MovementOfCharacter.TryGetValue(Movement.HandsUp.ToString(), out _ID);
        SetCurrentMovement("CanStand", MovementOfCharacter.TryGetValue(Movement.HandsUp.ToString(), out _ID), "Stand_ID", _ID);
        yield return new WaitForSeconds(OA_standDelay);
        MovementOfCharacter.TryGetValue(Death.ToString(), out _ID);
        SetCurrentMovement("CanDead", MovementOfCharacter.TryGetValue(Death.ToString(), out _ID), "Death_ID", _ID);

        StopCoroutine(Alert_Handsup());

    }
    /// <summary>
    /// Selected by Alert_Handsup_Down. It looks around, raises hands, then kneels (Stand_ID 3) and
    /// stays kneeling.
    /// </summary>
    IEnumerator Alert_Handsup_Down_Up()
    {
        int _ID = 0;
        stoper();
        MovementOfCharacter.TryGetValue(Movement.LookAround.ToString(), out _ID);
        SetCurrentMovement("CanStand", MovementOfCharacter.TryGetValue(Movement.LookAround.ToString(), out _ID), "Stand_ID", _ID);
        yield return new WaitForSeconds(OA_standDelay);
        MovementOfCharacter.TryGetValue(Movement.HandsUp.ToString(), out _ID);
        SetCurrentMovement("CanStand", MovementOfCharacter.TryGetValue(Movement.HandsUp.ToString(), out _ID), "Stand_ID", _ID);
        yield return new WaitForSeconds(OA_standDelay);
        MovementOfCharacter.TryGetValue(Movement.KneelDown.ToString(), out _ID);
        SetCurrentMovement("CanStand", MovementOfCharacter.TryGetValue(Movement.KneelDown.ToString(), out _ID), "Stand_ID", _ID);

        StopCoroutine(Alert_Handsup_Down_Up());
    }

    /// <summary>
    /// Looks around for OA_standDelay, runs for OA_runDelay, plays the hit chosen by Trigger, then
    /// switches to the Death animation one second later. That switch goes through resetAll, which
    /// lowers CanRun.
    /// </summary>
    IEnumerator Alert_Run_Hitting_Dead()
    {
        int _ID = 0;
        stoper();
        MovementOfCharacter.TryGetValue(Movement.LookAround.ToString(), out _ID);
        SetCurrentMovement("CanStand", MovementOfCharacter.TryGetValue(Movement.LookAround.ToString(), out _ID), "Stand_ID", _ID);
        yield return new WaitForSeconds(OA_standDelay);
        MovementOfCharacter.TryGetValue(Run.ToString(), out _ID);
        SetCurrentMovement("CanRun", MovementOfCharacter.TryGetValue(Run.ToString(), out _ID), "Run_ID", _ID);
        runner();
        yield return new WaitForSeconds(OA_runDelay);
        MovementOfCharacter.TryGetValue(Trigger.ToString(), out _ID);
        setTrigger("Trigger", _ID);
        stoper();
        // This one-second wait is fixed and is not taken from the delay settings.
        yield return new WaitForSeconds(1);
        MovementOfCharacter.TryGetValue(Death.ToString(), out _ID);
        SetCurrentMovement("CanDead", MovementOfCharacter.TryGetValue(Death.ToString(), out _ID), "Death_ID", _ID);
        StopCoroutine(Alert_Run_Hitting_Dead());

    }

    /// <summary>
    /// Stops any alert sequence and returns to the calm state set by Initial_Activity; the
    /// discussion variants take no action beyond that.
    /// </summary>
    public void _BeEasy()
    {
        // Stopping coroutines first keeps a pending wait in an alert sequence from later
        // overwriting the calm state.
        StopAllCoroutines();
        // The discussion values set nothing below, so this reset is all they do to the Animator.
        resetAll();
        Alert = false;
        switch (Initial_Activity)
        {
            case InitialActivity.Standing:
                _Standing();
                break;
            case InitialActivity.Walking:
                _Walking();
                break;
            case InitialActivity.Running:
                _Running();
                break;
            case InitialActivity.Walk_Discuss:  
                break;
            case InitialActivity.Walk_Discus_Walk:
                break;
            case InitialActivity.Discussion:
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Each coroutine branch stops whatever is running before it starts its own sequence.
    /// </summary>
    public void _Alerted()
    {
        Alert = true;
        switch (OnAlert_Activity)
        {
            case OnAlertActivity.Run_Away:
                _RunAway();
                break;
            case OnAlertActivity.Alert_Run_Away:
                StopAllCoroutines();
                StartCoroutine(Alert_Run_Away());
                break;
            case OnAlertActivity.Alert_Handsup:
                StopAllCoroutines();
                StartCoroutine(Alert_Handsup());
                break;
            case OnAlertActivity.Alert_HandsUp_Dead:
                StopAllCoroutines();
                StartCoroutine(Alert_Handsup_dead());
                break;
            case OnAlertActivity.Alert_Handsup_Down:
                StopAllCoroutines();
                StartCoroutine(Alert_Handsup_Down_Up());
                break;
            case OnAlertActivity.Alert_Run_Hide_Run:
                StopAllCoroutines();
                StartCoroutine(Alert_Run_Hide_Run());
                break;
            case OnAlertActivity.Alert_Run_Hitting_Dead:
                StopAllCoroutines();
                StartCoroutine(Alert_Run_Hitting_Dead());
                break;
            default:
                break;
        }
    }

    void Update()
    {
        // GetKeyDown is true only on the frame the key goes down. If A and N go down on the same
        // frame, only A is handled.
        if(Input.GetKeyDown(KeyCode.A))
        {
            _Alerted();
        }
        else if (Input.GetKeyDown(KeyCode.N))
        {
            _BeEasy();
        }
    }
}
