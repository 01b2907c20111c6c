/*
 * Reacts to the player car's physics contacts to drive level progress. A hurdle collision freezes
 * the car and raises the crash UI, which CrashPopUP later reverses. Trigger entries, matched by
 * object name for the yellow task rings and by tag for gates, rings, stars and the finish, start
 * tasks, open gate tweens, count pickups and end the level; trigger exits undo the ring and gate
 * changes. Scene managers are cached in Start and read by the handlers. Static counters on
 * UIManager and UIController carry ring and star results to LevelCompleteUI.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {

    private UIManager ui_manager;

    private SoundController soundController = null;

    private LevelManager levelManager = null;

    public TweenPosition[] gateList;
    public TweenRotation[] trafficGateList;

    public GameObject starParticlesEffect;

    private VehicleCamera vehicleCamera = null;

    /// <summary>
    /// This is 0 until the paint ring is reached and 1 afterwards; it decides whether the paint
    /// gate or the wash gate animates the camera.
    /// </summary>
    private int followCounter = 0;

    private bool isParkingStart = false;

    // Use this for initialization
    void Start () {
        followCounter = 0;
        ui_manager = FindObjectOfType<UIManager>();
        levelManager = FindObjectOfType<LevelManager>();
        vehicleCamera = FindObjectOfType<VehicleCamera>();
        soundController = FindObjectOfType<SoundController>();
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnCollisionEnter(Collision coll)
    {
        if(coll.gameObject.tag.Equals("Hurdles"))
        {
            ui_manager = FindObjectOfType<UIManager>();
            ui_manager.VideoPopUpDelay();
            // Making the body kinematic stops it in place; CrashPopUP.RestartGame sets it back to
            // false when the player continues.
            gameObject.GetComponent<Rigidbody>().isKinematic = true;
            vehicleCamera.isEndingPoint = true;
            ui_manager.crashedImg.SetActive(true);
            ui_manager.vehiclesBtn.SetActive(false);
            if (soundController != null)
            {
                soundController.CarCrashSoundPlay();
            }
        }
    }

    void DelayResetCam()
    {
        vehicleCamera.isEndingPoint = false;
    }

    void OnTriggerEnter(Collider coll)
    {
        if(coll.gameObject.name.Equals("YellowRing_Paint"))
        {
            print("YellowRing_Paint");
            isParkingStart = true;
            ui_manager.TaskTimerShow();
            levelManager.currlevel.PaintDoorObj.enabled = true;
            levelManager.currlevel.PaintDoorObj.PlayReverse();

            // Zeroing every input and the speed, then switching to kinematic, keeps the car from
            // drifting away from the snapped paint position.
            vehicleCamera.CarAccelForward(0);
            vehicleCamera.CarAccelBack(0);
            vehicleCamera.CarSteer(0);

            gameObject.GetComponent<VehicleControl>().speed = 0;

            gameObject.GetComponent<Rigidbody>().isKinematic = true;
            gameObject.transform.localPosition = levelManager.currlevel.carPos_Paint.localPosition;
            gameObject.transform.localEulerAngles = levelManager.currlevel.carPos_Paint.localEulerAngles;

            followCounter = 1;

        }
        else if(coll.gameObject.name.Equals("YellowRing_Washing"))
        {
            print("YellowRing_Washing");
            ui_manager.TaskTimerShow();
            gameObject.GetComponent<VehicleControl>().speed = 0;

            levelManager.currlevel.washingPanel.SetActive(true);
            gameObject.GetComponent<Rigidbody>().isKinematic = true;
            gameObject.transform.localPosition = levelManager.currlevel.carPos_wash.localPosition;
            gameObject.transform.localEulerAngles = levelManager.currlevel.carPos_wash.localEulerAngles;

        }
        else if(coll.gameObject.name.Equals("YellowRing_Lifter"))
        {
            print("YellowLifter");
            ui_manager.TaskTimerShow();

            // Parenting the car to the lifter makes it ride the lifter tween; OnTriggerExit clears
            // the parent again.
            gameObject.transform.parent = levelManager.currlevel.tweenLifter.transform;
            levelManager.currlevel.tweenLifter.enabled = true;
            levelManager.currlevel.tweenLifter.PlayForward();
            gameObject.GetComponent<Rigidbody>().isKinematic = true;
            vehicleCamera.isEndingPoint = true;
            // The camera stops following for 3 seconds while the lifter moves, then DelayResetCam
            // restores it.
            Invoke("DelayResetCam", 3f);
        }
        

        // Tag checks are separate ifs from the name checks above, so one trigger can match both a
        // name and a tag.
        if (coll.gameObject.tag.Equals("PaintGate"))
        {
            levelManager.currlevel.PaintDoorObj.enabled = true;
            levelManager.currlevel.PaintDoorObj.PlayForward();

            // Before the paint task the camera animates at the paint gate; after it, the camera
            // animates at the wash gate instead.
            if(followCounter == 0)
            {
                vehicleCamera.isAnimate = true;
            }else
            {
                vehicleCamera.isAnimate = false;
            }
            print("Gate OPen PLz");
        }
        if (coll.gameObject.tag.Equals("WashGate"))
        {
            if (followCounter == 1)
            {
                vehicleCamera.isAnimate = true;
            }
            else
            {
                vehicleCamera.isAnimate = false;
            }
            print("Gate OPen PLz");
        }

        if (coll.gameObject.tag.Equals("Gate_1"))
        {
            // Gate_1 and Gate_2 use indices 0 and 1, so both arrays need at least two entries.
            gateList[0].enabled = true;
            gateList[0].PlayForward();
            trafficGateList[0].enabled = true;
            trafficGateList[0].PlayForward();
        }else if(coll.gameObject.tag.Equals("Gate_2"))
        {
            gateList[1].enabled = true;
            gateList[1].PlayForward();

            trafficGateList[1].enabled = true;
            trafficGateList[1].PlayForward();
        }

        if (coll.gameObject.tag.Equals("FinalDestination"))
        {
            // The level-complete popup appears after 6 seconds while the car is frozen at a fixed
            // local position.
            ui_manager.DelayPopUpShow("LevelComplete", 6f);
            GetComponent<Rigidbody>().isKinematic = true;
            vehicleCamera.isEndingPoint = true;

            gameObject.transform.localPosition = new Vector3(-5.01f, 0.502f, -69.74f);
            gameObject.transform.localEulerAngles = Vector3.zero;
        }

        if (coll.gameObject.tag.Equals("GreenPointer"))
        {
            UIManager.RingCrossingCounter++;
            // Destroying the ring means it is counted only once; each ring adds 5 to the bonus on
            // the complete screen.
            Destroy(coll.gameObject);
            if (soundController != null)
            {
                soundController.GreenRingSoundPlay();
            }
        }

        if(coll.gameObject.tag.Equals("Star"))
        {
            GameObject obj = Instantiate(starParticlesEffect);
            obj.transform.position = coll.gameObject.transform.position;
            // The star's parent is destroyed, which removes the whole pickup; the flag gives the
            // 50-point star bonus.
            Destroy(coll.gameObject.transform.parent.gameObject);
            Debug.Log("star collide");
            if (soundController != null)
            {
                soundController.StarsSoundPlay();
            }

            UIController.LevelStar++;
            UIManager.isStarCollect = true;
        }
    }

    void OnTriggerExit(Collider coll)
    {
        // Leaving a task ring stops the task timer. Here the paint door tween plays forward, after
        // playing in reverse on entry.
        if (coll.gameObject.name.Equals("YellowRing_Paint"))
        {
            ui_manager.istasktimerStart = false;
            levelManager.currlevel.PaintDoorObj.enabled = true;
            levelManager.currlevel.PaintDoorObj.PlayForward();
        }
        else if (coll.gameObject.name.Equals("YellowRing_Washing"))
        {
            print("YellowRing_Washing");
            ui_manager.istasktimerStart = false;
            levelManager.currlevel.washingPanel.SetActive(false);
        }
        else if (coll.gameObject.name.Equals("YellowRing_Lifter"))
        {
            print("YellowLifter");
            ui_manager.istasktimerStart = false;

            // Detaching from the lifter returns the car to the scene root.
            gameObject.transform.parent = null;
        }

        if (coll.gameObject.tag.Equals("PaintGate"))
        {
            levelManager.currlevel.PaintDoorObj.enabled = true;
            levelManager.currlevel.PaintDoorObj.PlayReverse();
        }

        // Gate tweens and traffic barriers play back in reverse when the car leaves the gate
        // trigger.
        if (coll.gameObject.tag.Equals("Gate_1"))
        {
            gateList[0].enabled = true;
            gateList[0].PlayReverse();

            trafficGateList[0].enabled = true;
            trafficGateList[0].PlayReverse();
        }
        if (coll.gameObject.tag.Equals("Gate_2"))
        {

            gateList[1].enabled = true;
            gateList[1].PlayReverse();

            trafficGateList[1].enabled = true;
            trafficGateList[1].PlayReverse();
        }

    }
}
